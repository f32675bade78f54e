/*
 * Edits one ScriptTemplate held in _template. HandleSetupVisual copies its name, description and
 * code into the controls, and the change handlers write edits back to it before HandleSave stores
 * it. Whether the template is new is tracked by txtName.Enabled, which HandleSetupVisual turns off
 * for a template that already has a name; validation and deletion both branch on it. The source
 * tree lists template variables under one root node that HandleSetupTree builds and UpdateTreeView
 * rebuilds after a variable is added. The validate button is rewired so it only checks required
 * fields and compiles.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public partial class FormScriptTemplate : FormCalculatedBase
    {
        #region Members

        private bool _addToCollection;

        /// <summary>
        /// Set true only while HandleSetupVisual assigns the radio buttons, so the CheckedChanged
        /// handlers skip SetHighlight during that programmatic change.
        /// </summary>
        private bool _setup = false;

        private ScriptTemplate _template;

        /// <summary>
        /// Root node of the template-variable branch; HandleSetupTree creates it, and
        /// UpdateTreeView needs it because it rebuilds only this node's children.
        /// </summary>
        private TreeListNode _tempNodes;

        #endregion Members

        public FormScriptTemplate(ScriptTemplate template, Map map, bool addToCollection)
            : base(map, false)
        {
            this.InitializeComponent();

            // The inherited validate handler is replaced by btnValidate_ItemClickNew; removing the
            // old one first keeps a single click from running both.
            this.btnValidate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnValidate.ItemClick -= this.btnValidate_ItemClick;
            this.btnValidate.ItemClick += this.btnValidate_ItemClickNew;

            _template = template;
            es = map;
            _addToCollection = addToCollection;
        }

        /// <summary>
        /// Runs HandleValidate with messages shown, then Compile; message 85 appears only when both
        /// succeed.
        /// </summary>
        private void btnValidate_ItemClickNew(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //only have to validate that the ScriptTemplate compiles
            if (!this.HandleValidate(false))
            {
                return;
            }

            if (!this.Compile())
                return;

            MessageHelper.Show(85, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            _template.Description = txtDescription.Text;
        }

        private void rbCsharp_CheckedChanged(object sender, EventArgs e)
        {
            //has to do with initially setting it up
            //so as not to fire this event
            if (!_setup)
            {
                SetHighlight();
            }
        }

        private void rbVB_CheckedChanged(object sender, EventArgs e)
        {
            if (!_setup)
            {
                this.SetHighlight();
            }
        }

        public TemplateVariable FindTemplateVariableByName(string name)
        {
            return TemplateVariable.FindByName(name);
        }

        /// <summary>
        /// Only rbCsharp is read, so any state other than C# checked gives VB highlighting;
        /// ForceColor then repaints the existing text in that style.
        /// </summary>
        private void SetHighlight()
        {
            this.txtSyntax.TypeOfSyntax = this.rbCsharp.Checked ? Common.SyntaxHighlightingTextBox.SyntaxType.CSharp : Common.SyntaxHighlightingTextBox.SyntaxType.VbNet;
            this.txtSyntax.ForceColor();
        }

        /// <summary>
        /// Clears and refills the variable nodes in name order, so a variable that was just added
        /// shows up in place; _tempNodes must already exist from HandleSetupTree.
        /// </summary>
        private void UpdateTreeView()
        {
            _tempNodes.Nodes.Clear();

            foreach (TemplateVariable tv in EntityBase.GetList<TemplateVariable>().OrderBy(t => t.Name))
            {
                TreeListNode node = tlSource.AppendNode(new object[] { tv.Name }, _tempNodes);
                // The tag holds the variable in brace form, e.g. a variable named Total is tagged
                // "{Total}".
                node.Tag = "{" + tv.Name + "}";
            }
        }
        public override void AddVariableClick()
        {
            Form f = new FormTemplateVariable();
            RoutineHelper.CentreWindowsForm(f, this);

            // ShowDialog blocks until the variable form closes, so the tree refresh sees any
            // variable it created.
            f.ShowDialog();
            f.Dispose();
            this.UpdateTreeView();
        }

        public override void DeleteClick()
        {
            if (MessageHelper.Show(229, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // An enabled name box means the template started without a name, so nothing stored
            // exists to delete and the form just closes.
            if (txtName.Enabled)
            {
                this.Close();
                return;
            }

            try
            {
                _template.Delete();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void HandleCancel()
        {
        }

        public override bool HandleCheckChanged()
        {
            return true;
        }

        public override void HandleClear()
        {
            this.txtSyntax.Text = string.Empty;
        }

        public override void HandleClose(FormClosingEventArgs e)
        {
        }

        public override RemoteLoader.IRemoteInterface HandleCreateFullExecuter()
        {
            // Both executer factories pass the session's global variables, the form's namespaces,
            // references and connections, and empty column, task and pair lists; they differ only
            // in the AssemblyOptions value.
            return RemoteFactory.Create(SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList(), Namespaces, ReferencedAssemblies, AssemblyOptions.FullCompliation, null, Connections, null, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>(), string.Empty, new System.Collections.Generic.List<ColumnBase>(), new System.Collections.Generic.List<TaskBase>());
        }

        public override RemoteLoader.IRemoteInterface HandleCreateFunctionOnlyExecuter()
        {
            return RemoteFactory.Create(SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList(), Namespaces, ReferencedAssemblies, AssemblyOptions.FunctionWithConnectionSetup, null, Connections, null, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>(), string.Empty, new System.Collections.Generic.List<ColumnBase>(), new System.Collections.Generic.List<TaskBase>());
        }

        public override void HandleNameChanged()
        {
            //Quick fix for trimming text box values
            if (txtName.Text.Trim() != _template.Name.Trim())
            {
                _template.Name = txtName.Text;
            }
        }

        public override bool HandleSave()
        {
            if (this.HandleValidate(false))
            {
                _template.Save();
                return true;
            }

            return false;
        }

        public override void HandleScriptChanged()
        {
            //Quick fix for trimming text box values
            if (txtSyntax.Text.Trim() != _template.Code.Trim())
            {
                // Carriage returns are dropped, so "a\r\nb" is stored as "a\nb".
                _template.Code = this.txtSyntax.Text.Replace("\r", "");
            }
        }

        public override string HandleSetOriginalScript()
        {
            // When the stored code is empty, the editor is also emptied before the empty string is
            // returned.
            if (_template.Code == string.Empty)
            {
                this.HandleClear();
            }

            return _template.Code;
        }

        public override void HandleSetupTree()
        {
            _tempNodes = tlSource.AppendNode(new object[] { "Template Variables" }, null);

            foreach (TemplateVariable tv in EntityBase.GetList<TemplateVariable>())
            {
                TreeListNode node = tlSource.AppendNode(new object[] { tv.Name }, _tempNodes);
                node.Tag = "{" + tv.Name + "}";
            }
        }

        public override void HandleSetupVisual()
        {
            txtName.Text = _template.Name;
            // A non-empty name marks an existing template; locking the box keeps its name fixed
            // and sends validation and deletion down their existing-template paths.
            if (txtName.Text != string.Empty)
            {
                this.txtName.Enabled = false;
            }

            this.txtDescription.Text = _template.Description;
            this.txtSyntax.Text = _template.Code;

            btnLoadTemplate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            btnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            btnAddVariable.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            this.lblName.Location = new System.Drawing.Point(13, 33);
            this.lblName.Text = "Template";
            this.lblName.Size = new System.Drawing.Size(77, 13);

            this.txtName.Location = new System.Drawing.Point(105, 31);

            rbCsharp.Location = new System.Drawing.Point(568, 31);
            rbVB.Location = new System.Drawing.Point(610, 31);

            this.lblScript.Location = new System.Drawing.Point(438, 33);

            _setup = true;

            // The language radio button is set from the map's ScriptLanguage, not from the
            // template.
            rbCsharp.Checked = (es.ScriptLanguage == Map.ScriptOptions.CSharp);
            rbVB.Checked = (es.ScriptLanguage == Map.ScriptOptions.VisualBasic);

            _setup = false;
        }

        public override void HandleTreeDoubleClick()
        {
        }

        public override bool HandleValidate(bool isSilent)
        {
            if (!_template.CheckRequired())
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The duplicate-name check applies only to new templates; an existing template would
            // always find itself here.
            if (EntityBase.Get<ScriptTemplate>(_template.Name) != null && txtName.Enabled)
            {
                MessageHelper.Show(230, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;   
            }

            return true;
        }

        public override bool ShowScriptGlobal()
        {
            return true;
        }
    }
}
