/*
 * Serializable model of an ODBC bulk data source. After the base model copies the shared settings,
 * the constructor sets CurrentInstance to a model of the source's OdbcDataSourceDefault connection
 * settings.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  /// <summary>
  /// Odbc Data Source Model
  /// </summary>
  [DataContract(Namespace = "")]
	public class OdbcDataSourceModel : BulkDataSourceBaseModel
	{
    /// <summary>
    /// Initializes a new instance of the <see cref="OdbcDataSourceModel"/> class.
    /// </summary>
    /// <param name="source">The source.</param>
		public OdbcDataSourceModel(OdbcDataSource source) : base(source) {
      this.CurrentInstance = new Online.OdbcDefaultModel(source.OdbcDataSourceDefault);
    }
	}
}
