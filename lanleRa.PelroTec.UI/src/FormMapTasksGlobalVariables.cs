/*
 * Written for the build (FormMapSetup hosts it on its global variables tab; the repo lacks it):
 * the global variables the map's scripts and data source use (Map.Variables, kept up to date by
 * Map.Save), with the map's own value of each. Typing a value overrides the global value for this
 * map; Clear puts the global value back and drops the override. Edits go straight into the map's
 * variables and are stored when the map is saved.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Binds a name-sorted list of the map's variables to a grid where only Value can be edited.
    /// Each edit marks its row overridden and the map dirty. Clear asks a yes or no question, then
    /// copies the global value back and unmarks the row. The Variable column is unbound and is
    /// filled on request from each row's global variable.
    /// </summary>
    public class FormMapTasksGlobalVariables : PelroTecXtraForm
    {
        private readonly Map _map;
        private GridControl gridVariables;
        private GridView dgvVariables;
        private SimpleButton btnClear;

        public FormMapTasksGlobalVariables(Map map)
        {
            InitializeComponent();
            _map = map;
        }

        private void FormMapTasksGlobalVariables_Load(object sender, EventArgs e)
        {
            // The list is built once on load, so variables added to the map later show only after
            // the form loads again.
            gridVariables.DataSource = _map.Variables.OrderBy(v => v.Variable.Name).ToList();
        }

        /// <summary>
        /// The unbound Variable column shows the global variable's name.
        /// </summary>
        private void dgvVariables_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // IsGetData means the grid is asking for the value to show; the column is read-only,
            // so no set request is handled.
            if (e.IsGetData && e.Column.FieldName == "VariableName")
            {
                e.Value = ((MapVariable)e.Row).Variable.Name;
            }
        }

        private void dgvVariables_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only Value can raise this, as the other two columns have editing turned off.
            if (e.Column.FieldName == "Value")
            {
                ((MapVariable)dgvVariables.GetRow(e.RowHandle)).IsValueOverriden = true;
                _map.IsDirty = true;
                dgvVariables.RefreshData();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Posting an open edit first matters: posted later, it would raise CellValueChanged
            // and mark the row overridden again after the reset.
            dgvVariables.CloseEditor();
            MapVariable variable = dgvVariables.GetFocusedRow() as MapVariable;
            if (variable == null)
            {
                // With no focused row, as in an empty grid, message 251 is shown and nothing
                // changes.
                MessageHelper.Show(251, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageHelper.Show(250, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            variable.Value = variable.Variable.Value;
            variable.IsValueOverriden = false;
            _map.IsDirty = true;
            dgvVariables.RefreshData();
        }

        private void InitializeComponent()
        {
            gridVariables = new GridControl();
            dgvVariables = new GridView();
            btnClear = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(gridVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvVariables)).BeginInit();
            SuspendLayout();
            // 
            // gridVariables
            // 
            gridVariables.Dock = DockStyle.Fill;
            gridVariables.MainView = dgvVariables;
            gridVariables.Name = "gridVariables";
            gridVariables.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { dgvVariables });
            // 
            // dgvVariables
            // 
            dgvVariables.GridControl = gridVariables;
            dgvVariables.Name = "dgvVariables";
            dgvVariables.OptionsBehavior.AutoPopulateColumns = false;
            dgvVariables.OptionsView.ShowGroupPanel = false;
            GridColumn name = new GridColumn { FieldName = "VariableName", Caption = "Variable", UnboundType = DevExpress.Data.UnboundColumnType.String, VisibleIndex = 0 };
            name.OptionsColumn.AllowEdit = false;
            GridColumn overridden = new GridColumn { FieldName = "IsValueOverriden", Caption = "Map Value", VisibleIndex = 2 };
            overridden.OptionsColumn.AllowEdit = false;
            dgvVariables.Columns.AddRange(new[] { name, new GridColumn { FieldName = "Value", Caption = "Value", VisibleIndex = 1 }, overridden });
            dgvVariables.CustomUnboundColumnData += dgvVariables_CustomUnboundColumnData;
            dgvVariables.CellValueChanged += dgvVariables_CellValueChanged;
            // 
            // btnClear
            // 
            btnClear.Dock = DockStyle.Bottom;
            btnClear.Name = "btnClear";
            btnClear.Text = "Clear Map Value";
            btnClear.Click += btnClear_Click;
            // 
            // FormMapTasksGlobalVariables
            // 
            ClientSize = new Size(600, 400);
            Controls.Add(gridVariables);
            Controls.Add(btnClear);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormMapTasksGlobalVariables;
            Name = "FormMapTasksGlobalVariables";
            Text = "Global Variables";
            Load += FormMapTasksGlobalVariables_Load;
            ((System.ComponentModel.ISupportInitialize)(gridVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvVariables)).EndInit();
            ResumeLayout(false);
        }
    }
}
