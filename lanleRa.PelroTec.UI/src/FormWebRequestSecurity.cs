/*
 * Written for the build (the web security screen opens it with an operation's name, or "Standard"
 * for the shared settings; the WCF security helper reads the row): edits the
 * WebServiceRequestSecurity row of that name: the login it needs, whether callers must be program
 * users or belong to a domain, the allowed time window and the allowed IP addresses
 * (FillBindingSource lists them in the grid). Save stores the row and its filters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Edits the WebServiceRequestSecurity row keyed by the process name: the login name and
    /// password, the two caller checks with their domain, the allowed time window, and a grid of IP
    /// filters. The constructor only builds the controls and wires the buttons. The Load event
    /// fetches the row or starts a new one, fills the fields, and asks the row to fill the grid's
    /// binding source. Adding and removing filters changes only that binding source and a list of
    /// removed filters. Nothing reaches storage until Save, which copies the fields back, rebuilds
    /// the row's filter list from the grid, stores the row, then stores each kept filter, then
    /// deletes the removed ones.
    /// </summary>
    public class FormWebRequestSecurity : PelroTecXtraForm
    {
        private readonly string _processName;
        private WebServiceRequestSecurity _security;
        /// <summary>
        /// Filters taken out of the grid since the form opened. They are kept so Save can delete
        /// them after the row is stored.
        /// </summary>
        private readonly List<WebServiceIpFilter> _removed = new List<WebServiceIpFilter>();
        private readonly TextEdit txtUsername, txtPassword, txtDomain;
        private readonly CheckEdit chkRequireScUser, chkValidateRequestUser, chkAllowIPFiltering;
        private readonly TimeEdit timeStart, timeEnd;
        private readonly BindingSource bindingSource1;
        private readonly GridControl gridControl1;
        private readonly GridView gridView1;
        private readonly BarManager barManager1;

        public FormWebRequestSecurity(string processName)
        {
            _processName = processName;

            var table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, Height = 240 };
            txtUsername = new TextEdit { Width = 250 };
            txtPassword = new TextEdit { Width = 250 };
            // Masks the password with asterisks on screen; the value is still read and written
            // through Text.
            txtPassword.Properties.PasswordChar = '*';
            chkRequireScUser = new CheckEdit { Text = "Callers must be program users", Width = 250 };
            chkValidateRequestUser = new CheckEdit { Text = "Callers must belong to the domain", Width = 250 };
            txtDomain = new TextEdit { Width = 250 };
            timeStart = new TimeEdit();
            timeEnd = new TimeEdit();
            chkAllowIPFiltering = new CheckEdit { Text = "Allow only these IP addresses", Width = 250 };
            AddRow(table, "User name", txtUsername);
            AddRow(table, "Password", txtPassword);
            AddRow(table, string.Empty, chkRequireScUser);
            AddRow(table, string.Empty, chkValidateRequestUser);
            AddRow(table, "Domain", txtDomain);
            AddRow(table, "Allowed from", timeStart);
            AddRow(table, "Allowed to", timeEnd);
            AddRow(table, string.Empty, chkAllowIPFiltering);

            bindingSource1 = new BindingSource();
            gridControl1 = new GridControl { Dock = DockStyle.Fill, DataSource = bindingSource1 };
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.Columns.AddVisible("IPAddressType").Caption = "Type";
            gridView1.Columns.AddVisible("IPAddressString").Caption = "IP Address";
            // The grid is added before the table docked at the top, so the table takes its
            // 240-pixel strip and the grid fills the rest.
            Controls.Add(gridControl1);
            Controls.Add(table);

            barManager1 = new BarManager();
            var bar = new Bar(barManager1, "Tools");
            var buttonSave = new BarButtonItem(barManager1, "Save");
            var buttonAdd = new BarButtonItem(barManager1, "Add IP Address");
            var buttonRemove = new BarButtonItem(barManager1, "Remove IP Address");
            var buttonClose = new BarButtonItem(barManager1, "Close");
            buttonSave.ItemClick += (s, e) => Save();
            // Each new filter is built from _security at click time, after Load has set it. It
            // lives only in the binding source until Save runs.
            buttonAdd.ItemClick += (s, e) => bindingSource1.Add(new WebServiceIpFilter(_security));
            buttonRemove.ItemClick += (s, e) => RemoveFilter();
            buttonClose.ItemClick += (s, e) => Close();
            bar.AddItems(new BarItem[] { buttonSave, buttonAdd, buttonRemove, buttonClose });
            barManager1.Form = this;

            ClientSize = new System.Drawing.Size(520, 480);
            Text = "Web Service Request Security: " + processName;
            Load += FormWebRequestSecurity_Load;
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            table.Controls.Add(new LabelControl { Text = caption }, 0, table.RowCount);
            // The label and the control share a row. RowCount is read for the label, then read and
            // incremented for the control, so the first call fills row 0 and leaves RowCount at 1.
            table.Controls.Add(control, 1, table.RowCount++);
        }

        private void FormWebRequestSecurity_Load(object sender, EventArgs e)
        {
            // When no row of this name exists, a new object with only the process name is edited;
            // it is not stored until Save succeeds.
            _security = EntityBase.Get<WebServiceRequestSecurity>(_processName) ?? new WebServiceRequestSecurity { ProcessName = _processName };
            txtUsername.Text = _security.Username;
            txtPassword.Text = _security.Password;
            chkRequireScUser.Checked = _security.RequireScUser;
            chkValidateRequestUser.Checked = _security.ValidateRequestUser;
            txtDomain.Text = _security.ValidateRequestUserDomain;
            timeStart.Time = _security.StartTime;
            timeEnd.Time = _security.EndTime;
            chkAllowIPFiltering.Checked = _security.AllowIPFiltering;
            // The row fills the binding source that the grid shows. Save later reads the filters
            // back from this source, not from IPFilters.
            _security.FillBindingSource(bindingSource1);
        }

        private void RemoveFilter()
        {
            // Only a focused row that is a WebServiceIpFilter is removed; with no focused filter,
            // nothing changes.
            var filter = gridView1.GetFocusedRow() as WebServiceIpFilter;
            if (filter != null)
            {
                bindingSource1.Remove(filter);
                // The filter is remembered rather than deleted, so closing without saving leaves
                // storage unchanged.
                _removed.Add(filter);
            }
        }

        private void Save()
        {
            // Commits any grid cell still being edited, so its typed value reaches the filter
            // before the filters are copied.
            gridView1.CloseEditor();
            _security.Username = txtUsername.Text;
            _security.Password = txtPassword.Text;
            _security.RequireScUser = chkRequireScUser.Checked;
            _security.ValidateRequestUser = chkValidateRequestUser.Checked;
            _security.ValidateRequestUserDomain = txtDomain.Text;
            _security.StartTime = timeStart.Time;
            _security.EndTime = timeEnd.Time;
            _security.AllowIPFiltering = chkAllowIPFiltering.Checked;
            // The row's filter list is rebuilt from the binding source. It then matches the grid's
            // order and contents, including added filters and leaving out removed ones.
            _security.IPFilters.Clear();
            foreach (WebServiceIpFilter filter in bindingSource1)
            {
                _security.IPFilters.Add(filter);
            }
            // If the row is not stored, no filter is saved or deleted and the form stays open.
            // _removed is kept, so a later successful Save still deletes those filters.
            if (!_security.Save())
            {
                return;
            }
            foreach (var filter in _security.IPFilters)
            {
                filter.Save();
            }
            // Deletion comes last, after the row and the kept filters have been stored.
            foreach (var filter in _removed)
            {
                if (filter.Id != Guid.Empty)
                {
                    filter.Delete();
                }
            }
            Close();
        }
    }
}
