/*
 * Written for the build (the connector form's advanced button handler names it): edits the web
 * service settings of the connector being set up, the url, domain and credentials the real-time
 * registration calls the program's web service with. As on the connector form, each edit goes
 * straight into the connector, which the connector form then saves or restores.
 */
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormWebServiceAdvanced : FormSetupFields
    {
        public FormWebServiceAdvanced(MsGpConnector connector)
            : base("Web Service", () => null)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AddText("Url", () => connector.WebServiceUrl, v => connector.WebServiceUrl = v);
            AddText("Domain", () => connector.WebServiceDomain, v => connector.WebServiceDomain = v);
            AddText("User name", () => connector.WebServiceUsername, v => connector.WebServiceUsername = v);
            AddText("Password", () => connector.WebServicePassword, v => connector.WebServicePassword = v, password: true);
            AddButton("OK", Close);
        }
    }
}
