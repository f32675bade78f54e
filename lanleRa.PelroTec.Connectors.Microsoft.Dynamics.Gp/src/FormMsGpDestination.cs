/*
 * Lets the user choose the destination group and node type for the MsGpDestination given to the
 * constructor, and writes the chosen ids and numbers back into it. Lookup dialogs fill the two
 * read-only button editors. Their EditValueChanged handlers compare the new value with the
 * destination and ask HandleDestinationChange before replacing a mapped destination; if the user
 * refuses, they put the old text back. The _isLoading flag is set only while InitialiseUI runs
 * during Load, so values restored there do not mark the map dirty. Default destination lines are
 * reloaded once both group and node type are set, and again after the extender dialog closes.
 */
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
  public partial class FormMsGpDestination : PelroTecXtraForm
  {
    /// <summary>
    /// Every handler reads and writes this destination directly, and the binding source is pointed
    /// at it.
    /// </summary>
    private MsGpDestination _gpDestination;
    private Group _selectedGroup;
    /// <summary>
    /// Holds a lookup form only while its dialog is open; each using block disposes it after
    /// ShowDialog returns.
    /// </summary>
    private FormLookup _formLookup;
    /// <summary>
    /// True only while InitialiseUI runs; checked before setting Map.IsDirty so that restoring
    /// saved values does not count as a user edit.
    /// </summary>
    private bool _isLoading;

    public FormMsGpDestination(MsGpDestination gpDestination)
    {
      InitializeComponent();
      _gpDestination = gpDestination;
    }

    private void FormGpDestination_Load(object sender, EventArgs e)
    {
      // InitialiseUI sets the group editor's text, which raises buttonEditGroup_EditValueChanged,
      // so the flag must be set before the call.
      _isLoading = true;

      InitialiseUI();

      _isLoading = false;
    }

    private void buttonEditGroup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      GroupLookup();
    }

    private void buttonEditGroup_EditValueChanged(object sender, EventArgs e)
    {
      if (String.IsNullOrEmpty(buttonEditGroup.Text))
        return;

      // Taken before the destination changes, so the previous group id can be put back if the user
      // declines.
      var oldGroup = GPQueryHelper.GetGroup(_gpDestination.GroupName);

      // Has Group changed?
      var group = GPQueryHelper.GetGroup(buttonEditGroup.Text);
      // The test compares against group.Id, so choosing the same group again skips the prompt and
      // only redisplays the node type.
      if (!String.IsNullOrEmpty(buttonEditGroup.Text.Trim()) && _gpDestination.GroupName != group.Id)
      {
        if (HandleDestinationChange())
        {
          _gpDestination.GroupNumber = group.GroupNumber;
          _gpDestination.GroupName = group.Id;

          // An existing node type name is kept and looked up in the new group for display; if none
          // is set, or the new group lacks it, an empty name and -1 mark the destination as having
          // no node type.
          if (!String.IsNullOrEmpty(_gpDestination.NodeTypeName))
          {
            var nodeType = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _gpDestination.NodeTypeName);
            if (nodeType != null)
            {
              buttonEditNodeType.Text = nodeType.DisplayName;
            }
            else
            {
              _gpDestination.NodeTypeName = String.Empty;
              _gpDestination.NodeType = -1;
              buttonEditNodeType.Text = String.Empty;
            }
          }
          else
          {
            _gpDestination.NodeTypeName = String.Empty;
            _gpDestination.NodeType = -1;
          }
        }
        else
        {
          // Restoring the old text raises this handler again; the group then matches the
          // destination, so the else-if branch runs with no prompt.
          buttonEditGroup.Text = oldGroup == null ? String.Empty : oldGroup.Id;
        }
      }
      else if (!String.IsNullOrEmpty(_gpDestination.NodeTypeName))
      {
        NodeType nodeType = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _gpDestination.NodeTypeName);
        if (nodeType != null)
        {
          buttonEditNodeType.Text = nodeType.DisplayName;
        }
      }
      else
      {
        _gpDestination.NodeTypeName = String.Empty;
        _gpDestination.NodeType = -1;
      }

      if (!_isLoading)
      {
        _gpDestination.Map.IsDirty = true;
      }
    }

    private void buttonEditNodeType_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      NodeTypeLookup();
    }

    private void buttonEditNodeType_EditValueChanged(object sender, EventArgs e)
    {
      if (String.IsNullOrEmpty(buttonEditNodeType.Text))
        return;

      // The editor holds a display name, so it is resolved within the current group's node types.
      var nodeType = GPQueryHelper.GetNodeTypeByDisplayName(buttonEditGroup.Text, buttonEditNodeType.Text);
      // if there are similarly named nodes display the corresponding node type for the current destination
      if (nodeType == null)
      {
        // No match means the text does not name a node type of this group, so the editor is reset
        // to the destination's own node type and nothing else changes.
        nodeType = GPQueryHelper.GetNodeType(buttonEditGroup.Text, _gpDestination.NodeTypeName);
        buttonEditNodeType.Text = nodeType == null ? String.Empty : nodeType.DisplayName;
        return;
      }

      // has node type changed?
      if (_gpDestination.NodeTypeName != nodeType.Id)
      {
        if (HandleDestinationChange())
        {
          _gpDestination.NodeType = nodeType.NodeTypeNumber;
          _gpDestination.NodeTypeName = nodeType.Id;
        }
        else
        {
          // Shows the current node type's display name, or an empty string if it has none; setting
          // the text re-enters this handler, which then finds no change.
          buttonEditNodeType.Text = GPQueryHelper.GetNodeTypeByName(_gpDestination.NodeTypeName) == null ? String.Empty : GPQueryHelper.GetNodeTypeByName(_gpDestination.NodeTypeName).DisplayName;
        }

        if (!_isLoading)
        {
          _gpDestination.Map.IsDirty = true;
        }
      }

      // Only change default lines if the Group is set and the NodeTypeName has been set
      if (!String.IsNullOrEmpty(_gpDestination.GroupName) && !String.IsNullOrEmpty(_gpDestination.NodeTypeName))
      {
        // Also runs when the node type is unchanged, for example when the editor is refilled after
        // a group change.
        _gpDestination.GetDefaultDestinationLines();
      }
    }

    public void FillGroup()
    {
      // Clears the editor when either marker says no group is stored: a group number of -1 or an
      // empty group name.
      if (_gpDestination.GroupNumber == -1 || String.IsNullOrEmpty(_gpDestination.GroupName))
      {
        buttonEditGroup.Text = string.Empty;
      }
    }

    /// <summary>
    /// Returns true when the change may go ahead. The prompt appears only if the map already has
    /// mapped lines, and any answer other than No lets it proceed.
    /// </summary>
    private bool HandleDestinationChange()
    {
      if (_gpDestination.Map.HasMappedLines)
      { // Ask user if they want to continue as the map will be reset
        DialogResult res = MessageHelper.Show(MessageId.DestinationMustBeSet, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (res == DialogResult.Yes)
        { // User wants to continue

        }
        else if (res == DialogResult.No)
        { // User does not want to continue.
          return false;
        }
      }

      return true;
    }

    private void InitialiseUI()
    {
      // The button is shown only when the extender is installed and the connector reports one of
      // the listed versions.
      this.btnExtender.Visible = MsGpConnector.Instance.ExtenderInstalled
                                && (MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2013
                                    || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2015
                                    || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2016
                                    || MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2018);

      FillGroup();

      gpDestinationBindingSource.DataSource = _gpDestination;

      // Setting this text raises buttonEditGroup_EditValueChanged, which also redisplays the saved
      // node type.
      if (_gpDestination.GroupNumber != -1 && !String.IsNullOrEmpty(_gpDestination.GroupName))
      {
        buttonEditGroup.Text = GPQueryHelper.GetGroup(_gpDestination.GroupName).Id;
      }
    }

    /// <summary>
    /// The lookup writes the chosen value into buttonEditGroup, and that editor's EditValueChanged
    /// handler then applies the change.
    /// </summary>
    private void GroupLookup()
    {
      // Setup lookup to return to textboxes
      var returnOptionScreen = new List<ReturnToTextBoxOption>
      {
        new ReturnToTextBoxOption(buttonEditGroup, 0)
      };

      // Setup what columns we want for the data table.
      var columnOptions = new List<ColumnOption>
      {
        new ColumnOption("Group", "Group", true)
      };

      // Create form on the fly
      var lookupOption = new DataTableLookupOption(GPQueryHelper.GetGroupDataTable(), "Group Lookup", "Groups", returnOptionScreen, columnOptions);
      using (_formLookup = new FormLookup(lookupOption))
      {
        RoutineHelper.CentreWindowsForm(_formLookup, this);
        _formLookup.ShowDialog();

        // Lookup form should auto return values. 
      }
    }

    private void NodeTypeLookup()
    {
      // Node types are listed only once a group is chosen; with no group the button does nothing.
      if (!String.IsNullOrEmpty(buttonEditGroup.Text))
      {
        // Setup lookup to return to textboxes
        var returnOptionScreen = new List<ReturnToTextBoxOption>
        {
          new ReturnToTextBoxOption(buttonEditNodeType, 0)
        };

        // Setup what columns we want for the data table.
        var columnOptions = new List<ColumnOption>
        {
          new ColumnOption("DisplayName", "DisplayName", true),
          new ColumnOption("NodeTypeId", "NodeTypeId", true)
        };

        // Setup query from node types. 
        DataTable dtNodeType = GPQueryHelper.GetGroupNodeTypesDataTable(buttonEditGroup.Text);
        // Check if query returned any nodes, at least 1 is expected believe or not.
        if (dtNodeType.Rows.Count == 0)
        {
          MessageHelper.Show(MessageId.DestinationGroupMissingNodeTypes, MessageBoxButtons.OK, MessageBoxIcon.Information, _selectedGroup != null ? _selectedGroup.Id : buttonEditGroup.Text);
          return;
        }
        else if (dtNodeType.Columns.Contains("DisplayName"))
        {
          // Moves DisplayName to the first column; the return option above uses index 0, and the
          // change handler resolves the editor text as a display name.
          dtNodeType.Columns["DisplayName"].SetOrdinal(0);
        }

        // Create form on the fly
        var lookupOption = new DataTableLookupOption(dtNodeType, "NodeType Lookup", "NodeType", returnOptionScreen, columnOptions);
        using (_formLookup = new FormLookup(lookupOption))
        {
          RoutineHelper.CentreWindowsForm(_formLookup, this);
          _formLookup.ShowDialog();

          // Lookup form should auto return values. 
        }
      }
    }

    private void btnExtender_Click(object sender, EventArgs e)
    {
      // The dialog works on the same destination; default lines are reloaded after it closes, and
      // the map is marked dirty whatever the dialog result.
      using (var formExtenderObjects = new FormExtenderObjects(_gpDestination))
      {
        RoutineHelper.CentreWindowsForm(formExtenderObjects, this);
        formExtenderObjects.ShowDialog();
        _gpDestination.GetDefaultDestinationLines();
      }

      if (!_isLoading)
      {
        _gpDestination.Map.IsDirty = true;
      }
    }
  }
}
