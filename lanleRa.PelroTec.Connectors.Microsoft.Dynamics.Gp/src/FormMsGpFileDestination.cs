/*
 * Lets the user edit an import destination in place. On load it shows the stored group, node type
 * and output folder, then checks each editor change against GPQueryHelper lookups and writes it
 * back to _destination. The group and node type editors are read-only, so their values arrive from
 * FormLookup dialogs. The EditValueChanged handlers compare the new value with the stored one, ask
 * for confirmation through HandleDestinationChange, and either commit it or restore the old text.
 * The _isLoading flag keeps load-time filling from marking the map dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Dialog box for editing Microsoft Dynamics GP file destinations.
    /// </summary>
    public class FormMsGpFileDestination : PelroTecXtraForm
    {
        #region Fields

        /// <summary>
        /// The destination being edited; every handler reads and writes it directly, and its Map
        /// carries the dirty flag and the mapped-line state.
        /// </summary>
        private MsGpFileDestination _destination;
        /// <summary>
        /// Read only when building the empty node-type lookup message, where a null value falls
        /// back to the group editor text.
        /// </summary>
        private Group _selectedGroup;
        /// <summary>
        /// Holds the latest lookup dialog; each lookup reassigns it inside a using block, so after
        /// the dialog closes it refers to a disposed form.
        /// </summary>
        private FormLookup _formLookup;
        /// <summary>
        /// True only while Load fills the controls, so change events raised by that filling skip
        /// setting Map.IsDirty.
        /// </summary>
        private bool _isLoading;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FormMsGpFileDestination"/> class.
        /// </summary>
        /// <param name="destination">The GP destination.</param>
        public FormMsGpFileDestination(MsGpFileDestination destination)
        {
            InitializeComponent();
            // Controls are filled in Load, not here, so the destination must be supplied before
            // the form is shown.
            _destination = destination;
        }

        #endregion Constructors

        #region Event Subscribers

        private void FormMsGpFileDestination_Load(object sender, EventArgs e)
        {
            // Set before filling so the EditValueChanged events raised by InitialiseUI leave the
            // map clean; cleared afterwards so later user edits dirty it.
            _isLoading = true;
            InitialiseUI();
            SetFormControls();
            _isLoading = false;
        }

        private void pathTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The path editor is read-only, so this dialog is the only way the user sets the
            // folder; Cancel leaves both the text and the destination Path unchanged.
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select a directory.";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    pathTextBox.Text = dlg.SelectedPath;
                    // Setting the text first raises pathTextBox_EditValueChanged, which marks the map
                    // dirty; the folder is then stored on the destination here.
                    _destination.Path = this.pathTextBox.Text;
                }
            }
        }

        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        { }

        private void txtFTP_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        { }

        private void txtFTP_TextChanged(object sender, EventArgs e)
        { }

        private void buttonEditGroup_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text, as left by FillGroup when no group is stored, changes nothing on the
            // destination.
            if (String.IsNullOrEmpty(buttonEditGroup.Text)) { return; }

            // Resolved up front so that a declined change can restore the stored group's Id.
            Group group = GPQueryHelper.GetGroup(_destination.GroupName);

            //ensure user did not just type in value
            Group typedInGroup = GPQueryHelper.GetGroup(buttonEditGroup.Text);

            // A group Id that differs from the stored GroupName counts as a change. For example,
            // stored "A" and chosen "B" asks for confirmation, while choosing "A" again only
            // refreshes the node type text below.
            if (!string.IsNullOrEmpty(buttonEditGroup.Text.Trim()) && _destination.GroupName != typedInGroup.Id)
            {
                if (HandleDestinationChange())
                {
                    _destination.GroupNumber = typedInGroup.GroupNumber;
                    _destination.GroupName = typedInGroup.Id;
                    // When a node type is already stored, its display name is looked up under the
                    // new group; if none is found, the node type is cleared.
                    if (!string.IsNullOrEmpty(_destination.NodeTypeName))
                    {
                        NodeType nodeType = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _destination.NodeTypeName);
                        if (nodeType != null)
                        {
                            buttonEditNodeType.Text = nodeType.DisplayName;
                        }
                        else
                        {
                            _destination.NodeTypeName = string.Empty;
                            _destination.NodeType = -1;
                            buttonEditNodeType.Text = string.Empty;
                        }
                    }
                    else
                    {
                        _destination.NodeTypeName = string.Empty;
                        _destination.NodeType = -1;
                    }
                }
                else
                {
                    // Declining restores the stored group's Id. That assignment re-enters this
                    // handler, which then finds no change.
                    buttonEditGroup.Text = group == null ? string.Empty : group.Id;
                }
            }
            else if (!String.IsNullOrEmpty(_destination.NodeTypeName))
            {
                // Same group: only the node type editor is resynced, which is how the stored node
                // type is displayed during load.
                NodeType nodeType = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _destination.NodeTypeName);
                if (nodeType != null)
                {
                    buttonEditNodeType.Text = nodeType.DisplayName;
                }
            }
            else
            {
                // No node type stored: it is normalised to an empty name and -1, the same "none"
                // number used for the group.
                _destination.NodeTypeName = string.Empty;
                _destination.NodeType = -1;
            }

            // Reached for every non-empty group text, including unchanged or declined selections,
            // so any such event after load marks the map dirty.
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        private void buttonEditGroup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GroupLookup();
        }

        private void buttonEditNodeType_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text, as before a group is chosen, does nothing.
            if (String.IsNullOrEmpty(buttonEditNodeType.Text)) { return; }

            //ensure user did not just type in value
            NodeType typedInNode = GPQueryHelper.GetNodeTypeByDisplayName(buttonEditGroup.Text, buttonEditNodeType.Text);
            // When the text is not a node type display name of the current group, the editor text
            // is reset and nothing else changes.
            if (typedInNode == null)
            {
                typedInNode = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _destination.NodeTypeName);
                buttonEditNodeType.Text = typedInNode == null ? string.Empty : typedInNode.DisplayName;
                return;
            }

            // verify we should be changing Node Types
            if (_destination.NodeTypeName != typedInNode.Id)
            {
                // A confirmed change stores both the number and the Id. A declined one restores
                // the stored display name, or empty text when none is stored. That re-enters this
                // handler, which returns early or finds no change.
                if (HandleDestinationChange())
                {
                    _destination.NodeType = typedInNode.NodeTypeNumber;
                    _destination.NodeTypeName = typedInNode.Id;
                }
                else
                {
                    //user chose to cancel change - revert back to the original value
                    buttonEditNodeType.Text = GPQueryHelper.GetNodeTypeByName(_destination.NodeTypeName) == null ? string.Empty : GPQueryHelper.GetNodeTypeByName(_destination.NodeTypeName).DisplayName;
                }

                // Set whether the change was confirmed or declined, as long as the form is not
                // loading.
                if (!_isLoading)
                {
                    _destination.Map.IsDirty = true;
                }
            }

            // Set the default destination lines.
            if (!string.IsNullOrEmpty(_destination.GroupName) && !string.IsNullOrEmpty(_destination.NodeTypeName))
            {
                // Runs for every node type text that passes validation, including unchanged ones,
                // but only once both group and node type names are set.
                this._destination.GetDefaultDestinationLines();
            }
        }

        private void buttonEditNodeType_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            NodeTypeLookup();
        }

        private void btnExtender_Click(object sender, EventArgs e)
        {
            // The dialog edits the same destination object. Default lines are reloaded after it
            // closes whatever the result, and the map is then marked dirty.
            using (FormExtenderObjects form = new FormExtenderObjects(_destination))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
                this._destination.GetDefaultDestinationLines();
            }

            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        #endregion Event Subscribers

        #region Methods

        /// <summary>
        /// Fills the destination group combo box based on the selected module.
        /// </summary>
        public void FillGroup()
        {
            // Only clears the group text when no group is stored (number -1 or empty name);
            // otherwise InitialiseUI sets the text afterwards.
            if (_destination.GroupNumber == -1 || String.IsNullOrEmpty(_destination.GroupName))
            {
                buttonEditGroup.Text = String.Empty;
            }
        }

        private bool HandleDestinationChange()
        {
            // Without mapped lines a change is accepted silently. With them, only a Yes answer to
            // the lines-removed warning lets the caller commit.
            if (this._destination.Map.HasMappedLines)
            {
                DialogResult result = MessageHelper.Show(PelroTecMessages.WARN_DESTINATION_LINES_REMOVED, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    // Return in case of 'No' decision
                    return false;
                }
            }

            return true;
        }

        private void GroupLookup()
        {
            // Column 0 of the chosen row is returned into buttonEditGroup, whose EditValueChanged
            // handler then validates and commits it.
            List<ReturnToTextBoxOption> textBoxOptions = new List<ReturnToTextBoxOption>();
            textBoxOptions.Add(new ReturnToTextBoxOption(buttonEditGroup, 0));

            List<ColumnOption> columnOptions = new List<ColumnOption>();
            columnOptions.Add(new ColumnOption("Group", "Group", true));

            DataTableLookupOption lookupOption = new DataTableLookupOption(GPQueryHelper.GetGroupDataTable(), "Group Lookup", "Groups", textBoxOptions, columnOptions);

            using (_formLookup = new FormLookup(lookupOption))
            {
                RoutineHelper.CentreWindowsForm(_formLookup, this);
                _formLookup.ShowDialog();
            }
        }

        private void NodeTypeLookup()
        {
            // Without a group there are no node types to list, so the click does nothing.
            if (!String.IsNullOrEmpty(buttonEditGroup.Text))
            {
                List<ReturnToTextBoxOption> textBoxOptions = new List<ReturnToTextBoxOption>();
                textBoxOptions.Add(new ReturnToTextBoxOption(buttonEditNodeType, 0));

                List<ColumnOption> columnOptions = new List<ColumnOption>();
                columnOptions.Add(new ColumnOption("DisplayName", "DisplayName", true));
                columnOptions.Add(new ColumnOption("NodeTypeId", "NodeTypeId", true));

                DataTable data = GPQueryHelper.GetGroupNodeTypesDataTable(buttonEditGroup.Text);

                // An empty list shows an information message naming the group instead of an empty
                // lookup.
                if (data.Rows.Count == 0)
                {
                    MessageHelper.Show(PelroTecMessages.ERROR_NODE_TYPE_LOOKUP, MessageBoxButtons.OK, MessageBoxIcon.Information, _selectedGroup != null ? _selectedGroup.Id : buttonEditGroup.Text);
                    return;
                }

                // DisplayName is moved to column 0 because the return option copies column 0 into
                // the node type editor, whose handler matches on display names.
                if (data.Columns.Contains("DisplayName"))
                {
                    data.Columns["DisplayName"].SetOrdinal(0);
                }

                DataTableLookupOption lookupOption = new DataTableLookupOption(data, "NodeType Lookup", "NodeType", textBoxOptions, columnOptions);

                using (_formLookup = new FormLookup(lookupOption))
                {
                    RoutineHelper.CentreWindowsForm(_formLookup, this);
                    _formLookup.ShowDialog();
                }
            }
        }

        private void InitialiseUI()
        {
            // The extension-object button is shown only when the extender is installed and the
            // connector reports one of the three listed versions.
            this.btnExtender.Visible = MsGpConnector.Instance.ExtenderInstalled &&
                                       (MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2013 ||
                                        MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2015 || 
                                        MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2016);
            FillGroup();
            // Binding the destination fills the disabled number editors; this happens after
            // FillGroup and before the group text is set.
            fileDestinationBindingSource.DataSource = _destination;

            if (_destination.GroupNumber != -1 && !String.IsNullOrEmpty(_destination.GroupName))
            {
                // Setting this text raises buttonEditGroup_EditValueChanged while _isLoading is
                // true, which fills the node type editor without dirtying the map.
                buttonEditGroup.Text = GPQueryHelper.GetGroup(_destination.GroupName).Id;
            }

            // The path is copied by hand because pathTextBox has no data binding; its change event
            // is muted by _isLoading.
            this.pathTextBox.Text = _destination.Path;
        }

        private void pathTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // Any path change after load, including one from the folder dialog, marks the map
            // dirty.
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose; base.Dispose still
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetFormControls()
        { }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Disabled editors bound to GroupNumber and NodeType; nodeTypeTextBox is hidden, while
        /// groupTextBox sits outside the layout panel.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit groupTextBox;
        private DevExpress.XtraEditors.TextEdit nodeTypeTextBox;
        private System.Windows.Forms.BindingSource fileDestinationBindingSource;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit pathTextBox;
        private DevExpress.XtraEditors.ButtonEdit buttonEditGroup;
        private DevExpress.XtraEditors.ButtonEdit buttonEditNodeType;
        private DevExpress.XtraEditors.SimpleButton btnExtender;
        private lanleRa.PelroTec.Common.ScLabel groupLabel;
        private lanleRa.PelroTec.Common.ScLabel nodeTypeLabel;
        private lanleRa.PelroTec.Common.ScLabel requiredFieldLabel1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupTextBox = new DevExpress.XtraEditors.TextEdit();
            this.fileDestinationBindingSource = new System.Windows.Forms.BindingSource();
            this.nodeTypeTextBox = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnExtender = new DevExpress.XtraEditors.SimpleButton();
            this.groupLabel = new lanleRa.PelroTec.Common.ScLabel();
            this.nodeTypeLabel = new lanleRa.PelroTec.Common.ScLabel();
            this.pathTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.requiredFieldLabel1 = new lanleRa.PelroTec.Common.ScLabel();
            this.buttonEditGroup = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditNodeType = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileDestinationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeTypeTextBox.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNodeType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupLabel
            // 
            this.groupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupLabel.Location = new System.Drawing.Point(3, 0);
            this.groupLabel.Name = "groupLabel";
            this.groupLabel.Size = new System.Drawing.Size(148, 20);
            this.groupLabel.TabIndex = 0;
            this.groupLabel.Text = "Group";
            this.groupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupTextBox
            // 
            this.groupTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.fileDestinationBindingSource, "GroupNumber", true));
            this.groupTextBox.Enabled = false;
            this.groupTextBox.Location = new System.Drawing.Point(168, 4);
            this.groupTextBox.Name = "groupTextBox";
            this.groupTextBox.Size = new System.Drawing.Size(100, 20);
            this.groupTextBox.TabIndex = 1;
            // 
            // fileDestinationBindingSource
            // 
            this.fileDestinationBindingSource.DataSource = typeof(lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpFileDestination);
            // 
            // nodeTypeLabel
            // 
            this.nodeTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeTypeLabel.Location = new System.Drawing.Point(3, 26);
            this.nodeTypeLabel.Name = "nodeTypeLabel";
            this.nodeTypeLabel.Size = new System.Drawing.Size(148, 20);
            this.nodeTypeLabel.TabIndex = 2;
            this.nodeTypeLabel.Text = "Node Type";
            this.nodeTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nodeTypeTextBox
            // 
            this.nodeTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.fileDestinationBindingSource, "NodeType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nodeTypeTextBox.Enabled = false;
            this.nodeTypeTextBox.Location = new System.Drawing.Point(168, 25);
            this.nodeTypeTextBox.Name = "nodeTypeTextBox";
            this.nodeTypeTextBox.Size = new System.Drawing.Size(100, 20);
            this.nodeTypeTextBox.TabIndex = 3;
            this.nodeTypeTextBox.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnExtender, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.nodeTypeLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pathTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.requiredFieldLabel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditGroup, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditNodeType, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 114);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // btnExtender
            // 
            this.btnExtender.Location = new System.Drawing.Point(157, 83);
            this.btnExtender.Name = "btnExtender";
            this.btnExtender.Size = new System.Drawing.Size(127, 23);
            this.btnExtender.TabIndex = 11;
            this.btnExtender.Text = " Add Extender Object";
            this.btnExtender.Click += new System.EventHandler(this.btnExtender_Click);
            // 
            // requiredFieldLabel1
            // 
            this.requiredFieldLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.requiredFieldLabel1.Location = new System.Drawing.Point(3, 52);
            this.requiredFieldLabel1.Name = "requiredFieldLabel1";
            this.requiredFieldLabel1.Size = new System.Drawing.Size(148, 20);
            this.requiredFieldLabel1.TabIndex = 27;
            this.requiredFieldLabel1.Text = "Path";
            this.requiredFieldLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pathTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pathTextBox, 3);
            this.pathTextBox.Location = new System.Drawing.Point(157, 55);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Properties.Resources.Folder__Adorner_in_Front_16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.pathTextBox.Properties.ReadOnly = true;
            this.pathTextBox.Size = new System.Drawing.Size(330, 22);
            this.pathTextBox.TabIndex = 26;
            this.pathTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.pathTextBox_ButtonClick);
            this.pathTextBox.EditValueChanged += new System.EventHandler(this.pathTextBox_EditValueChanged);
            // 
            // buttonEditGroup
            // 
            this.buttonEditGroup.Location = new System.Drawing.Point(157, 3);
            this.buttonEditGroup.Name = "buttonEditGroup";
            this.buttonEditGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditGroup.Properties.ReadOnly = true;
            this.buttonEditGroup.Size = new System.Drawing.Size(247, 20);
            this.buttonEditGroup.TabIndex = 28;
            this.buttonEditGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditGroup_ButtonClick);
            this.buttonEditGroup.EditValueChanged += new System.EventHandler(this.buttonEditGroup_EditValueChanged);
            // 
            // buttonEditNodeType
            // 
            this.buttonEditNodeType.Location = new System.Drawing.Point(157, 29);
            this.buttonEditNodeType.Name = "buttonEditNodeType";
            this.buttonEditNodeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditNodeType.Properties.ReadOnly = true;
            this.buttonEditNodeType.Size = new System.Drawing.Size(247, 20);
            this.buttonEditNodeType.TabIndex = 29;
            this.buttonEditNodeType.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditNodeType_ButtonClick);
            this.buttonEditNodeType.EditValueChanged += new System.EventHandler(this.buttonEditNodeType_EditValueChanged);
            // 
            // FormMsGpFileDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 114);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupTextBox);
            this.Controls.Add(this.nodeTypeTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 500015;
            this.Name = "FormMsGpFileDestination";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "FormGpDestination";
            this.Load += new System.EventHandler(this.FormMsGpFileDestination_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileDestinationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeTypeTextBox.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pathTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNodeType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
