/*
 * Serializable OLE DB bulk source: after the base model runs, CurrentInstance is set from a model
 * of the source's OledbDataSourceDefault.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract(Namespace = "")]
	public class OledbDataSourceModel : BulkDataSourceBaseModel
	{
		public OledbDataSourceModel(OleDbDataSource source) : base(source) {
      this.CurrentInstance = new Online.OledbDefaultModel(source.OledbDataSourceDefault);
    }
	}
}
