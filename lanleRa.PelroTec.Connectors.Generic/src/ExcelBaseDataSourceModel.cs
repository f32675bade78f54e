/*
 * Defines the data-contract model for spreadsheet data sources: it passes a BulkDataSourceBase to
 * the base model and adds the workbook and the RoutineHelper.ExcelType that each subclass picks.
 */
#region

using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract(Namespace = "")]
    public class ExcelBaseDataSourceModel : BulkDataSourceBaseModel
    {
        public virtual string Workbook { get; set; }
        public virtual RoutineHelper.ExcelType ExcelType { get; set; }

        /// <summary>
        /// Read-only name of the ExcelType member, e.g. Excel2007 gives "Excel2007".
        /// </summary>
        public string ExcelVersion
        {
            get { return ExcelType.ToString(); }
        }

        public ExcelBaseDataSourceModel(BulkDataSourceBase source, string workbook, RoutineHelper.ExcelType type) : base(source)
        {
            Workbook = workbook;
            ExcelType = type;
        }
    }
}
