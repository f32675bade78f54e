/*
 * Builds the shared Excel model from an Excel2003DataSource with its workbook and ExcelType.Excel2003,
 * then copies the source's QueryText.
 */
#region

using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
	[DataContract(Namespace = "")]
    public class Excel2003DataSourceModel : ExcelBaseDataSourceModel
    {
        public Excel2003DataSourceModel(Excel2003DataSource source): base(source, source.Workbook, RoutineHelper.ExcelType.Excel2003)
        {
            QueryText = source.QueryText;
        }
    }
}
