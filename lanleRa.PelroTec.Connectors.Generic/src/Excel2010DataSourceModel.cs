/*
 * Builds the shared Excel model from an Excel2010DataSource, passing its workbook and
 * ExcelType.Excel2010, then copies the source's QueryText onto the model.
 */
#region

using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
	[DataContract(Namespace = "")]
    public class Excel2010DataSourceModel : ExcelBaseDataSourceModel
    {
        public Excel2010DataSourceModel(Excel2010DataSource source): base(source, source.Workbook, RoutineHelper.ExcelType.Excel2010)
        {
            QueryText = source.QueryText;
        }
    }
}
