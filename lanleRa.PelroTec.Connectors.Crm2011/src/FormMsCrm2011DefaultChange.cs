/*
 * Written for the build (the screen is missing from the part; its callers, the CRM bulk, file and
 * destination forms, name it): lets a destination keep the connector instance's CRM connection
 * (the default) or override it with its own server, SSL, organization, authentication and
 * credentials, which can be edited only while the override is ticked. Each edit goes straight into
 * the destination; the callers compare the override before and after the dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using Microsoft.Xrm.Sdk.Client;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class FormMsCrm2011DefaultChange : FormSetupFields
    {
        public FormMsCrm2011DefaultChange(MsCrm2011Connector connector, MsCrm2011DestinationBase destination)
            : base("CRM connection", () => destination.Map)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var overridden = AddCheck("Override the connector's default connection", () => destination.DefaultOverridden, v => destination.DefaultOverridden = v);
            var fields = new Control[]
            {
                AddText("Server and port", () => destination.ServerAndPort, v => destination.ServerAndPort = v),
                AddCheck("Use SSL", () => destination.UseSsl, v => destination.UseSsl = v),
                AddText("Organization", () => destination.Organization, v => destination.Organization = v),
                AddChoice("Authentication", () => Enum.GetValues(typeof(AuthenticationProviderType)).Cast<AuthenticationProviderType>(), () => destination.AuthenticationType, v => destination.AuthenticationType = v),
                AddCheck("Use credentials", () => destination.UseCredentials, v => destination.UseCredentials = v),
                AddText("Domain", () => destination.Domain, v => destination.Domain = v),
                AddText("User name", () => destination.Username, v => destination.Username = v),
                AddText("Password", () => destination.Password, v => destination.Password = v, password: true)
            };
            EventHandler enable = (s, e) => Array.ForEach(fields, f => f.Enabled = overridden.Checked);
            overridden.CheckedChanged += enable;
            Load += enable;
            AddButton("OK", () =>
            {
                DialogResult = DialogResult.OK;
                Close();
            });
        }
    }
}
