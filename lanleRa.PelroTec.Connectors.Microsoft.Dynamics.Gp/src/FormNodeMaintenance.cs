/*
 * Lets the user load or create a node type by technical name, then edit its display name, group,
 * database option and ordered list of node names. The loaded NodeType is bound to the display-name
 * editor, and its node names are bound to the grid. Node edits change the in-memory NodeType and
 * its association lists. Removals are queued in the deleted lists until Save writes everything in
 * a fixed order, and afterwards the form is cleared. The lookup dialogs return their choice by
 * writing into text boxes whose change events do the loading. Export writes the node type's export
 * text to a file on a background worker while moving a progress bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using NHibernate.Criterion;
using Exception = System.Exception;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
   /// <summary>
   /// The Node Maintenance form.
   /// </summary>
   public class FormNodeMaintenance : PelroTecXtraForm
   {
      #region Member Variables

      /// <summary>
      /// Associations removed from the grid once they have no names left. Save deletes them before
      /// saving the node type, and Clear empties the list.
      /// </summary>
      private IList<NodeToNodeTypeAssociation> _deletedAssociations = new List<NodeToNodeTypeAssociation>();
      /// <summary>
      /// Nodes left with no associations after a removal. At Save each one is deleted only if the
      /// store holds no association row for its id.
      /// </summary>
      private IList<Node> _deletedNodes = new List<Node>();
      /// <summary>
      /// Node type lookup dialog. The chosen id is written into the hidden txtTempControlNumber,
      /// whose TextChanged handler loads the type.
      /// </summary>
      private FormLookup _frmLookup;
      /// <summary>
      /// Every name removed through the Remove button is added here.
      /// </summary>
      private IList<NodeToNodeTypeAssociationName> _deletedAssociationNames = new List<NodeToNodeTypeAssociationName>();

      /// <summary>
      /// Group last chosen or taken from the loaded node type. GetNodeType gives it to a node type
      /// it creates.
      /// </summary>
      private Group _group;

      /// <summary>
      /// Files handed to the import worker. The list is replaced with an empty one on each Import
      /// click.
      /// </summary>
      private List<string> _filesImport = new List<string>();
      /// <summary>
      /// Path chosen in the export dialog. It is read later on the export worker thread.
      /// </summary>
      private string _fileToExportTo = string.Empty;
      private IList<Group> _groups = new List<Group>();
      /// <summary>
      /// True after GetNodeType creates a node type that was not found in storage. The first New
      /// Node click then requires Required() to pass and resets the flag.
      /// </summary>
      private bool _newNodeType;
      /// <summary>
      /// The node type being edited, or null when the form is clear. Most handlers return early
      /// when it is null.
      /// </summary>
      private NodeType _nodeType;
      private NodeToNodeTypeAssociation _nodeTypeAssociation;

      private bool _seqChanged;
      /// <summary>
      /// Static, so every form instance shares this field and each new instance replaces the
      /// session held by earlier ones.
      /// </summary>
      private static NHibernate.IStatelessSession _session;

      private bool _stoped;
      /// <summary>
      /// Both completion handlers read this flag to choose between the success and failure
      /// messages.
      /// </summary>
      private bool _hasError;
      /// <summary>
      /// Group lookup dialog. It is disposed as soon as it closes.
      /// </summary>
      private FormLookup _formLookup;

      #endregion

      #region Designer Variables

      private IContainer components;
      private BindingSource groupBindingSource;
      private BindingSource nodeTypeBindingSource;
      private TextEdit displayNameTextBox;
      private BindingSource nodeBindingSource;
      private SimpleButton btnNewNode;
      private SimpleButton btnEditNode;
      private SimpleButton btnRemoveNode;
      private SimpleButton btnMoveUp;
      private SimpleButton btnMoveDown;
      private TextEdit txtTempControlNumber;
      private BarManager barManager1;
      private Bar bar1;
      private BarButtonItem btnSaveNew;
      private BarButtonItem btnClearNew;
      private BarButtonItem btnDeleteNew;
      private BarButtonItem btnManage;
      private BarDockControl barDockControlTop;
      private BarDockControl barDockControlBottom;
      private BarDockControl barDockControlLeft;
      private BarDockControl barDockControlRight;
      private DevExpress.Utils.ImageCollection imageCollection1;
      private RadioGroup radioGroup1;
      private GridControl gridControl1;
      private GridView gridView1;
      private BarButtonItem barButtonItemImport;
      private BarButtonItem barButtonItemExport;
      private OpenFileDialog openFileDialog;
      private TableLayoutPanel tableLayoutPanel1;
      private ButtonEdit technicalNameTextBox;
      private ProgressBarControl progressBarControl;
      private BackgroundWorker backgroundWorkerImport;
      private BackgroundWorker backgroundWorkerExport;
      private ButtonEdit buttonEditGroup;
      private SimpleButton btnCopyNode;

      #endregion

      #region Constructor

      public FormNodeMaintenance()
      {
         InitializeComponent();
         // Opens a stateless NHibernate session from the shared factory when the form is built.
         _session = SessionFactory.GetSession().OpenStatelessSession();
      }

      #endregion

      #region Event Handlers

      #region Form Events

      private void NodeMaintenance_Load(object sender, EventArgs e)
      {
         // CheckUser closes the form when the user lacks the permission, so UI setup is skipped.
         if (!CheckUser())
            return;

         InitializeUi();
         // The bar stays hidden until an export or import starts.
         progressBarControl.Visible = false;
      }

      #endregion

      #region Background Events

      private void backgroundWorkerExport_DoWork(object sender, DoWorkEventArgs e)
      {
         // Runs on a worker thread. The StreamWriter creates or overwrites the chosen file, and
         // progress is reported as 50 before the export text is written and 100 after.
         using (var stream = new System.IO.StreamWriter(_fileToExportTo))
         {
            backgroundWorkerExport.ReportProgress(50);
            stream.Write(e.Argument);
            backgroundWorkerExport.ReportProgress(100);
         }
      }

      /// <summary>
      /// ProgressChanged is raised on the UI thread, so the bar can be set directly.
      /// </summary>
      private void backgroundWorkerExport_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         progressBarControl.Position = e.ProgressPercentage;
         progressBarControl.Refresh();
      }

      private void backgroundWorkerExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         barButtonItemExport.Enabled = true;
         // e.Error holds any exception thrown in DoWork, for example from a path that cannot be
         // written. Either way the bar is reset to 0 and hidden afterwards.
         if (!_hasError && e.Error == null)
            MessageHelper.Show("Exported Successfuly", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         else
            MessageHelper.Show("Cannot export the file.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

         progressBarControl.Position = 0;
         progressBarControl.Refresh();
         progressBarControl.Visible = false;
      }

      void backgroundWorkerImport_DoWork(object sender, DoWorkEventArgs e)
      {
         // Runs on the import worker thread with the list prepared on the UI thread.
         Import(_filesImport);
      }

      void backgroundWorkerImport_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         progressBarControl.Position = e.ProgressPercentage;
         progressBarControl.Refresh();
      }

      void backgroundWorkerImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         // Import is re-enabled first. A numbered message is shown unless _hasError is set, and
         // then the bar is reset and hidden.
         barButtonItemImport.Enabled = true;
         if (!_hasError)
            MessageHelper.Show(200, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         else
            MessageHelper.Show("Cannot import the file.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

         progressBarControl.Position = 0;
         progressBarControl.Refresh();
         progressBarControl.Visible = false;
      }
      #endregion

      #region Menu Events
      private void barButtonItemExport_ItemClick(object sender, ItemClickEventArgs e)
      {
         try
         {
            // Export needs a loaded node type. Exceptions anywhere in this handler are swallowed.
            if (_nodeType == null)
               return;

            openFileDialog.Filter = "Xml Files|*.xml";
            openFileDialog.FilterIndex = 1;
            openFileDialog.FileName = "NodeTypeExport.xml";
            openFileDialog.Multiselect = false;
            // With the check off, the dialog accepts a file name that does not exist yet, so a new
            // export file can be named.
            openFileDialog.CheckFileExists = false;


            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
               var exportText = _nodeType.Export();
               barButtonItemExport.Enabled = false;
               progressBarControl.Visible = true;
               // The range of 5 to 100 covers the 50 and 100 positions the worker reports.
               progressBarControl.Properties.Minimum = 5;
               progressBarControl.Properties.Maximum = 100;
               _fileToExportTo = openFileDialog.FileName;
               // The button is disabled before starting because RunWorkerAsync throws
               // InvalidOperationException while the worker is still busy.
               backgroundWorkerExport.RunWorkerAsync(exportText);
            }
         }
         catch (Exception)
         {
         }

      }

      private void barButtonItemImport_ItemClick(object sender, ItemClickEventArgs e)
      {
         openFileDialog.Filter = "Xml Files|*.xml";
         openFileDialog.FilterIndex = 1;
         openFileDialog.FileName = string.Empty;
         openFileDialog.Multiselect = false;
         // Starts each import with an empty list.
         _filesImport = new List<string>();

         if (openFileDialog.ShowDialog() == DialogResult.OK)
         {
            barButtonItemImport.Enabled = false;
            progressBarControl.Visible = true;
            progressBarControl.Properties.Minimum = 5;
            progressBarControl.Properties.Maximum = 100;
            backgroundWorkerImport.RunWorkerAsync();
         }
      }


      private void btnClearNew_ItemClick(object sender, ItemClickEventArgs e)
      {
         Clear();
      }

      private void btnDeleteNew_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (_nodeType == null)
            return;

         // Asks for confirmation with a numbered message. Answering No leaves everything
         // unchanged.
         var result = MessageHelper.Show(24, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
         if (result == DialogResult.No)
            return;

         // Each association is deleted before the node type it references, and then the form is
         // cleared.
         foreach (var association in _nodeType.NodeTypeAssociations)
            association.Delete();

         if (_nodeType != null)
            _nodeType.Delete();
         Clear();
      }

      private void btnEditNode_Click(object sender, EventArgs e)
      {
         EditNode();
      }

      private void btnManage_ItemClick(object sender, ItemClickEventArgs e)
      {
         // The group text is kept before the group maintenance dialog opens, because groups may
         // change there. Afterwards the text is restored only if that id is still in the Group
         // table, and otherwise it is blanked.
         var text = buttonEditGroup.Text.Trim();

         var f = new FormCreateUpdateGroup();
         RoutineHelper.CentreWindowsForm(f, this);
         f.ShowDialog();

         var lst = EntityBase.ReturnSQLResults("select [GroupId] from [Group]");

         if (!string.IsNullOrEmpty(text) && lst.Contains(text))
            buttonEditGroup.Text = text;
         else
            buttonEditGroup.Text = string.Empty;
      }

      private void btnMoveDown_Click(object sender, EventArgs e)
      {
         try
         {
            if (gridView1.SelectedRowsCount == 0)
               return;

            var editNode = gridView1.GetRow(gridView1.FocusedRowHandle) as Node;

            GetSelectedNodeAssociation(editNode);

            // Sequence equal to the association count marks the last row. For example, with 3
            // associations a row at sequence 3 is left where it is.
            if ((_nodeTypeAssociation.Sequence == _nodeType.NodeTypeAssociations.Count))
               return;

            _nodeType.NodeTypeAssociationMoveDown(_nodeTypeAssociation.Sequence);
            // Rebinding to a freshly read GetNodeNames list shows the new order.
            nodeBindingSource.DataSource = _nodeType.GetNodeNames();
            gridView1.RefreshData();
            gridView1.ClearSelection();
         }
         catch
         {
            gridView1.ClearSelection();
         }

      }

      private void btnMoveUp_Click(object sender, EventArgs e)
      {
         if (gridView1.SelectedRowsCount == 0)
            return;

         var node = gridView1.GetRow(gridView1.FocusedRowHandle) as NodeToNodeTypeAssociationName;

         // Sequence 1 marks the top row, so nothing moves. The association's Sequence is the one
         // the moves change.
         _nodeTypeAssociation = node.NodeToNodeTypeAssociation;
         if (_nodeTypeAssociation.Sequence == 1)
            return;

         _nodeType.NodeTypeAssociationMoveUp(_nodeTypeAssociation.Sequence);
         nodeBindingSource.DataSource = _nodeType.GetNodeNames();
         gridView1.RefreshData();
         gridView1.ClearSelection();
         // Focus follows the moved row by finding the same name object in the rebuilt list.
         gridView1.FocusedRowHandle = gridView1.GetRowHandle(nodeBindingSource.IndexOf(node));
      }

      private void btnNewNode_Click(object sender, EventArgs e)
      {
         if (_nodeType == null)
         {
            MessageHelper.Show(271, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
         }

         // A node type not yet stored must pass Required() before its first node is added. The
         // flag is then cleared, so the check runs once.
         if (_newNodeType)
         {
            if (!_nodeType.Required())
            {
               MessageHelper.Show(379, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               return;
            }
            _newNodeType = false;
         }

         // The dialog receives the node type. Its node names are read again after the dialog
         // closes.
         var formCreate = new FormCreateUpdateNode(_nodeType);


         RoutineHelper.CentreWindowsForm(formCreate, this);
         formCreate.ShowDialog();


         nodeBindingSource.DataSource = _nodeType.GetNodeNames();

         gridView1.RefreshData();
         gridView1.ClearSelection();

         // Once the type has any association the database option is locked. Remove unlocks it when
         // the count drops back to zero.
         if (_nodeType.NodeTypeAssociations.Count > 0)   
            radioGroup1.Properties.ReadOnly = true;
         
      }

      private void btnRemoveNode_Click(object sender, EventArgs e)
      {
         if (gridView1.SelectedRowsCount == 0)
            return;

         var result = MessageHelper.Show("Are you sure you want to delete this node?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
         if (result == DialogResult.No)
            return;

         var nodeAssociationNames = gridView1.GetRow(gridView1.FocusedRowHandle) as NodeToNodeTypeAssociationName;

         if (nodeAssociationNames == null)
            return;



         // The focused row is a name. Its association, node and node type are reached through it
         // so the removal can cascade upward.
         var nodeAssociation = nodeAssociationNames.NodeToNodeTypeAssociation;
         var node = nodeAssociationNames.NodeToNodeTypeAssociation.Node;
         var nodeType = nodeAssociationNames.NodeToNodeTypeAssociation.NodeType;

         // The name is dropped from its association. An association left with no names is detached
         // from both its node type and its node and queued for deletion. A node left with no
         // associations is queued for deletion at Save. For example, if a node's only association
         // holds two names, removing one queues nothing, and removing the second queues both the
         // association and the node.
         nodeAssociation.NodeToNodeTypeAssociationNames.Remove(nodeAssociationNames);
         _deletedAssociationNames.Add(nodeAssociationNames);

         if (nodeAssociation.NodeToNodeTypeAssociationNames.Count == 0)
         {
            nodeType.NodeTypeAssociations.Remove(nodeAssociation);
            node.NodeTypeAssociations.Remove(nodeAssociation);

            _deletedAssociations.Add(nodeAssociation);
         }

         if (node.NodeTypeAssociations.Count == 0)
            _deletedNodes.Add(node);
         nodeBindingSource.DataSource = _nodeType.GetNodeNames();
         gridView1.RefreshData();
         gridView1.ClearSelection();

         if (_nodeType.NodeTypeAssociations.Count == 0)
         {
            radioGroup1.Properties.ReadOnly = false;
         }

         // Focuses the removed name's position in the rebuilt list, if it is still found there.
         gridView1.FocusedRowHandle = gridView1.GetRowHandle(nodeBindingSource.IndexOf(nodeAssociationNames));
      }

      private void btnSaveNew_ItemClick(object sender, ItemClickEventArgs e)
      {

         if (_nodeType == null)
            return;

         // Save stops with a warning when Required() fails, and nothing is written.
         if(!_nodeType.Required())
         {
            MessageHelper.Show(380, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }

         try
         {
            // Order of writes: queued associations are deleted, then the node type is saved, then
            // each associated node, then the associations that reference them, and finally
            // orphaned nodes are checked.
            foreach (var nodeAssociation in _deletedAssociations)
               nodeAssociation.Delete();

            _nodeType.Save();

            foreach (var association in _nodeType.NodeTypeAssociations)           
               association.Node.Save();

            foreach (var assoc in _nodeType.NodeTypeAssociations)
               assoc.Save();

            foreach (var node in _deletedNodes)
            {
               // A queued node still referenced by any stored association, for example from
               // another node type, is kept.
               var assoections = EntityBase.GetByQuery<NodeToNodeTypeAssociation>(
                  "from NodeToNodeTypeAssociation where NodeId = ?", new List<object> { node.Id });
               if (assoections.Count == 0)
                  node.Delete();
            }
         }
         catch (Exception ex)
         {
            // The exception message is shown. The finally block still clears the form and calls
            // GPQueryHelper.ClearGroup, so unsaved edits are dropped on success and on failure.
            MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         finally
         {
            Clear();
            GPQueryHelper.ClearGroup();
         }

      }


      #endregion

      #region Control Events

      private void buttonEditGroup_ButtonClick(object sender, ButtonPressedEventArgs e)
      {
         GroupLookup();
      }

      private void buttonEditGroup_EditValueChanged(object sender, EventArgs e)
      {
         // The group editor is read-only, so its text changes only through the lookup or through
         // GetNodeType. Blank text is ignored.
         if (string.IsNullOrEmpty(buttonEditGroup.Text))
            return;

         if (_nodeType != null)
         {
            // The Group entity is fetched only when the text differs from the current group id.
            // Setting the same id again is therefore a no-op.
            if (_nodeType.Group == null || _nodeType.Group.Id != buttonEditGroup.Text)
            {
               _group = EntityBase.Get<Group>(buttonEditGroup.Text);

               if (_nodeType != null)
                  _nodeType.Group = _group;
            }
         }

      }

      private void gridView1_RowClick(object sender, RowClickEventArgs e)
      {
         // A double-click on a row opens the edit dialog, the same as the Edit Node button.
         if (e.Clicks > 1)
            EditNode();
      }

      private void radioGroup1_EditValueChanged(object sender, EventArgs e)
      {
         if (_nodeType == null)
            return;

         // The radio items carry the string values "Company" and "Dynamics". Any value other than
         // "Company" maps to Dynamics.
         if (radioGroup1.EditValue.ToString() == "Company")
            _nodeType.DatabaseOption = NodeType.DatabaseOptions.Company;
         else
            _nodeType.DatabaseOption = NodeType.DatabaseOptions.Dynamics;
      }

      private void technicalNameTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
      {
         // Column 0 of the chosen lookup row, the NodeTypeId, goes into the hidden relay box.
         var returnToTextBoxOptions = new List<ReturnToTextBoxOption>
                                         {new ReturnToTextBoxOption(txtTempControlNumber, 0)};

         var columnOptions = new List<ColumnOption>
                                { new ColumnOption("NodeType", "Node Type", true),
                                  new ColumnOption("Description", "Description", true )};

         var lookupOptions = new DataTableLookupOption(EntityBase.ReturnSQLResults("Select NodeTypeId, DisplayName from NodeType"),
            "Node Type Lookup", "Node Types", returnToTextBoxOptions, columnOptions);
         _frmLookup = new FormLookup(lookupOptions);
         RoutineHelper.CentreWindowsForm(_frmLookup, this);
         _frmLookup.ShowDialog();
         _frmLookup.Dispose();
         // Returns this form to the front after the modal lookup closes.
         BringToFront();

      }

      private void technicalNameTextBox_KeyDown(object sender, KeyEventArgs e)
      {
         // Only the Enter key runs LoadNode.
         if (e.KeyCode != Keys.Enter)
            return;
         LoadNode();
      }

      private void technicalNameTextBox_Leave(object sender, EventArgs e)
      {
         if (_nodeType != null && _nodeType.Id == technicalNameTextBox.Text)
            return;
         LoadNode();
      }

      private void txtTempControlNumber_TextChanged(object sender, EventArgs e)
      {
         // Copies the looked-up id into the visible editor and loads it. Setting radioGroup1 then
         // raises its change handler, which writes the same option back to the node type.
         technicalNameTextBox.Text = txtTempControlNumber.Text;
         GetNodeType();

         if (_nodeType.DatabaseOption == NodeType.DatabaseOptions.Dynamics)
            radioGroup1.EditValue = "Dynamics";
         else
            radioGroup1.EditValue = "Company";
      }

      #endregion

      #region Buttons

      void btnCopyNode_Click(object sender, EventArgs e)
      {
         if (gridView1.SelectedRowsCount == 0)
            return;

         // The dialog receives the focused name row. The list is read again afterwards, and the
         // option is locked if any association exists.
         var formCopy = new FormCopyNode(gridView1.GetRow(gridView1.FocusedRowHandle) as NodeToNodeTypeAssociationName);


         RoutineHelper.CentreWindowsForm(formCopy, this);
         formCopy.ShowDialog();

         nodeBindingSource.DataSource = _nodeType.GetNodeNames();


         gridView1.RefreshData();
         gridView1.ClearSelection();

         if (_nodeType.NodeTypeAssociations.Count > 0)
            radioGroup1.Properties.ReadOnly = true;
      }
      #endregion

      #endregion

      #region Methods
      public bool CheckUser()
      {

         // Runs on Load. When the permission is missing it warns, closes the form and returns
         // false.
         if (!Setup.User.AccessSystem(SystemPermission.SecurityPermission.EditNodeMaintenace))
         {
            MessageHelper.Show("You do not have access to this window.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Close();
            return false;
         }

         return true;
      }

      private void Clear()
      {

         // Resets the editors and both pending deletion lists, and unlocks the technical name so
         // another id can be entered.
         txtTempControlNumber.Text = string.Empty;
         displayNameTextBox.Text = string.Empty;
         technicalNameTextBox.Text = string.Empty;
         technicalNameTextBox.Properties.ReadOnly = false;
         _deletedAssociations.Clear();
         _deletedNodes.Clear();
         if (_nodeType != null)
         {
            // The bound NodeType's fields are blanked before the reference is dropped, so its
            // bound editors show empty values.
            _nodeType.DisplayName = string.Empty;
            _nodeType.Group = null;
            _nodeType.Id = string.Empty;
            nodeBindingSource.DataSource = null;
            _nodeType = null;
         }

         buttonEditGroup.Text = string.Empty;
         // The database option stays locked until a new node type is loaded.
         radioGroup1.Properties.ReadOnly = true;
      }

      private void FillGroup()
      {
      }

      private NodeToNodeTypeAssociation GetAssociation(Node node)
      {
         // Returns the node's first association whose node type id matches the loaded type, or
         // null when none matches.
         foreach (var association in node.NodeTypeAssociations)
         {
            if (association.NodeType.Id == _nodeType.Id)
               return association;
         }
         return null;
      }

      private void GetNodeType()
      {
         try
         {
            // Looks the type up by the typed id. When it is not found, a NodeType with that id is
            // created, given the current group and marked new.
            _nodeType = NodeType.GetById(technicalNameTextBox.Text);
            if (_nodeType == null)
            {
               _nodeType = new NodeType {Id = technicalNameTextBox.Text};

               if (_group != null)
                  _nodeType.Group = _group;

               _newNodeType = true;
               // In both branches the technical name becomes read-only, so the id cannot change
               // while the type is being edited. Only Clear unlocks it.
               technicalNameTextBox.Properties.ReadOnly = true;
               nodeTypeBindingSource.DataSource = _nodeType;
            }
            else
            {
               nodeTypeBindingSource.DataSource = _nodeType;
               _group = _nodeType.Group;
               // Writing the group id raises buttonEditGroup_EditValueChanged. That handler finds
               // the same id and leaves the group unchanged.
               buttonEditGroup.Text = _group.Id;

               nodeBindingSource.DataSource = _nodeType.GetNodeNames();
               gridControl1.DataSource = nodeBindingSource;
               technicalNameTextBox.Properties.ReadOnly = true;


            }
         }
         catch
         {
            // Ignore the error
         }
      }

      private void GetSelectedNodeAssociation(Node editNode)
      {
         if (gridView1.SelectedRowsCount == 0)
            return;

         // Takes the association of the focused name row. The name stays in its association, and
         // nothing is queued for deletion.
         var nodeAssociationNames = gridView1.GetRow(gridView1.FocusedRowHandle) as NodeToNodeTypeAssociationName;

         _nodeTypeAssociation = nodeAssociationNames.NodeToNodeTypeAssociation;
      }

      private void EditNode()
      {
         if (_nodeType == null)
            return;

         if (gridView1.SelectedRowsCount == 0)
            return;

         // The focused row is a name whose association leads to its node.
         var editNodeNameAssoc = gridView1.GetRow(gridView1.FocusedRowHandle) as NodeToNodeTypeAssociationName;
         var editNode = editNodeNameAssoc.NodeToNodeTypeAssociation.Node;

         GetSelectedNodeAssociation(editNode);


         // The dialog is given the selected name row. Afterwards the grid is refreshed without
         // being rebound.
         var formCreate = new FormCreateUpdateNode(editNodeNameAssoc);


         RoutineHelper.CentreWindowsForm(formCreate, this);
         formCreate.ShowDialog();

         gridView1.RefreshData();
         gridView1.ClearSelection();

      }

      private void InitializeUi()
      {
         // Builds the grid columns, and keeps the database option locked until a new node type is
         // loaded.
         SetColumns();
         FillGroup();
         radioGroup1.Properties.ReadOnly = true;         
      }

      private void Import(List<string> filesToImport)
      {
      }

      private void SetColumns()
      {
         // Clearing first means a repeat call does not duplicate columns. Both columns bind to the
         // NodeTechnicalName and DisplayName properties of the name rows and are read-only.
         gridView1.Columns.Clear();

         var nameColumn = new GridColumn
                             {
                                FieldName = "NodeTechnicalName",
                                Name = "Id",
                                Caption = "Technical Name",
                                VisibleIndex = 0
                             };
         nameColumn.OptionsColumn.AllowEdit = false;
         gridView1.Columns.Add(nameColumn);

         var displayColumn = new GridColumn
                                {
                                   FieldName = "DisplayName",
                                   Name = "DisplayName",
                                   Caption = "Display Name",
                                   VisibleIndex = 1
                                };
         displayColumn.OptionsColumn.AllowEdit = false;
         gridView1.Columns.Add(displayColumn);

      }

      private void GroupLookup()
      {
         // Column 0 of the chosen row, the GroupId, goes into buttonEditGroup, whose change
         // handler assigns the group.
         var returnToTextBoxOptions = new List<ReturnToTextBoxOption>
                                         {new ReturnToTextBoxOption(buttonEditGroup, 0)};

         var columnOptions = new List<ColumnOption>
                                {new ColumnOption("Group", "Group", true) };

         _groups = GPQueryHelper.GetGroups();

         var lookupOptions = new DataTableLookupOption(EntityBase.ReturnSQLResults("Select GroupId from [Group] Order By GroupId"),
             "Group Lookup", "Groups", returnToTextBoxOptions, columnOptions);

         // The dialog is disposed when it closes, while _formLookup still refers to it.
         using (var formLookup = _formLookup = new FormLookup(lookupOptions))
         {
            RoutineHelper.CentreWindowsForm(_formLookup, this);
            _formLookup.ShowDialog();
         }


      }

      private void LoadNode()
      {

         // Empty text is ignored, so leaving a blank editor loads nothing.
         if (technicalNameTextBox.Text == string.Empty)
            return;
         GetNodeType();

         if (_nodeType.DatabaseOption == NodeType.DatabaseOptions.Dynamics)
            radioGroup1.EditValue = "Dynamics";
         else
            radioGroup1.EditValue = "Company";

         // The option is unlocked only when DisplayingExistingRecord is false.
         if(!_nodeType.DisplayingExistingRecord)
            radioGroup1.Properties.ReadOnly = false;         
      }

      #endregion

      #region Designer

      /// <summary>
      /// Disposes the designer container, which owns the components added to it, and then the base
      /// form.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
            components.Dispose();

         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the layout and wires the events. displayNameTextBox.Text is data-bound to
      /// DisplayName through nodeTypeBindingSource, so typing writes into the bound NodeType.
      /// txtTempControlNumber is hidden and only relays the lookup result. buttonEditGroup is
      /// read-only, so a group is chosen only through its lookup button. Both background workers
      /// report progress.
      /// </summary>
      private void InitializeComponent()
      {
         lanleRa.PelroTec.Common.ScLabel technicalNameLabel;
         lanleRa.PelroTec.Common.ScLabel displayNameLabel;
         ScLabel label1;
         lanleRa.PelroTec.Common.ScLabel requiredFieldLabel1;
         var resources = new ComponentResourceManager(typeof(FormNodeMaintenance));
         nodeTypeBindingSource = new BindingSource();
         displayNameTextBox = new TextEdit();
         nodeBindingSource = new BindingSource();
         btnNewNode = new SimpleButton();
         btnEditNode = new SimpleButton();
         btnRemoveNode = new SimpleButton();
         btnMoveUp = new SimpleButton();
         btnMoveDown = new SimpleButton();
         txtTempControlNumber = new TextEdit();
         groupBindingSource = new BindingSource();
         barManager1 = new BarManager();
         bar1 = new Bar();
         btnSaveNew = new BarButtonItem();
         btnClearNew = new BarButtonItem();
         btnDeleteNew = new BarButtonItem();
         btnManage = new BarButtonItem();
         barButtonItemExport = new BarButtonItem();
         barButtonItemImport = new BarButtonItem();
         barDockControlTop = new BarDockControl();
         barDockControlBottom = new BarDockControl();
         barDockControlLeft = new BarDockControl();
         barDockControlRight = new BarDockControl();
         imageCollection1 = new DevExpress.Utils.ImageCollection();
         radioGroup1 = new RadioGroup();
         gridControl1 = new GridControl();
         gridView1 = new GridView();
         openFileDialog = new OpenFileDialog();
         tableLayoutPanel1 = new TableLayoutPanel();
         technicalNameTextBox = new ButtonEdit();
         progressBarControl = new ProgressBarControl();
         buttonEditGroup = new ButtonEdit();
         btnCopyNode = new SimpleButton();
         backgroundWorkerImport = new BackgroundWorker();
         backgroundWorkerExport = new BackgroundWorker();
         technicalNameLabel = new lanleRa.PelroTec.Common.ScLabel();
         displayNameLabel = new lanleRa.PelroTec.Common.ScLabel();
         label1 = new ScLabel();
         requiredFieldLabel1 = new lanleRa.PelroTec.Common.ScLabel();
         ((ISupportInitialize)nodeTypeBindingSource).BeginInit();
         ((ISupportInitialize)displayNameTextBox.Properties).BeginInit();
         ((ISupportInitialize)nodeBindingSource).BeginInit();
         ((ISupportInitialize)txtTempControlNumber.Properties).BeginInit();
         ((ISupportInitialize)groupBindingSource).BeginInit();
         ((ISupportInitialize)barManager1).BeginInit();
         ((ISupportInitialize)imageCollection1).BeginInit();
         ((ISupportInitialize)radioGroup1.Properties).BeginInit();
         ((ISupportInitialize)gridControl1).BeginInit();
         ((ISupportInitialize)gridView1).BeginInit();
         tableLayoutPanel1.SuspendLayout();
         ((ISupportInitialize)technicalNameTextBox.Properties).BeginInit();
         ((ISupportInitialize)progressBarControl.Properties).BeginInit();
         ((ISupportInitialize)buttonEditGroup.Properties).BeginInit();
         SuspendLayout();
         // 
         // technicalNameLabel
         // 
         technicalNameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
         technicalNameLabel.Location = new Point(6, 0);
         technicalNameLabel.Name = "technicalNameLabel";
         technicalNameLabel.Size = new Size(110, 23);
         technicalNameLabel.TabIndex = 0;
         technicalNameLabel.Text = "Technical Name";
         technicalNameLabel.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // displayNameLabel
         // 
         displayNameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
         displayNameLabel.Location = new Point(6, 56);
         displayNameLabel.Name = "displayNameLabel";
         displayNameLabel.Size = new Size(110, 26);
         displayNameLabel.TabIndex = 4;
         displayNameLabel.Text = "Display Name";
         displayNameLabel.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // label1
         // 
         label1.AutoSizeMode = LabelAutoSizeMode.None;
         label1.Location = new Point(6, 29);
         label1.Name = "label1";
         label1.Size = new Size(110, 24);
         label1.TabIndex = 2;
         label1.Text = " Database Option";
         // 
         // requiredFieldLabel1
         // 
         requiredFieldLabel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
         requiredFieldLabel1.Location = new Point(6, 82);
         requiredFieldLabel1.Name = "requiredFieldLabel1";
         requiredFieldLabel1.Size = new Size(110, 23);
         requiredFieldLabel1.TabIndex = 6;
         requiredFieldLabel1.Text = "Group";
         requiredFieldLabel1.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // nodeTypeBindingSource
         // 
         nodeTypeBindingSource.DataSource = typeof(NodeType);
         // 
         // displayNameTextBox
         // 
         tableLayoutPanel1.SetColumnSpan(displayNameTextBox, 3);
         displayNameTextBox.DataBindings.Add(new Binding("Text", nodeTypeBindingSource, "DisplayName", true));
         displayNameTextBox.Dock = DockStyle.Fill;
         displayNameTextBox.Location = new Point(122, 59);
         displayNameTextBox.Name = "displayNameTextBox";
         displayNameTextBox.Properties.Appearance.BackColor = SystemColors.Window;
         displayNameTextBox.Properties.Appearance.Options.UseBackColor = true;
         displayNameTextBox.Size = new Size(509, 20);
         displayNameTextBox.TabIndex = 5;
         // 
         // nodeBindingSource
         // 
         nodeBindingSource.DataSource = typeof(NodeToNodeTypeAssociationName);
         // 
         // btnNewNode
         // 
         btnNewNode.Location = new Point(6, 111);
         btnNewNode.Name = "btnNewNode";
         btnNewNode.Size = new Size(75, 23);
         btnNewNode.TabIndex = 9;
         btnNewNode.Text = "New Node";
         btnNewNode.Click += new EventHandler(btnNewNode_Click);
         // 
         // btnEditNode
         // 
         btnEditNode.Location = new Point(6, 140);
         btnEditNode.Name = "btnEditNode";
         btnEditNode.Size = new Size(75, 23);
         btnEditNode.TabIndex = 10;
         btnEditNode.Text = "Edit Node";
         btnEditNode.Click += new EventHandler(btnEditNode_Click);
         // 
         // btnRemoveNode
         // 
         btnRemoveNode.Location = new Point(6, 198);
         btnRemoveNode.Name = "btnRemoveNode";
         btnRemoveNode.Size = new Size(75, 23);
         btnRemoveNode.TabIndex = 11;
         btnRemoveNode.Text = "Remove";
         btnRemoveNode.Click += new EventHandler(btnRemoveNode_Click);
         // 
         // btnMoveUp
         // 
         btnMoveUp.Location = new Point(6, 279);
         btnMoveUp.Name = "btnMoveUp";
         btnMoveUp.Size = new Size(75, 23);
         btnMoveUp.TabIndex = 12;
         btnMoveUp.Text = "Move Up";
         btnMoveUp.Click += new EventHandler(btnMoveUp_Click);
         // 
         // btnMoveDown
         // 
         btnMoveDown.Location = new Point(6, 308);
         btnMoveDown.Name = "btnMoveDown";
         btnMoveDown.Size = new Size(75, 23);
         btnMoveDown.TabIndex = 13;
         btnMoveDown.Text = "Move Down";
         btnMoveDown.Click += new EventHandler(btnMoveDown_Click);
         // 
         // txtTempControlNumber
         // 
         txtTempControlNumber.Location = new Point(251, 221);
         txtTempControlNumber.Name = "txtTempControlNumber";
         txtTempControlNumber.Properties.Appearance.BackColor = SystemColors.Window;
         txtTempControlNumber.Properties.Appearance.Options.UseBackColor = true;
         txtTempControlNumber.Size = new Size(100, 20);
         txtTempControlNumber.TabIndex = 1;
         txtTempControlNumber.Visible = false;
         txtTempControlNumber.TextChanged += new EventHandler(txtTempControlNumber_TextChanged);
         // 
         // groupBindingSource
         // 
         groupBindingSource.DataSource = typeof(Group);
         // 
         // barManager1
         // 
         barManager1.AllowCustomization = false;
         barManager1.AllowMoveBarOnToolbar = false;
         barManager1.AllowQuickCustomization = false;
         barManager1.AllowShowToolbarsPopup = false;
         barManager1.Bars.AddRange(new[] { bar1 });
         barManager1.DockControls.Add(barDockControlTop);
         barManager1.DockControls.Add(barDockControlBottom);
         barManager1.DockControls.Add(barDockControlLeft);
         barManager1.DockControls.Add(barDockControlRight);
         barManager1.Form = this;
         barManager1.Images = imageCollection1;
         barManager1.Items.AddRange(new BarItem[] { btnSaveNew, btnClearNew, btnDeleteNew, btnManage, barButtonItemImport, barButtonItemExport });
         barManager1.MaxItemId = 9;
         // 
         // bar1
         // 
         bar1.BarName = "Tools";
         bar1.DockCol = 0;
         bar1.DockRow = 0;
         bar1.DockStyle = BarDockStyle.Top;
         bar1.LinksPersistInfo.AddRange(new[]
                                           {
                                              new LinkPersistInfo(btnSaveNew, true),
                                              new LinkPersistInfo(btnClearNew, true),
                                              new LinkPersistInfo(btnDeleteNew, true),
                                              new LinkPersistInfo(btnManage, true),
                                              new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonItemExport, "", true, true, true, 0, (Image)null, BarItemPaintStyle.CaptionGlyph),
                                              new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonItemImport, "", true, true, true, 0, (Image)null, BarItemPaintStyle.CaptionGlyph)
                                           });
         bar1.OptionsBar.AllowQuickCustomization = false;
         bar1.OptionsBar.DrawDragBorder = false;
         bar1.OptionsBar.RotateWhenVertical = false;
         bar1.OptionsBar.UseWholeRow = true;
         bar1.Text = "Tools";
         // 
         // btnSaveNew
         // 
         btnSaveNew.Caption = "Save";
         btnSaveNew.Id = 1;
         btnSaveNew.ImageIndex = 0;
         btnSaveNew.Name = "btnSaveNew";
         btnSaveNew.PaintStyle = BarItemPaintStyle.CaptionGlyph;
         btnSaveNew.ItemClick += new ItemClickEventHandler(btnSaveNew_ItemClick);
         // 
         // btnClearNew
         // 
         btnClearNew.Caption = "Clear";
         btnClearNew.Id = 2;
         btnClearNew.ImageIndex = 1;
         btnClearNew.Name = "btnClearNew";
         btnClearNew.PaintStyle = BarItemPaintStyle.CaptionGlyph;
         btnClearNew.ItemClick += new ItemClickEventHandler(btnClearNew_ItemClick);
         // 
         // btnDeleteNew
         // 
         btnDeleteNew.Caption = "Delete";
         btnDeleteNew.Id = 3;
         btnDeleteNew.ImageIndex = 2;
         btnDeleteNew.Name = "btnDeleteNew";
         btnDeleteNew.PaintStyle = BarItemPaintStyle.CaptionGlyph;
         btnDeleteNew.ItemClick += new ItemClickEventHandler(btnDeleteNew_ItemClick);
         // 
         // btnManage
         // 
         btnManage.Caption = "Manage Groups";
         btnManage.Id = 4;
         btnManage.ImageIndex = 3;
         btnManage.Name = "btnManage";
         btnManage.PaintStyle = BarItemPaintStyle.CaptionGlyph;
         btnManage.ItemClick += new ItemClickEventHandler(btnManage_ItemClick);
         // 
         // barButtonItemExport
         // 
         barButtonItemExport.Caption = "Export";
         barButtonItemExport.Id = 8;
         barButtonItemExport.ImageIndex = 6;
         barButtonItemExport.Name = "barButtonItemExport";
         barButtonItemExport.ItemClick += new ItemClickEventHandler(barButtonItemExport_ItemClick);
         // 
         // barButtonItemImport
         // 
         barButtonItemImport.Caption = "Import";
         barButtonItemImport.Id = 7;
         barButtonItemImport.ImageIndex = 7;
         barButtonItemImport.Name = "barButtonItemImport";
         barButtonItemImport.ItemClick += new ItemClickEventHandler(barButtonItemImport_ItemClick);
         // 
         // barDockControlTop
         // 
         barDockControlTop.CausesValidation = false;
         barDockControlTop.Dock = DockStyle.Top;
         barDockControlTop.Location = new Point(0, 0);
         barDockControlTop.Size = new Size(639, 31);
         // 
         // barDockControlBottom
         // 
         barDockControlBottom.CausesValidation = false;
         barDockControlBottom.Dock = DockStyle.Bottom;
         barDockControlBottom.Location = new Point(0, 392);
         barDockControlBottom.Size = new Size(639, 0);
         // 
         // barDockControlLeft
         // 
         barDockControlLeft.CausesValidation = false;
         barDockControlLeft.Dock = DockStyle.Left;
         barDockControlLeft.Location = new Point(0, 31);
         barDockControlLeft.Size = new Size(0, 361);
         // 
         // barDockControlRight
         // 
         barDockControlRight.CausesValidation = false;
         barDockControlRight.Dock = DockStyle.Right;
         barDockControlRight.Location = new Point(639, 31);
         barDockControlRight.Size = new Size(0, 361);
         // 
         // imageCollection1
         // 
         imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
         imageCollection1.Images.SetKeyName(0, "16_save.gif");
         imageCollection1.Images.SetKeyName(1, "clear1.gif");
         imageCollection1.Images.SetKeyName(2, "16_l_remove.gif");
         imageCollection1.Images.SetKeyName(3, "ico_18_administration.gif");
         imageCollection1.Images.SetKeyName(4, "New Add16.png");
         imageCollection1.Images.SetKeyName(5, "16_succeeded.png");
         imageCollection1.Images.SetKeyName(6, "uploadimportNode.gif");
         imageCollection1.Images.SetKeyName(7, "UploadNode.png");
         // 
         // radioGroup1
         // 
         radioGroup1.Dock = DockStyle.Fill;
         radioGroup1.Location = new Point(122, 29);
         radioGroup1.MenuManager = barManager1;
         radioGroup1.Name = "radioGroup1";
         radioGroup1.Properties.Columns = 2;
         radioGroup1.Properties.Items.AddRange(new[]
                                                  {
                                                     new RadioGroupItem("Company", "Company"),
                                                     new RadioGroupItem("Dynamics", "Dynamics")
                                                  });
         radioGroup1.Size = new Size(249, 24);
         radioGroup1.TabIndex = 3;
         radioGroup1.EditValueChanged += new EventHandler(radioGroup1_EditValueChanged);
         // 
         // gridControl1
         // 
         tableLayoutPanel1.SetColumnSpan(gridControl1, 3);
         gridControl1.Dock = DockStyle.Fill;
         gridControl1.Location = new Point(122, 111);
         gridControl1.MainView = gridView1;
         gridControl1.MenuManager = barManager1;
         gridControl1.Name = "gridControl1";
         tableLayoutPanel1.SetRowSpan(gridControl1, 7);
         gridControl1.Size = new Size(509, 220);
         gridControl1.TabIndex = 8;
         gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
         // 
         // gridView1
         // 
         gridView1.GridControl = gridControl1;
         gridView1.Name = "gridView1";
         gridView1.OptionsCustomization.AllowColumnMoving = false;
         gridView1.OptionsCustomization.AllowFilter = false;
         gridView1.OptionsCustomization.AllowGroup = false;
         gridView1.OptionsCustomization.AllowQuickHideColumns = false;
         gridView1.OptionsSelection.MultiSelect = true;
         gridView1.OptionsView.ShowGroupPanel = false;
         gridView1.RowClick += new RowClickEventHandler(gridView1_RowClick);
         // 
         // openFileDialog
         // 
         openFileDialog.FileName = "openFileDialog1";
         // 
         // tableLayoutPanel1
         // 
         tableLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         tableLayoutPanel1.ColumnCount = 6;
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 47.05882F));
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 52.94118F));
         tableLayoutPanel1.Controls.Add(technicalNameLabel, 1, 0);
         tableLayoutPanel1.Controls.Add(requiredFieldLabel1, 1, 3);
         tableLayoutPanel1.Controls.Add(label1, 1, 1);
         tableLayoutPanel1.Controls.Add(btnEditNode, 1, 5);
         tableLayoutPanel1.Controls.Add(radioGroup1, 2, 1);
         tableLayoutPanel1.Controls.Add(displayNameLabel, 1, 2);
         tableLayoutPanel1.Controls.Add(displayNameTextBox, 2, 2);
         tableLayoutPanel1.Controls.Add(gridControl1, 2, 4);
         tableLayoutPanel1.Controls.Add(btnMoveUp, 1, 9);
         tableLayoutPanel1.Controls.Add(btnNewNode, 1, 4);
         tableLayoutPanel1.Controls.Add(technicalNameTextBox, 2, 0);
         tableLayoutPanel1.Controls.Add(btnMoveDown, 1, 10);
         tableLayoutPanel1.Controls.Add(progressBarControl, 1, 11);
         tableLayoutPanel1.Controls.Add(buttonEditGroup, 2, 3);
         tableLayoutPanel1.Controls.Add(btnRemoveNode, 1, 8);
         tableLayoutPanel1.Controls.Add(btnCopyNode, 1, 7);
         tableLayoutPanel1.Location = new Point(0, 31);
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         tableLayoutPanel1.RowCount = 13;
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 81F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.Size = new Size(639, 361);
         tableLayoutPanel1.TabIndex = 0;
         // 
         // technicalNameTextBox
         // 
         tableLayoutPanel1.SetColumnSpan(technicalNameTextBox, 3);
         technicalNameTextBox.Location = new Point(122, 3);
         technicalNameTextBox.MenuManager = barManager1;
         technicalNameTextBox.Name = "technicalNameTextBox";
         technicalNameTextBox.Properties.Buttons.AddRange(new[] { new EditorButton() });
         technicalNameTextBox.Size = new Size(509, 20);
         technicalNameTextBox.TabIndex = 1;
         technicalNameTextBox.ButtonClick += new ButtonPressedEventHandler(technicalNameTextBox_ButtonClick);
         technicalNameTextBox.KeyDown += new KeyEventHandler(technicalNameTextBox_KeyDown);
         technicalNameTextBox.Leave += new EventHandler(technicalNameTextBox_Leave);
         // 
         // progressBarControl
         // 
         tableLayoutPanel1.SetColumnSpan(progressBarControl, 4);
         progressBarControl.Dock = DockStyle.Fill;
         progressBarControl.Location = new Point(6, 337);
         progressBarControl.MenuManager = barManager1;
         progressBarControl.Name = "progressBarControl";
         progressBarControl.Size = new Size(625, 16);
         progressBarControl.TabIndex = 14;
         // 
         // buttonEditGroup
         // 
         tableLayoutPanel1.SetColumnSpan(buttonEditGroup, 3);
         buttonEditGroup.Location = new Point(122, 85);
         buttonEditGroup.Name = "buttonEditGroup";
         buttonEditGroup.Properties.Buttons.AddRange(new[] { new EditorButton() });
         buttonEditGroup.Properties.ReadOnly = true;
         buttonEditGroup.Size = new Size(509, 20);
         buttonEditGroup.TabIndex = 15;
         buttonEditGroup.ButtonClick += new ButtonPressedEventHandler(buttonEditGroup_ButtonClick);
         buttonEditGroup.EditValueChanged += new EventHandler(buttonEditGroup_EditValueChanged);
         // 
         // btnCopyNode
         // 
         btnCopyNode.Location = new Point(6, 169);
         btnCopyNode.Name = "btnCopyNode";
         btnCopyNode.Size = new Size(75, 23);
         btnCopyNode.TabIndex = 16;
         btnCopyNode.Text = "Copy Node";
         btnCopyNode.Click += new EventHandler(btnCopyNode_Click);
         // 
         // backgroundWorkerImport
         // 
         backgroundWorkerImport.WorkerReportsProgress = true;
         backgroundWorkerImport.DoWork += new DoWorkEventHandler(backgroundWorkerImport_DoWork);
         backgroundWorkerImport.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerImport_ProgressChanged);
         backgroundWorkerImport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerImport_RunWorkerCompleted);
         // 
         // backgroundWorkerExport
         // 
         backgroundWorkerExport.WorkerReportsProgress = true;
         backgroundWorkerExport.DoWork += new DoWorkEventHandler(backgroundWorkerExport_DoWork);
         backgroundWorkerExport.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerExport_ProgressChanged);
         backgroundWorkerExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerExport_RunWorkerCompleted);
         // 
         // FormNodeMaintenance
         // 
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         ClientSize = new Size(639, 392);
         Controls.Add(tableLayoutPanel1);
         Controls.Add(txtTempControlNumber);
         Controls.Add(barDockControlLeft);
         Controls.Add(barDockControlRight);
         Controls.Add(barDockControlBottom);
         Controls.Add(barDockControlTop);
         FormBorderStyle = FormBorderStyle.FixedSingle;
         HelpContextKey = 500021;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "FormNodeMaintenance";
         Text = "Microsoft Dynamics GP Node Maintenance";
         Load += new EventHandler(NodeMaintenance_Load);
         ((ISupportInitialize)nodeTypeBindingSource).EndInit();
         ((ISupportInitialize)displayNameTextBox.Properties).EndInit();
         ((ISupportInitialize)nodeBindingSource).EndInit();
         ((ISupportInitialize)txtTempControlNumber.Properties).EndInit();
         ((ISupportInitialize)groupBindingSource).EndInit();
         ((ISupportInitialize)barManager1).EndInit();
         ((ISupportInitialize)imageCollection1).EndInit();
         ((ISupportInitialize)radioGroup1.Properties).EndInit();
         ((ISupportInitialize)gridControl1).EndInit();
         ((ISupportInitialize)gridView1).EndInit();
         tableLayoutPanel1.ResumeLayout(false);
         ((ISupportInitialize)technicalNameTextBox.Properties).EndInit();
         ((ISupportInitialize)progressBarControl.Properties).EndInit();
         ((ISupportInitialize)buttonEditGroup.Properties).EndInit();
         ResumeLayout(false);
      }

      #endregion
   }
}
