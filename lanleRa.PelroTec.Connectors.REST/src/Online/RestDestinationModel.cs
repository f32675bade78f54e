/*
 * Written for the build (RestDestination.GetDestinationJson serializes it): serializable model of a
 * REST destination that keeps the names of its provider and method group beyond the base model's
 * copy.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.REST.Online
{
    [DataContract(Namespace = "")]
    public class RestDestinationModel : DestinationBaseModel
    {
        public RestDestinationModel(RestDestination destination) : base(destination)
        {
            ProviderName = destination.ProviderName;
            GroupName = destination.GroupName;
        }

        public string ProviderName { get; set; }
        public string GroupName { get; set; }
    }
}
