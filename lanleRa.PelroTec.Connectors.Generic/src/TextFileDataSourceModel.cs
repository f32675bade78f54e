/*
 * Serializable model of a text file data source that adds only the file Path to what the bulk base
 * model takes.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract(Namespace = "")]
	public class TextFileDataSourceModel : BulkDataSourceBaseModel
	{
		public TextFileDataSourceModel(TextFileDataSource source) : base(source)
		{
			this.Path = source.Path;
		}

		public string Path { get; set; }
	}
}
