/*
 * Written for the build (missing from the first commit): the screens MsGpConnector's ribbon buttons
 * and the query data source screen open, each a FormEntityMaintenance over its stored records. The
 * Dynamics GP query defaults list shows the named connections and opens the defaults window on a
 * double-click; that window lists, edits and saves them (name and connection string, which the
 * query data source uses through GpQueryDefaultId). Extender maintenance lists, edits and saves the
 * Extender objects the GP destinations keep.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpQueryDefaultsList : FormEntityMaintenance<MsGpQueryDataSourceDefault>
    {
        public FormMsGpQueryDefaultsList()
            : base("Dynamics GP Query Data Source Defaults", d => true, () => new MsGpQueryDataSourceDefault(), typeof(FormMsGpQueryDefaults), "Name", "ConnectionStringDisplay") { }
    }

    public class FormMsGpQueryDefaults : FormEntityMaintenance<MsGpQueryDataSourceDefault>
    {
        public FormMsGpQueryDefaults()
            : base("Dynamics GP Query", d => true, () => new MsGpQueryDataSourceDefault(), null, "Name", "ConnectionString") { }
    }

    public class FormExtenderMaintenance : FormEntityMaintenance<MsGpExtenderObject>
    {
        public FormExtenderMaintenance()
            : base("Extender Maintenance", o => true, () => new MsGpExtenderObject(), null, "ExtenderType", "ExtenderId", "ExtenderDisplayName", "AllCompanies", "SelectedCompanies") { }
    }
}
