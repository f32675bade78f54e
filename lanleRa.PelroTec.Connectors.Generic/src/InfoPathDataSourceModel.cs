/*
 * Serializable model of an InfoPath data source that passes the source to the bulk base model and
 * adds only its Path.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
	[DataContract(Namespace = "")]
	public class InfoPathDataSourceModel: BulkDataSourceBaseModel
	{
		#region Constructor

		public InfoPathDataSourceModel(InfoPathDataSource source) :
			base(source)
		{
			this.Path = source.Path;
		}
		#endregion

		#region Properties

		public string Path { get; set; }
		#endregion

	}
}
