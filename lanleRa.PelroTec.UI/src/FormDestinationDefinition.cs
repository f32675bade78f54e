/*
 * Edits a map's destination-definition script through hooks that the calculated-script base form
 * calls. On setup it loads the map's script into the editor, fills an empty one with a default
 * return of an empty string, and records the result as the original. Every edit is written
 * straight back to the map with carriage returns removed, so cancelling has to restore that
 * original. Validation rejects an empty script or one without a return statement, and only warns
 * when a real-time source's script seems to show a message box. The two executer builders pass the
 * same map data and differ only in the assembly option.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.UI
{
    public class FormDestinationDefinition : FormCalculatedBase
    {
        /// <summary>
        /// The map whose DestinationDefinition this form reads and writes directly, so edits reach
        /// the map at once rather than on save.
        /// </summary>
        private readonly Map _map;
        private System.ComponentModel.IContainer components;

        public FormDestinationDefinition(FormTenants formInterCompany, Map map)
            : base(map, false)
        {
            InitializeComponent();
            _map = map;
            // The name box only displays the map's Id and is disabled so it cannot be changed
            // here.
            txtName.Enabled = false;
            txtName.Text = _map.Id;
            lblName.Text = "Map";
            Text = "Map Destination Definition";
        }

        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #region Overrides of LookUpFormBase

        public override void AddVariableClick()
        {
           
        }

        public override void HandleCancel()
        {
            // HandleScriptChanged has already pushed every edit into the map, so cancelling must
            // put back the script captured in HandleSetupVisual.
            _map.DestinationDefinition = OriginalScript;
        }

        public override bool HandleCheckChanged()
        {
            return true;
        }

        public override void HandleClear()
        {
            // Same default as HandleSetupVisual, so clearing gives the starting script a new map
            // gets; the semicolon is appended only for C#.
            txtSyntax.Text = "return string.Empty";

            if (_map.ScriptLanguage == Map.ScriptOptions.CSharp)
            {
                txtSyntax.Text += ";";
            }
        }

        public override void HandleClose(FormClosingEventArgs e)
        {
        }

        public override IRemoteInterface HandleCreateFullExecuter()
        {
            // Full executer: AssemblyOptions.None, built from the global variables, the form's
            // namespaces, references, connections and map data, plus the map's current script.
            return RemoteFactory.Create(
                SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList(),
                Namespaces, ReferencedAssemblies, AssemblyOptions.None, null, Connections,
                _map.ScriptLanguage, MapLines, _map.DestinationDefinition, MapColumns, MapTasks);
        }

        public override IRemoteInterface HandleCreateFunctionOnlyExecuter()
        {
            // Same inputs as the full executer, but built with AssemblyOptions.CodeComplete.
            return RemoteFactory.Create(
                SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList(),
                Namespaces, ReferencedAssemblies, AssemblyOptions.CodeComplete, null, Connections,
                _map.ScriptLanguage, MapLines, _map.DestinationDefinition, MapColumns, MapTasks);
        }

        public override void HandleNameChanged()
        {
            
        }

        public override bool HandleSave()
        {
            return true;
        }

        public override void HandleScriptChanged()
        {
            // Carriage returns are stripped, so "a\r\nb" is stored as "a\nb";
            // HandleSetOriginalScript strips them the same way so both texts compare alike.
            _map.DestinationDefinition = txtSyntax.Text.Replace("\r", "");
        }

        public override string HandleSetOriginalScript()
        {
            return _map.DestinationDefinition.Replace("\r", "");
        }

        public override void HandleSetupTree()
        {
            
        }

        public override void HandleSetupVisual()
        {
            txtName.Text = _map.Id;
            txtSyntax.Text = _map.DestinationDefinition;

            // An empty script gets the default, which is written back to the map so validation
            // sees a non-empty script containing a return.
            if (txtSyntax.Text == string.Empty)
            {
                //probably a new map - put default return type
                txtSyntax.Text = "return string.Empty";

                if (_map.ScriptLanguage == Map.ScriptOptions.CSharp)
                {
                    txtSyntax.Text += ";";
                }

                _map.DestinationDefinition = txtSyntax.Text;
            }

            // Taken after defaulting, so cancelling a new map keeps the default rather than an
            // empty script.
            OriginalScript = _map.DestinationDefinition;
        }

        public override void HandleTreeDoubleClick()
        {
            
        }

        public override bool HandleValidate(bool isSilent)
        {
            if (_map.DestinationDefinition == string.Empty)
            {
                MessageHelper.Show(MessageConstant.DestinationDefinitionEmpty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Case-insensitive, and needs "RETURN" followed by a space: "return x" passes,
            // "return\nx" fails, and the word inside a comment still counts.
            if (!(_map.DestinationDefinition.ToUpper().Contains("RETURN ")))
            {
                MessageHelper.Show(MessageConstant.DestinationDefinitionNoReturn, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (Map.DataSource is RealTimeDataSourceAssociationBase || Map.DataSource is RealTimeDataSourceBase)
            {
                // Reads the editor text rather than the map, and only warns; validation still
                // succeeds.
                if (txtSyntax.Text.ToLower().Contains("messagebox") || txtSyntax.Text.ToLower().Contains("msgbox"))
                    MessageHelper.Show(MessageConstant.DataSourceWarningMessageBox, MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
            }

            return true;
        }

        public override bool ShowScriptGlobal()
        {
            return true;
        }

        #endregion

        #region Inherited Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 629);
            this.HelpContextKey = MetadataHelpTypes.DestinationDefinition;
            this.Name = "FormDestinationDefinition";
            this.Text = "Destination Definition";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public override void DeleteClick()
        {
        }
    }
}
