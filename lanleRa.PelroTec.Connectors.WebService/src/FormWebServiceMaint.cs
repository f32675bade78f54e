/*
 * Written for the build from its caller (the connector's Destination Setup button) and what it
 * keeps, the WsService records that web service destinations send through: lists the stored
 * services; a service gets its name, WSDL url, credentials and time-out, Connect builds its proxy
 * in the scripting domain (written to DllFilePath\WebServiceName.dll, as the connector's import
 * does) and lists its methods, and choosing a method fills the service's lines and their
 * properties from the proxy. Return opens the return handling screen for the method; Save stores
 * the service with its proxy assembly, Delete removes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class FormWebServiceMaint : PelroTecXtraForm
    {
        /// <summary>
        /// The record the fields show; ReadFields copies the fields into it, and Display swaps in
        /// another record.
        /// </summary>
        private WsService _service;
        /// <summary>
        /// After Connect this list matches cmbMethod item for item, so a combo index picks a method
        /// here; after Display it is empty while the combo may still hold one stored entry.
        /// </summary>
        private IList<WebServiceMethod> _methods = new List<WebServiceMethod>();
        /// <summary>
        /// The scripting domain and the proxy built inside it are set together in Connect and reset
        /// together in UnloadProxy; both are null when no proxy is live.
        /// </summary>
        private AppDomain _scriptDomain;
        private IRemoteInterface _dynAssembly;
        /// <summary>
        /// While true, both selection handlers do nothing, so code that fills lstServices or
        /// cmbMethod neither redisplays a record nor rebuilds the service lines.
        /// </summary>
        private bool _isLoading;

        private readonly ListBox lstServices = new ListBox { Name = "lstServices", Dock = DockStyle.Left, Width = 180, DisplayMember = "WebServiceName" };
        private readonly TextBox txtName = new TextBox { Name = "txtName" };
        private readonly TextBox txtUrl = new TextBox { Name = "txtUrl" };
        private readonly CheckBox chkIgnoreErrors = new CheckBox { Name = "chkIgnoreErrors", Text = "Ignore WSDL errors", AutoSize = true };
        private readonly CheckBox chkUseCredentials = new CheckBox { Name = "chkUseCredentials", Text = "Use credentials", AutoSize = true };
        private readonly TextBox txtUserName = new TextBox { Name = "txtUserName" };
        private readonly TextBox txtPassword = new TextBox { Name = "txtPassword", UseSystemPasswordChar = true };
        /// <summary>
        /// Minimum 1 is why Display clamps with Math.Max: a stored 0 is shown as 1, and saving then
        /// writes 1.
        /// </summary>
        private readonly NumericUpDown seMaxTimeOut = new NumericUpDown { Name = "seMaxTimeOut", Minimum = 1, Maximum = 1440 };
        private readonly ComboBox cmbMethod = new ComboBox { Name = "cmbMethod", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Label lblLines = new Label { Name = "lblLines", AutoSize = true };

        public FormWebServiceMaint()
        {
            Text = "Web Service Destination Setup";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            AddRow(layout, "Name", txtName);
            AddRow(layout, "WSDL url", txtUrl);
            AddRow(layout, string.Empty, chkIgnoreErrors);
            AddRow(layout, string.Empty, chkUseCredentials);
            AddRow(layout, "User name", txtUserName);
            AddRow(layout, "Password", txtPassword);
            AddRow(layout, "Max time-out (mins)", seMaxTimeOut);
            AddRow(layout, "Method", cmbMethod);
            AddRow(layout, "Lines", lblLines);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35 };
            foreach (var button in new[] { MakeButton("New", (s, e) => Display(new WsService())), MakeButton("Connect", (s, e) => Connect()),
                MakeButton("Return", (s, e) => OpenReturn()), MakeButton("Save", (s, e) => Save()), MakeButton("Delete", (s, e) => Delete()) })
            {
                buttons.Controls.Add(button);
            }
            Controls.Add(layout);
            Controls.Add(lstServices);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(640, 330);
            // Every user pick of a stored service replaces the current record in the fields.
            lstServices.SelectedIndexChanged += (s, e) =>
            {
                if (!_isLoading && lstServices.SelectedItem != null) Display((WsService)lstServices.SelectedItem);
            };
            cmbMethod.SelectedIndexChanged += cmbMethod_SelectedIndexChanged;
            // Closing the window unloads any live proxy and deletes the assembly file it wrote.
            FormClosed += (s, e) => UnloadProxy();
            // The list is filled before a blank record is shown, so the window opens on a new,
            // empty service.
            Load += (s, e) => { FillList(); Display(new WsService()); };
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            control.Width = 320;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        private static Button MakeButton(string text, EventHandler click)
        {
            var button = new Button { Name = "btn" + text, Text = text };
            button.Click += click;
            return button;
        }

        private string DllPath
        {
            // Built from the connector's folder and the current service name at each call; folder
            // C:\Proxies and name Orders give C:\Proxies\Orders.dll.
            get { return string.Format("{0}\\{1}.dll", WebServiceConnector.Instance.DllFilePath, _service.WebServiceName); }
        }

        private void FillList()
        {
            _isLoading = true;
            lstServices.DataSource = EntityBase.GetList<WsService>().OrderBy(x => x.WebServiceName).ToList();
            // Binding a list selects its first item, so the selection is cleared; _isLoading keeps
            // that first item from being displayed.
            lstServices.SelectedIndex = -1;
            _isLoading = false;
        }

        private void Display(WsService service)
        {
            // The proxy is unloaded before _service is replaced, because DllPath uses the current
            // service's name to find the file to delete.
            UnloadProxy();
            _service = service;
            _methods = new List<WebServiceMethod>();
            _isLoading = true;
            txtName.Text = service.WebServiceName;
            // A stored service's name is read-only; the name builds the proxy file path and is how
            // Save finds the record again.
            txtName.ReadOnly = service.DisplayingExistingRecord;
            txtUrl.Text = service.WebServiceUrl;
            chkIgnoreErrors.Checked = service.IgnoreWsdlErrors;
            chkUseCredentials.Checked = service.UseCredentials;
            txtUserName.Text = service.UserName;
            txtPassword.Text = service.Password;
            seMaxTimeOut.Value = Math.Max(1, service.MaxTimeOutMins);
            cmbMethod.Items.Clear();
            // Without a proxy the combo shows just the stored method as its single entry; Connect
            // replaces it with the full list.
            if (!string.IsNullOrEmpty(service.MethodName))
            {
                cmbMethod.Items.Add(service.ServiceEndpoint + " - " + service.MethodName);
                cmbMethod.SelectedIndex = 0;
            }
            ShowLines();
            _isLoading = false;
        }

        private void ShowLines()
        {
            lblLines.Text = string.Join(", ", _service.ServiceLines.Select(x => x.DisplayName));
        }

        private void ReadFields()
        {
            _service.WebServiceName = txtName.Text.Trim();
            _service.WebServiceUrl = txtUrl.Text.Trim();
            _service.IgnoreWsdlErrors = chkIgnoreErrors.Checked;
            _service.UseCredentials = chkUseCredentials.Checked;
            _service.UserName = txtUserName.Text.Trim();
            _service.Password = txtPassword.Text;
            _service.MaxTimeOutMins = (int)seMaxTimeOut.Value;
        }

        /// <summary>
        /// Builds the service's proxy from its url in a scripting domain and lists the methods a
        /// destination can call.
        /// </summary>
        private void Connect()
        {
            ReadFields();
            // A name is needed for the proxy file path and a url to build the proxy, so without
            // both nothing is attempted.
            if (string.IsNullOrEmpty(_service.WebServiceName) || string.IsNullOrEmpty(_service.WebServiceUrl))
            {
                MessageHelper.Show(UserMessage.ErrorOnSave, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Any earlier proxy is dropped first, so each Connect builds into a fresh domain.
            UnloadProxy();
            try
            {
                // The new domain uses the application's folder as its base, so the RemoteLoader
                // assembly named on the next line is loaded from there.
                _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
                var factory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
                // The settings are passed in this order, ending with the path the proxy assembly
                // is written to.
                _dynAssembly = factory.CreateWebProxy(new object[] { _service.WebServiceUrl, _service.IgnoreWsdlErrors, _service.UseCredentials, _service.UserName, _service.Password, DllPath });
                _methods = (IList<WebServiceMethod>)_dynAssembly.Invoke("GetWebServiceDestinationMethods", null);
            }
            catch (Exception ex)
            {
                // The inner exception's message is shown when there is one, otherwise the
                // exception's own.
                MessageHelper.ShowDetail("Error building service lines.", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    (ex.InnerException ?? ex).Message);
                // Unloading leaves _dynAssembly null, so choosing a method and Return do nothing
                // until a later Connect succeeds.
                UnloadProxy();
                return;
            }
            _isLoading = true;
            cmbMethod.Items.Clear();
            foreach (var method in _methods)
            {
                cmbMethod.Items.Add(method.EndpointName + " - " + method.MethodName);
            }
            // FindIndex gives -1 when the stored method is missing, leaving nothing selected; a
            // match is selected while _isLoading is set, so the existing lines are kept.
            cmbMethod.SelectedIndex = _methods.ToList().FindIndex(x => x.EndpointName == _service.ServiceEndpoint && x.MethodName == _service.MethodName);
            _isLoading = false;
        }

        /// <summary>
        /// A method other than the stored one replaces the service's lines: each line of the
        /// method's node tree, numbered in order, with its properties.
        /// </summary>
        private void cmbMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading || _dynAssembly == null || cmbMethod.SelectedIndex < 0)
            {
                return;
            }
            var method = _methods[cmbMethod.SelectedIndex];
            // Choosing the method already stored keeps its lines and return setup as they are.
            if (method.EndpointName == _service.ServiceEndpoint && method.MethodName == _service.MethodName)
            {
                return;
            }
            _service.ServiceEndpoint = method.EndpointName;
            _service.MethodName = method.MethodName;
            _service.MethodReturnType = method.MethodReturnType;
            // Both line lists belong to the previous method, so they are emptied before the new
            // one's lines are built.
            _service.ReturnLines.Clear();
            _service.ServiceLines.Clear();
            var nodes = (IList<WsServiceLine>)_dynAssembly.Invoke("BuildAvailableNodes", new object[] { method.EndpointName, method.MethodName });
            AddLines(nodes);
            ShowLines();
        }

        private void AddLines(IEnumerable<WsServiceLine> lines)
        {
            foreach (var line in lines)
            {
                line.WsService = _service;
                // Numbers are given before each line's children are added, depth first: root A
                // with children B and C, then root D, gives A 1, B 2, C 3, D 4.
                line.LineNumber = _service.ServiceLines.Count + 1;
                // The proxy supplies each line's properties, and each property is linked back to
                // its line.
                line.Properties = (IList<WsProperty>)_dynAssembly.Invoke("GetLineProperties", new object[] { line });
                foreach (var property in line.Properties)
                {
                    property.WsServiceLine = line;
                }
                _service.ServiceLines.Add(line);
                // Children go into the same flat list right after their parent.
                AddLines(line.ChildLines);
            }
        }

        private void OpenReturn()
        {
            // The return screen takes its method from _methods by combo index and needs the proxy,
            // so it opens only after a successful Connect and a selection.
            if (_dynAssembly == null || cmbMethod.SelectedIndex < 0)
            {
                return;
            }
            var form = new FormDestinationHandleReturn(_service, _methods[cmbMethod.SelectedIndex], _dynAssembly);
            RoutineHelper.CentreWindowsForm(form, this);
            form.ShowDialog();
        }

        private void Save()
        {
            ReadFields();
            // When the record's required check fails, nothing is saved.
            if (!_service.CheckRequired())
            {
                MessageHelper.Show(UserMessage.ErrorOnSave, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (_dynAssembly != null)
            {
                // With a live proxy, the assembly file it wrote is read into the record so it is
                // stored with the service; without one, DllFile keeps its earlier value.
                _service.DllFile = File.ReadAllBytes(DllPath);
            }
            if (_service.Save())
            {
                // The name is kept because FillList binds newly loaded records; the saved one is
                // found again by name and displayed, and that Display also unloads the proxy after
                // its bytes were read.
                var saved = _service.WebServiceName;
                FillList();
                Display(((IList<WsService>)lstServices.DataSource).First(x => x.WebServiceName == saved));
            }
        }

        private void Delete()
        {
            // A blank new record has nothing stored, so Delete does nothing for it.
            if (!_service.DisplayingExistingRecord)
            {
                return;
            }
            if (MessageHelper.Show("Are you sure you want to delete this Web Service Destination?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            if (_service.Delete())
            {
                FillList();
                Display(new WsService());
            }
        }

        /// <summary>
        /// Drops the proxy and its domain and deletes the proxy assembly file it wrote.
        /// </summary>
        private void UnloadProxy()
        {
            // With no domain loaded there is no proxy to drop and no file is deleted.
            if (_scriptDomain == null)
            {
                return;
            }
            // Unloading the domain releases the proxy assembly loaded in it before its file is
            // deleted.
            AppDomain.Unload(_scriptDomain);
            _scriptDomain = null;
            _dynAssembly = null;
            try
            {
                // A failed delete is ignored, so unloading still finishes and the fields stay
                // reset.
                File.Delete(DllPath);
            }
            catch (Exception)
            {
            }
        }
    }
}
