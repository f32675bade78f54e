/*
 * Builds the shared Excel model from an Excel2013DataSource, passing its workbook and
 * ExcelType.Excel2013, then copies the source's QueryText onto the model.
 */
#region

using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
	[DataContract(Namespace = "")]
    public class Excel2013DataSourceModel : ExcelBaseDataSourceModel
    {
        public Excel2013DataSourceModel(Excel2013DataSource source): base(source, source.Workbook, RoutineHelper.ExcelType.Excel2013)
        {
            QueryText = source.QueryText;
        }
    }
}
