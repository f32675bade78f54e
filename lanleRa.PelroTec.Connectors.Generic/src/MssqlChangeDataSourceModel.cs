/*
 * Serializable model of a SQL Server change data source. After the base model takes the source,
 * the constructor sets CurrentInstance to a defaults model built from the source's MssqlConnection
 * and names the entity after the source's table.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract(Namespace = "")]
  public class MssqlChangeDataSourceModel : ChangeDataSourceBaseModel
  {
    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="MssqlChangeDataSourceModel"/> class.
    /// </summary>
    /// <param name="source">The source.</param>
    public MssqlChangeDataSourceModel(MssqlChangeDataSource source) : base(source)
    {
      this.CurrentInstance = new Online.MssqlDefaultsModel(source.MssqlConnection);
      // The table name fills both the technical name and the description, so both show the same
      // text.
      this.EntityTechnicalName = source.MssqlTable;
      this.EntityDescription = source.MssqlTable;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the name of the mssql table.
    /// </summary>
    /// <value>
    /// The name of the mssql table.
    /// </value>
    public string MssqlTable { get; set; }
    #endregion
  }
}
