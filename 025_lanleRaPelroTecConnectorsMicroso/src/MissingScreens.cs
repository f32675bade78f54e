/*
 * Written for the build: three screens MsGpConnector's ribbon buttons open are missing from the
 * first commit (Dynamics GP query defaults list and editor, Extender maintenance). Only what the
 * callers use is here: each is an empty PelroTecXtraForm titled after its button, so the buttons
 * open a window instead of failing to load.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpQueryDefaultsList : PelroTecXtraForm
    {
        public FormMsGpQueryDefaultsList()
        {
            Text = "Dynamics GP Query Data Source Defaults";
        }
    }

    public class FormMsGpQueryDefaults : PelroTecXtraForm
    {
        public FormMsGpQueryDefaults()
        {
            Text = "Dynamics GP Query";
        }
    }

    public class FormExtenderMaintenance : PelroTecXtraForm
    {
        public FormExtenderMaintenance()
        {
            Text = "Extender Maintenance";
        }
    }
}
