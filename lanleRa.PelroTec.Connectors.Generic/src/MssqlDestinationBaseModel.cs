/*
 * Models SQL Server destinations for serialization. A shared base copies the table name and wraps
 * the default connection in a defaults model, and two subclasses build on it.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract(Namespace = "")]
	public class MssqlDestinationBaseModel : DestinationBaseModel
	{
		public MssqlDestinationBaseModel(MssqlDestinationBase model) : base(model)
		{
			this.TableName = model.MssqlTable;
			this.CurrentInstance = new Online.MssqlDefaultsModel(model.DefaultConnection);
		}

		public string TableName { get; set; }
	}

	[DataContract(Namespace = "")]
  public class MssqlStoredProcDestinationModel : MssqlDestinationBaseModel
	{
		/// <summary>
		/// The base constructor runs first, so TableName and CurrentInstance are already set when
		/// the procedure flag and DynamicsDB are copied.
		/// </summary>
		public MssqlStoredProcDestinationModel(MssqlStoredProcDestination dest) : base(dest){
			this.IseConnectProcedure = dest.IseConnectProcedure;
			this.DynamicsDb = dest.DynamicsDB;
		}

		public bool IseConnectProcedure { get; set; }

		public string DynamicsDb { get; set; }

	}

	[DataContract(Namespace = "")]
  public class MssqlTableDestinationModel : MssqlDestinationBaseModel
	{
		/// <summary>
		/// Adds nothing to the base, so a table destination carries only the table name and the
		/// connection model.
		/// </summary>
		public MssqlTableDestinationModel(MssqlTableDestination dest) : base(dest) { }
	}
}
