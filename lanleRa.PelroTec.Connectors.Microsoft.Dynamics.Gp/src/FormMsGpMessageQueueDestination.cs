/*
 * Edits a message-queue destination object passed to the constructor, writing each choice straight
 * into it. On load, InitialiseUI fills the controls while _isLoading is set, so change handlers
 * raised during setup update the destination without marking its map dirty. The group and node
 * type editors are read-only; their values change through the lookup dialogs opened by their
 * buttons, or through code. Their change handlers call HandleDestinationChange before replacing a
 * destination that already has mapped lines, put the old text back when the user declines, and
 * otherwise store the new values and flag the map. Once both group and node type are set, default
 * destination lines are reloaded.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public partial class FormMsGpMessageQueueDestination : PelroTecXtraForm
    {
        /// <summary>
        /// Shared by every handler and bound to fileDestinationBindingSource in InitialiseUI, so
        /// the disabled group and node type number boxes show its values.
        /// </summary>
        private MsGpMessageQueueDestination _destination;
        private Group _selectedGroup;
        /// <summary>
        /// Holds whichever lookup dialog is open; each using block disposes it when the dialog
        /// closes.
        /// </summary>
        private FormLookup _formLookup;
        /// <summary>
        /// True only while InitialiseUI runs; every IsDirty assignment is skipped while it is set.
        /// </summary>
        private bool _isLoading;

        public FormMsGpMessageQueueDestination(MsGpMessageQueueDestination destination)
        {
            InitializeComponent();
            _destination = destination;
        }
        
        #region Events and Helper Methods
        private void FormMsGpMessageQueueDestination_Load(object sender, EventArgs e)
        {
            // Set before InitialiseUI because setting editor text there raises the
            // EditValueChanged handlers synchronously.
            _isLoading = true;
            InitialiseUI();
            _isLoading = false;
        }
        private void pathTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // Comparing first means the copy of QueuePath made by InitialiseUI writes nothing
            // back.
            if (pathTextBox.Text != _destination.QueuePath)
            {
                _destination.QueuePath = pathTextBox.Text;

                if (!_isLoading)
                {
                    _destination.Map.IsDirty = true;
                }
            }
        }
        private void buttonEditGroup_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text, as set by FillGroup for an unset destination, returns early with no
            // lookup, prompt or dirty flag.
            if (string.IsNullOrEmpty(buttonEditGroup.Text)) { return; }

            var groupNumberOld = GPQueryHelper.GetGroup(_destination.GroupName);
            var groupNumberNew = GPQueryHelper.GetGroup(buttonEditGroup.Text);

            // Only a real change of group reaches the prompt. For example, stored group "A" and
            // picked group "B" prompts; picking "A" again goes to the node type refresh below.
            if (!string.IsNullOrEmpty(buttonEditGroup.Text.Trim()) && _destination.GroupName != groupNumberNew.Id)
            {
                if (HandleDestinationChange())
                {
                    _destination.GroupNumber = groupNumberNew.GroupNumber;
                    _destination.GroupName = groupNumberNew.Id;

                    // A kept node type name is resolved again against the new group so the editor
                    // shows its display name. With no name, or one the new group lacks, the node type
                    // is reset to the -1 value that InitialiseUI and FillGroup treat as unset.
                    if (!string.IsNullOrEmpty(_destination.NodeTypeName))
                    {
                        var nodeTypeNumber = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _destination.NodeTypeName);

                        if (nodeTypeNumber != null)
                        {
                            buttonEditNodeType.Text = nodeTypeNumber.DisplayName;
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
                    // Putting the old id back raises this handler again. GroupName now equals that
                    // id, so the second pass only refreshes the node type.
                    buttonEditGroup.Text = groupNumberOld == null ? string.Empty : groupNumberOld.Id;
                }
            }
            else if(!string.IsNullOrEmpty(_destination.NodeTypeName))
            {
                var nodeTypeNumber = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _destination.NodeTypeName);

                if (nodeTypeNumber != null)
                {
                    buttonEditNodeType.Text = nodeTypeNumber.DisplayName;
                }
            }
            else
            {
                _destination.NodeTypeName = string.Empty;
                _destination.NodeType = -1;
            }

            // Any non-empty group edit outside loading flags the map, even when the group is
            // unchanged or the change was declined.
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }
        private void buttonEditGroup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GroupLookup();
        }
        private void buttonEditNodeType_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            NodeTypeLookup();
        }
        private void buttonEditNodeType_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(buttonEditNodeType.Text)) { return; }

            // Resolves the displayed text within the current group; this is the node type just
            // chosen.
            var nodeTypeNumberOld = GPQueryHelper.GetNodeTypeByDisplayName(buttonEditGroup.Text, buttonEditNodeType.Text);

            // Unmatched text is replaced with the stored node type's display name, which raises
            // this handler again with text that resolves.
            if (nodeTypeNumberOld == null)
            {
                nodeTypeNumberOld = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _destination.NodeTypeName);
                buttonEditNodeType.Text = nodeTypeNumberOld == null ? string.Empty : nodeTypeNumberOld.DisplayName;
                return;
            }

            if (_destination.NodeTypeName != nodeTypeNumberOld.Id)
            {
                if (HandleDestinationChange())
                {
                    _destination.NodeType = nodeTypeNumberOld.NodeTypeNumber;
                    _destination.NodeTypeName = nodeTypeNumberOld.Id;
                }
                else
                {
                    // Reverts to the stored node type looked up by name alone, or to empty text
                    // when no match is found.
                    buttonEditNodeType.Text = GPQueryHelper.GetNodeTypeByName(_destination.NodeTypeName) == null ? string.Empty : GPQueryHelper.GetNodeTypeByName(_destination.NodeTypeName).DisplayName;
                }

                if (!_isLoading)
                {
                    _destination.Map.IsDirty = true;
                }
            }

            // Runs on every non-empty node type edit, including declined changes and load,
            // whenever both names are stored.
            if (!string.IsNullOrEmpty(_destination.GroupName) && !string.IsNullOrEmpty(_destination.NodeTypeName))
            {
                _destination.GetDefaultDestinationLines();
            }
        }
        /// <summary>
        /// Order matters: the binding is attached before the group text is set. Setting the group
        /// text raises the group handler, which fills the node type editor.
        /// </summary>
        private void InitialiseUI()
        {
            // The extender button appears only when the extender is installed and the version is
            // one of the three listed.
            btnExtender.Visible = (MsGpConnector.Instance.ExtenderInstalled &&
                                      (MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2013 ||
                                       MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2015 ||
                                       MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2016));

            FillGroup();
            fileDestinationBindingSource.DataSource = _destination;

            if (_destination.GroupNumber != -1 && !string.IsNullOrEmpty(_destination.GroupName))
            {
                var temp = GPQueryHelper.GetGroup(_destination.GroupName);

                buttonEditGroup.Text = temp.Id;
            }

            pathTextBox.Text = _destination.QueuePath;
        }
        public void FillGroup()
        {
            if (_destination.GroupNumber == -1 || string.IsNullOrEmpty(_destination.GroupName))
            {
                buttonEditGroup.Text = string.Empty;
            }
        }
        private void GroupLookup()
        {
            // Index 0 of the single "Group" column is returned into buttonEditGroup, which raises
            // its change handler.
            var returnOptions = new System.Collections.Generic.List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(buttonEditGroup, 0) };
            var columns = new System.Collections.Generic.List<ColumnOption>() { new ColumnOption("Group", "Group", true) };
            var lookupOption = new DataTableLookupOption(GPQueryHelper.GetGroupDataTable(), "Group Lookup", "Groups", returnOptions, columns);
            
            using (_formLookup = new FormLookup(lookupOption))
            {
                RoutineHelper.CentreWindowsForm(_formLookup, this);
                _formLookup.ShowDialog();
            }
        }
        private void NodeTypeLookup()
        {
            if (!string.IsNullOrEmpty(buttonEditGroup.Text))
            {
                var returnOptions = new System.Collections.Generic.List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(buttonEditNodeType, 0) };
                var columns = new System.Collections.Generic.List<ColumnOption>()
                {
                    new ColumnOption("DisplayName", "DisplayName", true),
                    new ColumnOption("NodeTypeId", "NodeTypeId", true)
                };

                var dataTable = GPQueryHelper.GetGroupNodeTypesDataTable(buttonEditGroup.Text);

                // When a group has no node types, message 293 is shown with the group name and no
                // dialog opens.
                if (dataTable.Rows.Count == 0)
                {
                    MessageHelper.Show(PelroTecMessages.ERROR_NODE_TYPE_LOOKUP, MessageBoxButtons.OK, MessageBoxIcon.Information, _selectedGroup != null ? _selectedGroup.Id : buttonEditGroup.Text);
                    return;
                }

                // Moves DisplayName to index 0 so the value returned into buttonEditNodeType is
                // the display name its handler resolves.
                if (dataTable.Columns.Contains("DisplayName"))
                {
                    dataTable.Columns["DisplayName"].SetOrdinal(0); 
                }

                var lookupOption = new DataTableLookupOption(dataTable, "NodeType Lookup", "NodeType", returnOptions, columns);

                using (_formLookup = new FormLookup(lookupOption))
                {
                    RoutineHelper.CentreWindowsForm(_formLookup, this);
                    _formLookup.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Returns false only when mapped lines exist and the user answers No to message 7; every
        /// other path continues with the change.
        /// </summary>
        private bool HandleDestinationChange()
        {
            if (_destination.Map.HasMappedLines)
            {
                var result = MessageHelper.Show(PelroTecMessages.WARN_DESTINATION_LINES_REMOVED, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    return false;
                }

                if (result == DialogResult.Yes)
                    return true;
            }

            return true;
        }
        private void btnExtender_Click(object sender, EventArgs e)
        {
            using (var form = new FormExtenderObjects(_destination))
            {
                RoutineHelper.CentreWindowsForm(form,this);
                form.ShowDialog();
                // Default lines are reloaded and the map flagged after the dialog closes, whatever
                // the dialog's result.
                _destination.GetDefaultDestinationLines();
            }

            if (!_isLoading)
                _destination.Map.IsDirty = true;
        }
        #endregion
    }
}
