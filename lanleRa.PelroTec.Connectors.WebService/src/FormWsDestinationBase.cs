/*
 * Settings panel for a web service destination: it shows the chosen WsService with its method and
 * the credential fields, and writes user edits back to the shared WsDestinationBase. _isLoading is
 * raised while InitializeUi fills the controls, so the change handlers do not mark the map dirty
 * during load. Picking a service goes through a lookup dialog that writes into the hidden
 * txtTempControlNumber, and that box's change handler loads the service and resets the
 * destination's lines. Credential text reaches the destination when each box loses focus, while
 * any edit marks the map dirty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public partial class FormWsDestinationBase : PelroTecXtraForm
    {
        private WsDestinationBase _destinationBase;
        private WsService _service;
        private bool _isLoading;

        public FormWsDestinationBase(WsDestinationBase destinationBase)
        {
           

            InitializeComponent();
            _destinationBase = destinationBase;
        }

        private void FormWsDestinationBase_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitializeUi();
            _isLoading = false;
        }

        private void InitializeUi()
        {
            if (!string.IsNullOrEmpty(_destinationBase.WsServiceName))
            {
                // The name is placed in an HQL string literal, with single quotes doubled so that
                // it stays one literal.
                _service =
                    EntityBase.GetFirstByQuery<WsService>(string.Format("from WsService where WebServiceName = '{0}'",
                                                               _destinationBase.WsServiceName.Replace("'", "''")));
                // A missing service leaves the controls unfilled; for a map shown from storage it
                // is also reported.
                if(_service == null)
                {
                    if (_destinationBase.Map.DisplayingExistingRecord)
                    {
                        MessageHelper.Show(string.Format("Service {0} is missing. Please check Service Maintenance to make sure it was not deleted.", _destinationBase.WsServiceName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                // This raises chkUseCredntials_CheckedChanged, but the value already matches the
                // destination, so the stored credentials are not cleared before the boxes below
                // are filled.
                chkUseCredntials.Checked = _destinationBase.UseCredentials;
                txtDomain.Text = _destinationBase.Domain;
                txtPassword.Text = _destinationBase.Password;
                txtUserName.Text = _destinationBase.UserName;
                txtServices.Text = _service.WebServiceName;
                txtMethod.Text = _service.MethodName;
                // Filling the hidden box raises its change handler, which does nothing because the
                // name equals WsServiceName.
                txtTempControlNumber.Text = _service.WebServiceName;
                chkNav.Checked = _destinationBase.IsNav;
            }
            // Runs even without a service name, so the credential boxes start read-only when the
            // checkbox is clear.
            EnableDisableFields();
        }

        private void chkUseCredntials_CheckedChanged(object sender, EventArgs e)
        {
            // Switching credentials on or off wipes domain, user name and password in both the
            // destination and the boxes. A matching value only refreshes the read-only state.
            if (chkUseCredntials.Checked != _destinationBase.UseCredentials)
            {
                _destinationBase.UseCredentials = chkUseCredntials.Checked;
                _destinationBase.Domain = string.Empty;
                _destinationBase.UserName = string.Empty;
                _destinationBase.Password = string.Empty;
                txtDomain.Text = string.Empty;
                txtUserName.Text = string.Empty;
                txtPassword.Text = string.Empty;

                if(!_isLoading)
                {
                    _destinationBase.Map.IsDirty = true;
                }
            }
            EnableDisableFields();
        }

        private void EnableDisableFields()
        {
            txtDomain.Properties.ReadOnly = !chkUseCredntials.Checked;
            txtUserName.Properties.ReadOnly = !chkUseCredntials.Checked;
            txtPassword.Properties.ReadOnly = !chkUseCredntials.Checked;
        }

        /// <summary>
        /// The destination takes the text when focus leaves the box, not on every keystroke.
        /// </summary>
        private void txtDomain_Leave(object sender, EventArgs e)
        {
            _destinationBase.Domain = txtDomain.Text;
        }

        private void txtUserName_Leave(object sender, EventArgs e)
        {
            _destinationBase.UserName = txtUserName.Text;
        }

        private void txtPassword_Leave(object sender, EventArgs e)
        {
            _destinationBase.Password = txtPassword.Text;
        }


        private void txtServices_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The lookup writes the chosen row's value at index 0, the first listed column, into
            // the hidden box, whose change handler applies the choice.
            var returnOptions = new List<ReturnToTextBoxOption>
                                    {
                                        new ReturnToTextBoxOption(txtTempControlNumber, 0)
                                    };

            var columns = new List<ColumnOption>
                              {
                                  new ColumnOption("WebServiceName", "Web Service Name", true),
                                  new ColumnOption("WebServiceUrl", "Web Service Url", true)
                              };
            Form formLookUp = new FormLookup(new NHibernateLookup(typeof(WsService),
                                               "Web Service Destination Lookup",
                                               "Web Service Destination",
                                               returnOptions,
                                               columns)); 
            RoutineHelper.CentreWindowsForm(formLookUp, this);
            formLookUp.ShowDialog();
        }

        private void txtTempControlNumber_EditValueChanged(object sender, EventArgs e)
        {
            // Acts only on a different name: it replaces _service, clears the destination's
            // Service, shows the method and rebuilds the default destination lines.
            if(txtTempControlNumber.Text != _destinationBase.WsServiceName)
            {
                _service = EntityBase.GetFirstByQuery<WsService>(string.Format("from WsService where WebServiceName = '{0}'",txtTempControlNumber.Text.Replace("'", "''")));

                _destinationBase.WsServiceName = _service.WebServiceName;
                _destinationBase.Service = null;
                // Setting this box raises its own change handler, which marks the map dirty.
                txtServices.Text = txtTempControlNumber.Text;
                txtMethod.Text = _service.MethodName;
                _destinationBase.GetDefaultDestinationLines();
            }
        }

        private void txtServices_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _destinationBase.Map.IsDirty = true;
            }
        }

        private void txtMethod_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _destinationBase.Map.IsDirty = true;
            }
        }

        private void txtDomain_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _destinationBase.Map.IsDirty = true;
            }
        }

        private void txtUserName_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _destinationBase.Map.IsDirty = true;
            }
        }

        private void txtPassword_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _destinationBase.Map.IsDirty = true;
            }
        }

        private void chkNav_CheckedChanged(object sender, EventArgs e)
        {
            // During load the stored NAV flag is left as it is.
            if (!_isLoading)
            {
                _destinationBase.IsNav = chkNav.Checked;
            }
        }
    }
}
