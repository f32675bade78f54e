/*
 * Serializable model of an XML file data source that keeps only the source's Path beyond the base
 * model's copy.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract(Namespace = "")]
	public class XmlDataSourceModel : BulkDataSourceBaseModel
	{
		public XmlDataSourceModel(XmlDataSource source) : base(source)
		{
			this.Path = source.Path;
		}

		public string Path { get; set; }
	}
}
