/*
 * Turns a SQL Server real-time data source into a serializable model with a flat list of its
 * fields. The constructor sets the connection defaults model, the table and the server version as
 * an int. It then builds one field model per source field, in the source's enumeration order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract(Namespace = "")]
  public class MssqlRealTimeDataSourceModel : RealTimeDataSourceBaseModel
	{
    public MssqlRealTimeDataSourceModel(MssqlRealTimeDataSource source) : base(source)
		{
      this.CurrentInstance = new Online.MssqlDefaultsModel(source.MssqlConnection);
      this.MssqlTable = source.MssqlTable;
			this.MssqlVersion = (int)source.SqlServerVersion;
			// A fresh list is made for each model, so changing its entries never touches the
			// source's field collection.
			this.Fields = new List<MssqlRealTimeDataSourceFieldModel>();
			foreach(MssqlRealTimeDataSourceField field in source.RealTimeDataSourceFields)
			{
				this.Fields.Add(new MssqlRealTimeDataSourceFieldModel(field));
			}
		}

		public string MssqlTable { get; set; }

		public int MssqlVersion { get; set; }

		public List<MssqlRealTimeDataSourceFieldModel> Fields { get; set; }
	}

	public class MssqlRealTimeDataSourceFieldModel
	{
		public MssqlRealTimeDataSourceFieldModel(MssqlRealTimeDataSourceField field)
		{
			// The Id is stored as its ToString text, whatever type the engine uses.
			this.Id = field.Id.ToString();
			this.FieldName = field.FieldName;
		}

		public string Id { get; set; }

		public string FieldName { get; set; }
	}
}
