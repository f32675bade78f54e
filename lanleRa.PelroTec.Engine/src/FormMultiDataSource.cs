/*
 * Written for the build: the setup screen of the Multi Data Source, which the map setup screen
 * builds by name in the Engine's assembly with the map's MultiDataSource and a bool (HelpContentIndex
 * lists lanleRa_PelroTec_Engine_FormMultiDataSource). It lists the source's items (name and data
 * source kind). Add links a new item under the typed name to a bulk data source of the chosen kind
 * and opens that source's own setup screen (GetSetupUI in its connector's assembly); Edit opens it
 * again and Remove drops the item. The joined query is built with the map setup screen's query
 * builder.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Builds its grid, name and data source inputs, and Add, Edit and Remove toolbar buttons in
    /// code, then binds the grid to the items list of the MultiDataSource it was given. All three
    /// actions work on that one list. Add and Remove set the owning map's IsDirty flag. Add ends by
    /// calling EditItem, so a new item's setup screen opens straight away. After Edit and Remove,
    /// and after Add through EditItem, ShowItems rebinds the grid to show the current list.
    /// </summary>
    public class FormMultiDataSource : PelroTecXtraForm
    {
        private readonly MultiDataSource _multiDataSource;
        /// <summary>
        /// Used only when opening a linked source's setup screen through GetSetupUI.
        /// </summary>
        private readonly bool _allowCreateNew;
        private readonly GridControl gridControl1;
        private readonly GridView gridView1;
        private readonly TextEdit txtName;
        private readonly LookUpEdit cmbDataSource;
        private readonly BarManager barManager1;

        public FormMultiDataSource(MultiDataSource multiDataSource, bool allowCreateNew)
        {
            _multiDataSource = multiDataSource;
            _allowCreateNew = allowCreateNew;

            gridControl1 = new GridControl { Dock = DockStyle.Fill };
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.Columns.AddVisible("Name");
            gridView1.Columns.AddVisible("DataSourceType").Caption = "Data Source";

            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            txtName = new TextEdit { Width = 160 };
            cmbDataSource = new LookUpEdit { Width = 220 };
            // Only types whose direct base is BulkDataSourceBase are offered, so deeper subclasses
            // are left out; MultiDataSource is also excluded, so one can't be nested in another.
            cmbDataSource.Properties.DataSource = Setup.User.UserDataSources().Where(s => s.Type.BaseType == typeof(BulkDataSourceBase) && s.Type != typeof(MultiDataSource)).OrderBy(s => s.Name).ToList();
            cmbDataSource.Properties.DisplayMember = "Name";
            panel.Controls.Add(new LabelControl { Text = "Name" });
            panel.Controls.Add(txtName);
            panel.Controls.Add(new LabelControl { Text = "Data Source" });
            panel.Controls.Add(cmbDataSource);
            Controls.Add(gridControl1);
            Controls.Add(panel);

            barManager1 = new BarManager();
            var bar = new Bar(barManager1, "Tools");
            var buttonAdd = new BarButtonItem(barManager1, "Add");
            var buttonEdit = new BarButtonItem(barManager1, "Edit");
            var buttonRemove = new BarButtonItem(barManager1, "Remove");
            buttonAdd.ItemClick += (s, e) => AddItem();
            buttonEdit.ItemClick += (s, e) => EditItem(gridView1.GetFocusedRow() as MultiDataSourceItem);
            buttonRemove.ItemClick += (s, e) => RemoveItem(gridView1.GetFocusedRow() as MultiDataSourceItem);
            bar.AddItems(new BarItem[] { buttonAdd, buttonEdit, buttonRemove });
            // Attaching the manager to the form is what shows the toolbar; the buttons' handlers
            // read the grid's focused row, which is null when the grid has no rows.
            barManager1.Form = this;

            ClientSize = new System.Drawing.Size(560, 240);
            Text = "Multi Data Source";
            ShowItems();
        }

        private void ShowItems()
        {
            // Clearing the source first makes the grid rebind when the same list object is
            // assigned again, so added or removed items appear.
            gridControl1.DataSource = null;
            gridControl1.DataSource = _multiDataSource.MultiDataSourceItems;
        }

        private void AddItem()
        {
            var source = cmbDataSource.EditValue as ConnectorDataSource;
            // The duplicate check is case-sensitive, so "Orders" and "orders" can both be added; a
            // blank name or no chosen source also stops here.
            if (source == null || string.IsNullOrEmpty(txtName.Text) || _multiDataSource.MultiDataSourceItems.Any(i => i.Name == txtName.Text))
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var item = new MultiDataSourceItem(_multiDataSource)
            {
                Name = txtName.Text,
                LinkedDataSource = (BulkDataSourceBase)DataSourceBase.CreateMapDataSource(_multiDataSource.Map, source.Type)
            };
            _multiDataSource.MultiDataSourceItems.Add(item);
            // Only the list change marks the map dirty here; changes made in the linked source's
            // setup screen are left to that screen.
            _multiDataSource.Map.IsDirty = true;
            txtName.Text = string.Empty;
            // Clearing the name first lets the next item be typed while this one's setup screen is
            // open.
            EditItem(item);
        }

        private void EditItem(MultiDataSourceItem item)
        {
            if (item == null)
            {
                return;
            }

            var linked = item.LinkedDataSource;
            // The connector is found by the linked source's full type name, and its assembly is
            // what GetSetupUI receives.
            using (var form = linked.GetSetupUI(SessionFactory.GetConnectors().FindConnector(linked.GetType().FullName).Assembly, _allowCreateNew))
            {
                form.Text = item.Name;
                form.ShowDialog(this);
            }
            // Refreshes even if the setup screen was cancelled.
            ShowItems();
        }

        private void RemoveItem(MultiDataSourceItem item)
        {
            // With no focused row the check stops before the confirmation prompt, so nothing is
            // asked.
            if (item == null || MessageHelper.Show(MessageHelper.Messages.DeleteConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            _multiDataSource.MultiDataSourceItems.Remove(item);
            _multiDataSource.Map.IsDirty = true;
            ShowItems();
        }
    }
}
