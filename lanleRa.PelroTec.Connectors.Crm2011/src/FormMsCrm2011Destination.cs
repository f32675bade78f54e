/*
 * Written for the build (DestinationBase.GetSetupUI opens "Form" + class name, and no version holds
 * this screen): edits one MsCrm2011Destination as its bulk and file siblings do. The instance, the
 * entities to process (SelectedEntities), the metadata requests (SelectedMetaData), the advanced
 * option and duplicate detection are written straight back to the destination; a change of
 * entities, requests or option rebuilds the destination lines, a change of instance also reloads
 * the map's tenants. The connection button opens FormMsCrm2011DefaultChange.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// There is no OK button: every edit is written into the destination as soon as it is made.
    /// </summary>
    public class FormMsCrm2011Destination : PelroTecXtraForm
    {
        private readonly MsCrm2011Destination _destination;
        private readonly MsCrm2011Connector _connector;
        private readonly ComboBox cmbInstance = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly CheckedListBox lstEntities = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly CheckedListBox lstRequests = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly CheckBox chkAdvanced = new CheckBox { Text = "Include advanced", AutoSize = true };
        private readonly CheckBox chkSuppressDuplicateDetection = new CheckBox { Text = "Ignore Duplicate Detection Rules", AutoSize = true };
        private readonly Button btnConnection = new Button { Text = "CRM Destination Setup ...", AutoSize = true };
        /// <summary>
        /// This flag is true only while Load runs. Handlers raised by setting control values during
        /// Load see it and do not write to the destination or mark the map dirty.
        /// </summary>
        private bool _isLoading;

        public FormMsCrm2011Destination(MsCrm2011Destination destination)
        {
            _destination = destination;
            // The connector fills the instance combo, and its flags decide whether the combo and
            // the requests list can be used.
            _connector = MsCrm2011Connector.Get();
            Text = "Microsoft Dynamics CRM";
            FormBorderStyle = FormBorderStyle.None;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(new Label { Text = "CRM Instance", AutoSize = true }, 0, 0);
            layout.Controls.Add(cmbInstance, 1, 0);
            layout.Controls.Add(new Label { Text = "Entities to Process", AutoSize = true }, 0, 1);
            layout.Controls.Add(lstEntities, 1, 1);
            layout.Controls.Add(new Label { Text = "Requests", AutoSize = true }, 0, 2);
            layout.Controls.Add(lstRequests, 1, 2);
            layout.Controls.Add(chkAdvanced, 1, 3);
            layout.Controls.Add(chkSuppressDuplicateDetection, 1, 4);
            layout.Controls.Add(btnConnection, 0, 4);
            Controls.Add(layout);
            ClientSize = new System.Drawing.Size(464, 360);
            Load += FormMsCrm2011Destination_Load;
            cmbInstance.SelectedIndexChanged += cmbInstance_SelectedIndexChanged;
            lstEntities.ItemCheck += (s, e) => BeginInvokeChange(EntitiesChanged);
            lstRequests.ItemCheck += (s, e) => BeginInvokeChange(RequestsChanged);
            chkAdvanced.CheckedChanged += chkAdvanced_CheckedChanged;
            chkSuppressDuplicateDetection.CheckedChanged += chkSuppressDuplicateDetection_CheckedChanged;
            btnConnection.Click += btnConnection_Click;
        }

        /// <summary>
        /// This is null when the destination has no connector instance. Only InitialiseUI checks
        /// for null before using it.
        /// </summary>
        private MsCrm2011Instance Instance
        {
            get { return (MsCrm2011Instance)_destination.ConnectorInstance; }
        }

        private void FormMsCrm2011Destination_Load(object sender, EventArgs e)
        {
            // Setting DataSource, SelectedValue and the Checked properties inside InitialiseUI
            // raises change events, and this flag makes those handlers return.
            _isLoading = true;
            InitialiseUI();
            _isLoading = false;
        }

        /// <summary>
        /// Without an organization on the instance nothing is loaded (message 203); a failure while
        /// reading CRM shows message 359.
        /// </summary>
        private void InitialiseUI()
        {
            cmbInstance.DisplayMember = "Description";
            cmbInstance.ValueMember = "InstanceName";
            // Binding the list selects its first item and raises SelectedIndexChanged. The flag
            // stops that event, and then SelectedValue moves the selection to the destination's
            // instance, with null treated as empty.
            cmbInstance.DataSource = _connector.GetInstances().ToList();
            cmbInstance.Enabled = _connector.AllowInstances;
            cmbInstance.SelectedValue = _destination.InstanceName ?? string.Empty;
            chkAdvanced.Checked = _destination.IncludeAdvanced;
            chkSuppressDuplicateDetection.Checked = _destination.SuppressDuplicateDetection;
            // The combo and check boxes are already set at this point, so only the two CRM lists
            // stay empty.
            if (Instance == null || string.IsNullOrEmpty(Instance.Organization))
            {
                MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Warning, "Microsoft Dynamics CRM");
                return;
            }
            try
            {
                FillEntities();
                lstRequests.Items.Clear();
                foreach (var message in Instance.CrmHelper.GetMetaProcesses())
                {
                    // Each request is stored by RequestName and shown by DisplayName. It is ticked
                    // if that exact name appears in SelectedMetaData.
                    lstRequests.Items.Add(new Item(message.RequestName, message.DisplayName), Names(_destination.SelectedMetaData).Contains(message.RequestName));
                }
                lstRequests.Enabled = _connector.AllowMetadataUpdate;
            }
            catch (Exception)
            {
                // An exception here can leave the entity list filled and the request list partly
                // filled.
                MessageHelper.Show(359, MessageBoxButtons.OK, MessageBoxIcon.Information, "Microsoft CRM");
            }
        }

        private void FillEntities()
        {
            lstEntities.Items.Clear();
            var selected = Names(_destination.SelectedEntities);
            // Entities are read for the destination's own Organization. Matching against the
            // stored names is exact and case-sensitive.
            foreach (DataRow row in Instance.CrmHelper.GetEntitiesDataTable(_destination.Organization).Rows)
            {
                lstEntities.Items.Add(new Item(row["Entity"].ToString(), row["DisplayName"].ToString()), selected.Contains(row["Entity"].ToString()));
            }
        }

        private static IList<string> Names(string list)
        {
            // Example: "account, contact,,lead" becomes "account,contact,,lead" and then account,
            // contact and lead. Only one space after each comma is removed, so "a,  b" still gives
            // " b".
            return (list ?? string.Empty).Replace(", ", ",").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the list is read once the change is
        /// done.
        /// </summary>
        private void BeginInvokeChange(Action change)
        {
            // The change is skipped while loading. It is also skipped before the window handle
            // exists, because BeginInvoke needs a handle.
            if (_isLoading || !IsHandleCreated)
            {
                return;
            }
            // The change is queued on the message loop, so it runs after ItemCheck returns and the
            // new check state is visible in CheckedItems.
            BeginInvoke(change);
        }

        private static string Checked(CheckedListBox list)
        {
            // The stored names, not the display text, are joined in list order with no spaces.
            return string.Join(",", list.CheckedItems.Cast<Item>().Select(i => i.Name));
        }

        private void EntitiesChanged()
        {
            _destination.SelectedEntities = Checked(lstEntities);
            DestinationChanged();
        }

        private void RequestsChanged()
        {
            _destination.SelectedMetaData = Checked(lstRequests);
            DestinationChanged();
        }

        private void chkAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing is done when the value already matches the destination, so lines are rebuilt
            // only on a real change.
            if (_isLoading || chkAdvanced.Checked == _destination.IncludeAdvanced)
            {
                return;
            }
            _destination.IncludeAdvanced = chkAdvanced.Checked;
            DestinationChanged();
        }

        private void chkSuppressDuplicateDetection_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the other options, this one only marks the map dirty and does not rebuild the
            // destination lines.
            _destination.SuppressDuplicateDetection = chkSuppressDuplicateDetection.Checked;
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        private void DestinationChanged()
        {
            // The cursor shows wait while GetDefaultDestinationLines runs.
            Cursor.Current = Cursors.WaitCursor;
            SetupDestinationLines();
            _destination.Map.IsDirty = true;
            Cursor.Current = Cursors.Default;
        }

        private void SetupDestinationLines()
        {
            try
            {
                // With no organization on the instance, no lines are rebuilt. Errors are shown
                // with the exception's message rather than thrown to the event handler.
                if (string.IsNullOrEmpty(Instance.Organization))
                {
                    return;
                }
                _destination.GetDefaultDestinationLines();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbInstance_SelectedIndexChanged(object sender, EventArgs e)
        {
            var name = (cmbInstance.SelectedValue ?? string.Empty).ToString();
            // Nothing happens while loading or when the selected name equals the stored one, which
            // also covers the combo re-selecting the current instance.
            if (_isLoading || _destination.InstanceName == name)
            {
                return;
            }
            // The new name is stored before Instance is read for the organization. The entity list
            // is then refilled, keeping the previously ticked names that exist in it, and the
            // lines and tenants are rebuilt.
            _destination.Map.IsDirty = true;
            _destination.InstanceName = name;
            _destination.Organization = Instance.Organization;
            FillEntities();
            SetupDestinationLines();
            ReloadTenants();
        }

        private void btnConnection_Click(object sender, EventArgs e)
        {
            // The dialog writes straight into the destination, so the flag is saved beforehand to
            // compare afterwards. The rebuild runs when the override was on before or after the
            // dialog. If it was off both times, nothing is redone.
            var overridden = _destination.DefaultOverridden;
            using (var form = new FormMsCrm2011DefaultChange(_connector, _destination))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                if (form.ShowDialog() == DialogResult.OK && (overridden || _destination.DefaultOverridden))
                {
                    _destination.Map.IsDirty = true;
                    SetupDestinationLines();
                    ReloadTenants();
                }
            }
        }

        /// <summary>
        /// Empties the map's tenants and adds the destination's default ones, which select the
        /// destination's organization.
        /// </summary>
        private void ReloadTenants()
        {
            // The tenants are cleared before refilling. If GetTenants returns null, the map is
            // left with no tenants.
            _destination.Map.Tenants.Clear();
            foreach (var tenant in _destination.GetTenants() ?? new List<TenantBase>())
            {
                _destination.Map.Tenants.Add(tenant);
            }
        }

        /// <summary>
        /// No DisplayMember is set on the checked lists, so each item is shown through ToString as
        /// its display text, while Name holds the value that is stored.
        /// </summary>
        private class Item
        {
            public readonly string Name;
            private readonly string _display;

            public Item(string name, string display)
            {
                Name = name;
                _display = display;
            }

            public override string ToString()
            {
                return _display;
            }
        }
    }
}
