/*
 * Written for the build (the service data source form opens it): edits the data source's filter,
 * the query text the service call appends after '?' while the filter is enabled.
 */
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpServiceDataSourceFilter : FormSetupFields
    {
        public FormMsGpServiceDataSourceFilter(MsGpServiceDataSource dataSource)
            : base("Service Filter", () => dataSource.Map)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AddCheck("Filter enabled", () => dataSource.FilterEnabled, v => dataSource.FilterEnabled = v);
            AddMemo("Filter", () => dataSource.Filter, v => dataSource.Filter = v.Trim());
            AddButton("OK", Close);
        }
    }
}
