/*
 * Builds the view model of a rolling column from an MsGpRollingColumn entity, adding the series
 * type, document type, document id, default company and description to what ColumnBaseModel takes.
 */
using lanleRa.PelroTec.Engine.Helpers;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models
{
	public class MsGpRollingColumnModel : ColumnBaseModel
	{
		public string SeriesType {get;set;}
		public string DocumentType { get; set; }
		public string DocumentId { get; set; }
		public string DefaultCompany { get; set; }
		public string Description { get; set; }

		/// <summary>
		/// The base constructor runs first with the same column, so these assignments add only the
		/// rolling-specific values on top of it.
		/// </summary>
		public MsGpRollingColumnModel(MsGpRollingColumn column) : base(column)
		{
			SeriesType = column.SeriesType;
			DocumentType = column.DocumentType;
			DocumentId = column.DocumentId;
			DefaultCompany = column.DefaultCompany;
			Description = column.Description;
		}
	}
}
