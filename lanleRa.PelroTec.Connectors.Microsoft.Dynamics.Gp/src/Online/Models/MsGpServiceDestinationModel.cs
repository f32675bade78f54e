/*
 * Builds the serializable view of a web-service destination from its MsGpServiceDestination
 * entity, copying the setup name, product and category routing, main node name and create, update
 * and delete permissions. Unlike MsGpDestinationModel, this model's current instance is an Sba
 * setup rather than a connector instance.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models
{
    [DataContract(Namespace = "")]
    public class MsGpServiceDestinationModel : DestinationBaseModel
    {
        public string SbaSetupName { get; set; }
        public string Product { get; set; }
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string Category3 { get; set; }
        public string Category4 { get; set; }
        public string MainNodeName { get; set; }
        public bool AllowCreate { get; set; }
        public bool AllowUpdate { get; set; }
        public bool AllowDelete { get; set; }
	    public MsGpServiceDestinationModel(MsGpServiceDestination destination) : base(destination)
	    {
			// destination.MsGpSbaSetup must be set, because MsGpSbaSetupModel reads every property
			// from it directly.
			CurrentInstance = new MsGpSbaSetupModel(destination.MsGpSbaSetup);
			SbaSetupName = destination.SbaSetupName;
			Product = destination.Product;
			// The four category levels are copied as separate strings in their own order, and
			// empty levels stay as stored.
			Category1 = destination.Category1;
			Category2 = destination.Category2;
			Category3 = destination.Category3;
			Category4 = destination.Category4;
			MainNodeName = destination.MainNodeName;
			AllowCreate = destination.AllowCreate;
			AllowUpdate = destination.AllowUpdate;
			AllowDelete = destination.AllowDelete;
		}
	}
}
