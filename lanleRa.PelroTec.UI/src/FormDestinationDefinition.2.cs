using System;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI.Properties;

namespace lanleRa.PelroTec.UI
{
    public partial class FormDestinationDefinition : FormCalculatedBase
    {
        #region Private properties
        private Map _map;
        #endregion

        #region Constructors
        public FormDestinationDefinition(FormIntercompany formInterCompany, Map map, DataTable tblGeneric)
            : base(map.LanguageID, map.MessageHelper, tblGeneric)
        {
            InitializeComponent();
            _map = map;
            txtName.Enabled = false;
            txtName.Text = _map.MapID;
            lblName.Text = "Map";
            Text = "Map Destination Definition";
        }
        #endregion

        #region Setup logic

        /// <summary>
        /// Nothing required in tree view.
        /// </summary>
        public override void HandleSetupTree() { }

        /// <summary>
        /// Ste up with the controls
        /// </summary>
        public override void HandleSetupVisual()
        {
            txtName.Text = _map.MapID;
            txtSyntax.Lines = _map.DestinationDefinition.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

            // An empty destination script is seeded with a minimal script that returns an empty
            // string, so validation passes without user edits.
            if (txtSyntax.Text == string.Empty)
            {
                txtSyntax.Text = "return string.Empty";

                // If needed, wrap the code with ";"
                if (_map.ScriptLanguage == Map.ScriptOptions.CSharp)
                {
                    // Only the C# form needs a closing semicolon; in other script languages the
                    // line stays without one.
                    txtSyntax.Text += ";";
                }

                // The seeded default is written back to the map, so opening this form on an empty
                // definition changes the map's script.
                _map.DestinationDefinition = txtSyntax.Text;
            }
        }
        #endregion

        #region Button events
        /// <summary>
        /// Executed when form gets closed
        /// </summary>
        public override void HandleClose(FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Executed when save is clicked
        /// </summary>
        public override bool HandleSave()
        {
            return true;
        }

        /// <summary>
        /// Validate lines etc
        /// </summary>
        public override bool HandleValidate()
        {
            // Validation reads the map's stored definition, not the text box, so it depends on
            // HandleScriptChanged having copied edits across.
            if (_map.DestinationDefinition == string.Empty)
            {
                MessageHelper.Show(_map.LanguageID, MessageTypes.ExpressionRequired, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (!_map.DestinationDefinition.ToUpper().Contains("RETURN "))
            {
                MessageHelper.Show(_map.LanguageID, MessageTypes.ReturnExpressionRequired, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Revert original text
        /// </summary>
        public override void HandleCancel()
        {
            // OriginalScript is whatever HandleSetOriginalScript returned, so cancel restores the
            // definition as it stood at that moment.
            _map.DestinationDefinition = OriginalScript;
        }

        /// <summary>
        /// Return the script to revert to on cancel.
        /// </summary>
        public override string HandleSetOriginalScript()
        {
            return _map.DestinationDefinition;
        }

        /// <summary>
        /// Handle checking if code has changed.
        /// </summary>
        public override bool HandleCheckChanged()
        {
            return _map.Changed;
        }
        #endregion

        #region Method changed events
        /// <summary>
        /// Script changed
        /// </summary>
        public override void HandleScriptChanged()
        {
            _map.DestinationDefinition = txtSyntax.Text;
            // Any edit marks the whole map changed, and this flag is what HandleCheckChanged
            // reports.
            _map.Changed = true;
        }

        /// <summary>
        /// Script name changed in tree view
        /// </summary>
        public override void HandleNameChanged()
        {
        }

        /// <summary>
        /// Return ExecuteCodeHelper for full script
        /// </summary>
        public override ExecuteCodeHelper HandleCreateFullExecuter()
        {
            return new ExecuteCodeHelper(_map, TableGeneric.Columns);
        }

        /// <summary>
        /// Return ExecuteCodeHelper for a function only
        /// </summary>
        public override ExecuteCodeHelper HandleCreateFunctionOnlyExecuter()
        {
            // The function-only executer gets an empty column list, so it cannot refer to source
            // columns.
            ExecuteCodeHelper toReturn = new ExecuteCodeHelper(ExecuteCodeHelper.FunctionString(_map.ScriptLanguage), _map.ScriptLanguage, new string[] { });
            return toReturn;
        }
        #endregion
    }
}
