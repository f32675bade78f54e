/*
 * Written for the build (callers name it; the repo lacks it; HelpContentIndex lists
 * lanleRa_PelroTec_Engine_FormPreview): shows a table of preview rows in a read-only grid. The
 * NAV OData filter builder opens it with the rows the service returned; the map setup and line
 * mapping screens open it with their owner, and it shows itself modally.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace lanleRa.PelroTec.Engine
{
    public class FormPreview : PelroTecXtraForm
    {
        private readonly GridControl gridControl1;
        private readonly GridView gridView1;

        public FormPreview(DataTable table)
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridControl1.DataSource = table;
            Controls.Add(gridControl1);
            ClientSize = new System.Drawing.Size(618, 370);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Preview";
        }

        public FormPreview(DataTable table, Form owner) : this(table)
        {
            RoutineHelper.CentreWindowsForm(this, owner);
            ShowDialog(owner);
        }
    }
}
