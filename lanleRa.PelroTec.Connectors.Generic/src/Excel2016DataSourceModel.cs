/*
 * Builds the shared Excel model from an Excel2016DataSource, passing its workbook and
 * ExcelType.Excel2016, then copies the source's QueryText onto the model.
 */
#region

using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
	[DataContract(Namespace = "")]
    public class Excel2016DataSourceModel : ExcelBaseDataSourceModel
    {
        public Excel2016DataSourceModel(Excel2016DataSource source): base(source, source.Workbook, RoutineHelper.ExcelType.Excel2016)
        {
            QueryText = source.QueryText;
        }
    }
}
