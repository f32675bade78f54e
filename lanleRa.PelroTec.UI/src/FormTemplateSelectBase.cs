/*
 * Written for the build, the shared part of FormScriptTemplateSelect and FormSendMailTemplateSelect
 * (their callers name them; the repo lacks them), done as FormMssqlCommandTemplateSelect does it
 * for command templates: lists each template variable whose "{Name}" occurs in the chosen
 * template, asks a value for it (a source column for a source variable, a global variable for a
 * global variable, free text otherwise), and on OK hands every "{Name}" with its value to Apply,
 * which fills the calling editor. A template without variables is applied straight away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public abstract class FormTemplateSelectBase : PelroTecXtraForm
    {
        private readonly List<TemplateVariable> _variables = new List<TemplateVariable>();
        private GridControl gridVariables;
        protected GridView dgvVariables;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        protected FormTemplateSelectBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether the template uses the variable.
        /// </summary>
        protected abstract bool Uses(TemplateVariable variable);

        /// <summary>
        /// Fills the calling editor with the template, passing each text through replace.
        /// </summary>
        protected abstract void Apply(Func<string, string> replace);

        /// <summary>
        /// Names offered for a source variable.
        /// </summary>
        protected abstract IList<string> SourceColumns();

        private void FormTemplateSelectBase_Load(object sender, EventArgs e)
        {
            foreach (TemplateVariable variable in EntityBase.GetList<TemplateVariable>().Where(Uses))
            {
                variable.Value = string.Empty;
                _variables.Add(variable);
            }
            if (_variables.Count == 0)
            {
                Apply(text => text);
                Close();
                return;
            }
            gridVariables.DataSource = _variables;
        }

        private void dgvVariables_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            TemplateVariable variable = dgvVariables.GetRow(e.RowHandle) as TemplateVariable;
            if (e.Column.FieldName != "Value" || variable == null)
            {
                return;
            }
            IList<string> names = null;
            if (variable.DataType == TemplateVariableType.SourceVariable)
            {
                names = SourceColumns();
            }
            else if (variable.DataType == TemplateVariableType.GlobalVariable)
            {
                names = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Select(v => v.Name).OrderBy(n => n).ToList();
            }
            if (names != null)
            {
                RepositoryItemComboBox combo = new RepositoryItemComboBox();
                combo.Items.AddRange(names.Cast<object>().ToArray());
                e.RepositoryItem = combo;
            }
        }

        /// <summary>
        /// Message 232 asks before leaving a variable blank; a blank variable keeps its "{Name}".
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            dgvVariables.CloseEditor();
            dgvVariables.UpdateCurrentRow();
            if (_variables.Any(v => string.IsNullOrEmpty(v.Value)) && MessageHelper.Show(232, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            Apply(text =>
            {
                foreach (TemplateVariable variable in _variables.Where(v => !string.IsNullOrEmpty(v.Value)))
                {
                    text = text.Replace("{" + variable.Name + "}", variable.Value);
                }
                return text;
            });
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            gridVariables = new GridControl();
            dgvVariables = new GridView();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            FlowLayoutPanel buttons = new FlowLayoutPanel();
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
            GridColumn name = new GridColumn { FieldName = "Name", Caption = "Variable", VisibleIndex = 0 };
            name.OptionsColumn.AllowEdit = false;
            GridColumn prompt = new GridColumn { FieldName = "Prompt", Caption = "Description", VisibleIndex = 1 };
            prompt.OptionsColumn.AllowEdit = false;
            dgvVariables.Columns.AddRange(new[] { name, prompt, new GridColumn { FieldName = "Value", Caption = "Selected Value", VisibleIndex = 2 } });
            dgvVariables.CustomRowCellEdit += dgvVariables_CustomRowCellEdit;
            // 
            // buttons
            // 
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // FormTemplateSelectBase
            // 
            ClientSize = new Size(660, 360);
            Controls.Add(gridVariables);
            Controls.Add(buttons);
            HelpContextKey = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormScriptTemplateSelect;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "The selected template requires a value for each of these variables";
            Load += FormTemplateSelectBase_Load;
            ((System.ComponentModel.ISupportInitialize)(gridVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvVariables)).EndInit();
            ResumeLayout(false);
        }
    }
}
