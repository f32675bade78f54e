/*
 * Lets the user pick the connector instance, the organization and whether option sets come back as
 * strings, and writes each choice straight into the MsCrm2011QueryDataSource passed to the
 * constructor. On load it defaults the organization from the instance, then fills the instance
 * list, the organization list and the saved values. _isLoading is set during this filling so that
 * the organization and checkbox handlers copy values without flagging the map as modified.
 * Changing the instance reloads the organization list for it.
 */
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class FormMsCrm2011QueryDataSource : PelroTecXtraForm
    {

        /// <summary>
        /// There is no separate apply step: every handler writes into this object as soon as a
        /// control changes.
        /// </summary>
        private readonly MsCrm2011QueryDataSource _msCrmQueryDataSource;
        private DataSet _genericDataSet;
        /// <summary>
        /// True only while InitializeUI runs from Load.
        /// </summary>
        private bool _isLoading;

        public FormMsCrm2011QueryDataSource(MsCrm2011QueryDataSource msCrmQueryDataSource, bool creatingNew)
        {
            InitializeComponent();

            _msCrmQueryDataSource = msCrmQueryDataSource;
        }

        private void FormMsCrm2011QueryDataSource_Load(object sender, EventArgs e)
        {
            // A data source without an organization takes the instance's organization, so
            // ShowExisting has a name to preselect.
            if (string.IsNullOrEmpty(_msCrmQueryDataSource.OrganizationName))
                _msCrmQueryDataSource.OrganizationName = ((MsCrm2011Instance)_msCrmQueryDataSource.ConnectorInstance).Organization;

            _isLoading = true;
            InitializeUI();
            _isLoading = false;
        }

        private void InitializeUI()
        {
            // If the instance has no organization, message 203 is shown and no list is filled, so
            // the controls stay empty.
            if (string.IsNullOrEmpty((_msCrmQueryDataSource.ConnectorInstance as MsCrm2011Instance).Organization))
            {
                MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, "Microsoft Dynamics CRM");
                return;
            }

            FillInstances(_msCrmQueryDataSource.InstanceName);
            FillOrganisation();
            ShowExisting();
        }

        private void Clear()
        {
            _msCrmQueryDataSource.OrganizationName = string.Empty;
            _msCrmQueryDataSource.DisplayingExistingRecord = false;
        }

        private void ShowExisting()
        {
            chkOptionLabels.Checked = _msCrmQueryDataSource.ReturnOptionSetsAsStrings;

            // An empty name leaves nothing to preselect, so only the checkbox is restored.
            if (_msCrmQueryDataSource.OrganizationName == string.Empty)
                return;
 
            FillOrganisation();

            // OnlineFederation connections select the organization by key value; other
            // authentication types select it through the display text.
            if ((_msCrmQueryDataSource.Connector as MsCrm2011Connector).AuthenticationType == Microsoft.Xrm.Sdk.Client.AuthenticationProviderType.OnlineFederation)
                cmbOrganisation.EditValue = _msCrmQueryDataSource.OrganizationName;
            else
            {
                cmbOrganisation.Text = "";
                cmbOrganisation.Text = _msCrmQueryDataSource.OrganizationName;
            }
        }

        private void FillOrganisation()
        {
            // The wait cursor is restored after the try/catch, so it comes back even when filling
            // throws. Any exception is shown in message 411 and the dropdown is left as the helper left it.
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                ((MsCrm2011Instance)_msCrmQueryDataSource.ConnectorInstance).CrmHelper.FillOrganizationDropDown(cmbOrganisation);

                if (_msCrmQueryDataSource.OrganizationName != string.Empty)
                    cmbOrganisation.EditValue = _msCrmQueryDataSource.OrganizationName;
            }
            catch (Exception ex)
            {
                MessageHelper.Show(411, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, ex.Message);
            }

            Cursor.Current = currentCursor;
        }

        private void FillInstances(String instance)
        {
            IList<ConnectorInstance> instances = _msCrmQueryDataSource.Connector.GetInstances();

            // The lookup is read-only unless the connector allows instances. It keys on
            // InstanceName and shows one Description column captioned "Instance".
            leInstance.Properties.ReadOnly = !((MsCrm2011Connector)_msCrmQueryDataSource.Connector).AllowInstances;
            leInstance.Properties.ValueMember = "InstanceName";
            leInstance.Properties.DisplayMember = "Description";
            leInstance.Properties.DataSource = instances;
            leInstance.Properties.Columns.Clear();

            LookUpColumnInfo instanceColumn = new LookUpColumnInfo("Description");
            instanceColumn.Caption = "Instance";

            leInstance.Properties.Columns.Add(instanceColumn);
            try
            {
                // If assigning the saved name throws, the selection falls back to an empty string.
                leInstance.EditValue = instance;
            }
            catch
            {
                leInstance.EditValue = "";
            }
        }

        private void cmbOrganisation_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbOrganisation.Text))
                return;

            if (cmbOrganisation.Text != _msCrmQueryDataSource.OrganizationName)
                _msCrmQueryDataSource.OrganizationName = cmbOrganisation.Text;
        }

        private void cmbOrganisation_EditValueChanged(object sender, System.EventArgs e)
        {
            // Empty text means no row is selected, so it returns before reading the row. The name
            // stored is the row's Organization column, not the displayed text.
            if (string.IsNullOrEmpty(cmbOrganisation.Text))
                return;

            var selected = cmbOrganisation.GetSelectedDataRow() as DataRowView;

            if (selected["Organization"].ToString() != _msCrmQueryDataSource.OrganizationName)
                _msCrmQueryDataSource.OrganizationName = selected["Organization"].ToString();

            if (!_isLoading)
                _msCrmQueryDataSource.Map.IsDirty = true;
        }

        private void chkOptionLabels_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkOptionLabels.Checked != _msCrmQueryDataSource.ReturnOptionSetsAsStrings)
                _msCrmQueryDataSource.ReturnOptionSetsAsStrings = chkOptionLabels.Checked;

            if (!_isLoading)
                _msCrmQueryDataSource.Map.IsDirty = true;
        }

        /// <summary>
        /// This handler does not check _isLoading. Any differing instance name marks the map dirty
        /// and refills the organizations, which reselects the stored OrganizationName when it is
        /// not empty.
        /// </summary>
        private void leInstance_EditValueChanged(object sender, System.EventArgs e)
        {
            string instanceName = leInstance.EditValue == null ? null : leInstance.EditValue.ToString();
            if (instanceName != _msCrmQueryDataSource.InstanceName)
            {
                _msCrmQueryDataSource.InstanceName = instanceName;
                _msCrmQueryDataSource.Map.IsDirty = true;
                FillOrganisation();
            }
        }
    }
}
