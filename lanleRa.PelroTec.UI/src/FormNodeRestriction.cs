#pragma warning disable 1591

namespace lanleRa.PelroTec.UI
{
    using System.Data;
    using System.Windows.Forms;
    using lanleRa.PelroTec.Engine;

    /// <summary>
    /// Defines the <see cref="FormNodeRestriction" />.
    /// </summary>
    public partial class FormNodeRestriction : FormCalculatedBase
    {
        /// <summary>
        /// Defines the _mapLine.
        /// </summary>
        private MapLine _mapLine;

        /// <summary>
        /// Defines the _executer.
        /// </summary>
        private ExecuteCodeHelper _executer;

        /// <summary>
        /// Defines the _formNodeMapping.
        /// </summary>
        private FormNodeMapping _formNodeMapping;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormNodeRestriction"/> class.
        /// </summary>
        /// <param name="formNodeMapping">The formNodeMapping<see cref="FormNodeMapping"/>.</param>
        /// <param name="mapLine">The mapLine<see cref="MapLine"/>.</param>
        /// <param name="tblGeneric">The tblGeneric<see cref="DataTable"/>.</param>
        public FormNodeRestriction(FormNodeMapping formNodeMapping, MapLine mapLine, DataTable tblGeneric) : base(mapLine.Parent.LanguageID, mapLine.Parent.MessageHelper, tblGeneric)
        {
            InitializeComponent();

            _mapLine = mapLine;
            _formNodeMapping = formNodeMapping;

            // The node name is display-only, so HandleNameChanged does nothing.
            this.txtName.Enabled = false;
            this.txtName.Text = mapLine.Node;
            this.lblName.Text = "Node Name";

            this.Text = "Node Creation Restriction";
        }

        /// <summary>
        /// The HandleSetupTree.
        /// </summary>
        public override void HandleSetupTree()
        {
            TreeNode calcNodes = treeViewFunctions.Nodes.Add("Calculated Fields");
            foreach (MapLineCalculation cLine in _mapLine.Calculations)
            {
                // Entries read "<NodeNumberName>_<calculation name>", e.g. "N3" and "Total" give
                // "N3_Total".
                calcNodes.Nodes.Add(_mapLine.NodeNumberName + "_" + cLine.Name);
            }
        }

        /// <summary>
        /// The HandleSetupVisual.
        /// </summary>
        public override void HandleSetupVisual()
        {
            txtName.Text = _mapLine.Node;
            // Each '\n' in the stored script starts a new line in the text box.
            txtSyntax.Lines = _mapLine.RestrictionString.Replace("\r\n", "\n").Split('\n');

            // An empty stored script gets a default that creates the node, with a semicolon only
            // for C#. It is written back so validation and cancel see it.
            if (txtSyntax.Text == string.Empty)
            {
                txtSyntax.Text = "return true";

                if (_mapLine.Parent.ScriptLanguage == Map.ScriptOptions.CSharp)
                {
                    txtSyntax.Text += ";";
                }

                _mapLine.RestrictionString = txtSyntax.Text;
            }
        }

        /// <summary>
        /// The HandleClose.
        /// </summary>
        /// <param name="e">The e<see cref="FormClosingEventArgs"/>.</param>
        public override void HandleClose(FormClosingEventArgs e)
        {
            return;
        }

        /// <summary>
        /// The HandleSave.
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        public override bool HandleSave()
        {
            // Nothing to save here, because edits are already on the map line.
            return true;
        }

        /// <summary>
        /// The HandleValidate.
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        public override bool HandleValidate()
        {
            // A whitespace-only script counts as empty.
            if (_mapLine.RestrictionString.Trim() == string.Empty)
            {
                MessageHelper.Show(_mapLine.Parent.LanguageID, 86, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            // The test is case-insensitive but needs the exact text "return true" or "return
            // false" with one space, found anywhere in the script, comments included.
            if (!_mapLine.RestrictionString.ToUpper().Contains("RETURN FALSE") && !_mapLine.RestrictionString.ToUpper().Contains("RETURN TRUE"))
            {
                MessageHelper.Show(_mapLine.Parent.LanguageID, 87, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The HandleCancel.
        /// </summary>
        public override void HandleCancel()
        {
            // Restores the text captured by HandleSetOriginalScript. Changed is left as it is.
            _mapLine.RestrictionString = OriginalScript;
        }

        /// <summary>
        /// The HandleSetOriginalScript.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        public override string HandleSetOriginalScript()
        {
            return (_mapLine.RestrictionString);
        }

        /// <summary>
        /// The HandleCheckChanged.
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        public override bool HandleCheckChanged()
        {
            return _mapLine.Changed;
        }

        /// <summary>
        /// The HandleScriptChanged.
        /// </summary>
        public override void HandleScriptChanged()
        {
            // Each edit goes straight into the map line and marks it changed, so cancel must
            // restore the script saved when the dialog opened.
            _mapLine.RestrictionString = txtSyntax.Text;
            _mapLine.Changed = true;
        }

        /// <summary>
        /// The HandleNameChanged.
        /// </summary>
        public override void HandleNameChanged()
        {
            return;
        }

        /// <summary>
        /// The HandleCreateFullExecuter.
        /// </summary>
        /// <returns>The <see cref="ExecuteCodeHelper"/>.</returns>
        public override ExecuteCodeHelper HandleCreateFullExecuter()
        {
            return _executer = new ExecuteCodeHelper(_mapLine.Parent, this.TableGeneric.Columns);
        }

        /// <summary>
        /// The HandleCreateFunctionOnlyExecuter.
        /// </summary>
        /// <returns>The <see cref="ExecuteCodeHelper"/>.</returns>
        public override ExecuteCodeHelper HandleCreateFunctionOnlyExecuter()
        {
            // Only the shared function code is used, with no column names.
            return _executer = new ExecuteCodeHelper(ExecuteCodeHelper.FunctionString(_mapLine.Parent.ScriptLanguage), _mapLine.Parent.ScriptLanguage, new string[0]);
        }
    }
}
