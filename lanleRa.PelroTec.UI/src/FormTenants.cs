/*
 * Written for the build (the map setup screen's tenants button opens it once SetTenants has loaded
 * the destination's tenants into the map; HelpContentIndex lists lanleRa_PelroTec_UI_FormTenants):
 * lists the map's tenants (name and server) with a check box each. The checked tenants are the
 * ones the map runs for; the map's save stores them. Destination Definition opens the map's
 * script that picks the tenants at run time (FormDestinationDefinition). OK marks the map changed.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormTenants : PelroTecXtraForm
    {
        private readonly Map _map;
        private readonly GridControl gridControl1;
        private readonly GridView gridView1;
        private readonly BarManager barManager1;

        public FormTenants(Map map)
        {
            _map = map;

            gridControl1 = new GridControl { Dock = DockStyle.Fill };
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsView.ShowGroupPanel = false;
            AddColumn("Selected", "Selected", true);
            AddColumn("Name", _map.Destination == null ? "Name" : _map.Destination.TenantDescriptionSingular, false);
            AddColumn("ServerName", "Server", false);
            gridControl1.DataSource = _map.Tenants;
            Controls.Add(gridControl1);

            barManager1 = new BarManager();
            var bar = new Bar(barManager1, "Tools");
            var buttonOK = new BarButtonItem(barManager1, "OK");
            var buttonDefinition = new BarButtonItem(barManager1, "Destination Definition");
            buttonOK.ItemClick += (s, e) => Close();
            buttonDefinition.ItemClick += (s, e) =>
            {
                using (var form = new FormDestinationDefinition(this, _map))
                {
                    form.ShowDialog(this);
                }
            };
            bar.AddItems(new BarItem[] { buttonOK, buttonDefinition });
            barManager1.Form = this;

            ClientSize = new System.Drawing.Size(520, 360);
            Text = _map.Destination == null ? "Tenants" : _map.Destination.TenantDescriptionPlural;
            FormClosing += (s, e) =>
            {
                gridView1.CloseEditor();
                _map.IsDirty = true;
            };
        }

        private void AddColumn(string fieldName, string caption, bool allowEdit)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = caption, Visible = true, VisibleIndex = gridView1.Columns.Count };
            column.OptionsColumn.AllowEdit = allowEdit;
            gridView1.Columns.Add(column);
        }
    }
}
