/*
 * Builds the shared Excel model from an Excel2007DataSource, passing its workbook and
 * ExcelType.Excel2007, then copies the source's QueryText onto the model.
 */
#region

using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
	[DataContract(Namespace = "")]
	public class Excel2007DataSourceModel : ExcelBaseDataSourceModel
    {
        public Excel2007DataSourceModel(Excel2007DataSource source): base(source, source.Workbook, RoutineHelper.ExcelType.Excel2007)
        {
            QueryText = source.QueryText;
        }
    }
}
