/*
 * A dialog either starts from a node type with no node yet, or opens an existing node-to-node-type
 * association and its name. For a new entry the node is resolved only when the technical-name box
 * loses focus. idTextBox_Leave then looks up or creates the node, checks its import procedure for
 * the node type's database, builds a pending association and name, and binds both the header and
 * the field grid. Save links the association to both the node type and the node unless another
 * association already points at that node, then strips fields lacking a name. The grid builds its
 * FieldType editor per cell, adding an ellipsis button for List fields that opens the list-option
 * editor; handlers attached to each editor are detached when it loses focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

#pragma warning disable 0618

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormCreateUpdateNode : PelroTecXtraForm
    {
        #region Constructors

        /// <summary>
        /// Starts a new-node session; only this constructor sets _newNode, so Load leaves the grid
        /// unbound until a technical name is entered.
        /// </summary>
        public FormCreateUpdateNode(NodeType nodeType)
        {
            this.InitializeComponent();
            _nodeType = nodeType;
            _newNode = true;
        }

        /// <summary>
        /// Opens an existing association; Load reads its node and node type from it.
        /// </summary>
        public FormCreateUpdateNode(NodeToNodeTypeAssociation nodeTypeAssociation)
        {
            this.InitializeComponent();
            _nodeTypeAssociation = nodeTypeAssociation;
            _nodeTypeName = nodeTypeAssociation.NodeToNodeTypeAssociationNames.FirstOrDefault();
        }

        /// <summary>
        /// Opens an existing association through one of its names, whose NodeTechnicalName and
        /// DisplayName properties bind to the two header boxes.
        /// </summary>
        public FormCreateUpdateNode(NodeToNodeTypeAssociationName nodeTypeName)
        {
            this.InitializeComponent();
            _nodeTypeName = nodeTypeName;
            _nodeTypeAssociation = nodeTypeName.NodeToNodeTypeAssociation;
            _node = nodeTypeName.NodeToNodeTypeAssociation.Node;
        }

        #endregion

        #region Methods

        /// <summary>
        /// For existing entries the fields are shown sorted by ParameterNumber and the technical
        /// name is locked, since idTextBox_Leave only resolves a node while _node is null.
        /// </summary>
        private void CreateUpdateNode_Load(object sender, EventArgs e)
        {
            if (!_newNode)
            {
                _node = _nodeTypeAssociation.Node;
                _nodeType = _nodeTypeAssociation.NodeType;
                nodeBindingSource.DataSource = _nodeTypeName;
                // The binding source gets a sorted sequence rather than _node.Fields itself, so
                // adding and deleting fields elsewhere updates both separately.
                fieldBindingSource.DataSource = _node.Fields.OrderBy(x => x.ParameterNumber);
                gridControl1.DataSource = fieldBindingSource;
                idTextBox.Enabled = false;
            }
            
            SetGridColumns();
        }

        /// <summary>
        /// Replaces any generated columns with four fixed ones; the FieldName strings must match
        /// Field property names and the FieldType and TechnicalName cases in
        /// gridView1_CustomRowCellEdit.
        /// </summary>
        private void SetGridColumns()
        {
            gridView1.Columns.Clear();
            var c1 = new GridColumn { FieldName = "TechnicalName", Caption = "Technical Name", VisibleIndex = 0 };
            gridView1.Columns.Add(c1);

            var c2 = new GridColumn { FieldName = "DisplayName", Caption = "Display Name", VisibleIndex = 1 };
            gridView1.Columns.Add(c2);

            var c3 = new GridColumn { FieldName = "FieldType", Caption = "Field Type", VisibleIndex = 2 };
            gridView1.Columns.Add(c3);

            var c4 = new GridColumn { FieldName = "Required", Caption = "Required", VisibleIndex = 3 };
            gridView1.Columns.Add(c4);
        }

        /// <summary>
        /// Checks only that both boxes are non-empty, so whitespace passes; btnSave_Click calls
        /// this before Save touches _node.
        /// </summary>
        private bool Required()
        {
            if (string.IsNullOrEmpty(idTextBox.Text) || string.IsNullOrEmpty(displayNameTextBox.Text))
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        private bool Save()
        {
            // ReSharper disable once PossibleNullReferenceException
            _node.DisplayName = displayNameTextBox.Text;

            // A null association means a new entry; when editing, only the blank-field cleanup
            // below runs.
            if (_nodeTypeAssociation == null)
            {
                bool duplicateName = false;
                // The pending association from idTextBox_Leave was added to the node only, so any
                // association on the node type pointing at the same node Id counts as a duplicate.
                foreach (var na in _nodeType.NodeTypeAssociations)
                {
                    if (na.Node.Id == _newNodeTypeAssociation.Node.Id && !Equals(na, _newNodeTypeAssociation))
                    {
                        duplicateName = true;
                        break;
                    }
                }

                if (!duplicateName)
                {
                    // The pending association, already linked to the node and carrying the bound
                    // name, is now linked to the node type as well.
                    _nodeTypeAssociation = _newNodeTypeAssociation;
                    _nodeType.NodeTypeAssociations.Add(_nodeTypeAssociation);

                }
                else
                {
                    MessageHelper.Show(220, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // remove blank fields
            var removeList = new List<Field>();
            // ReSharper disable once PossibleNullReferenceException
            foreach (var f in _node.Fields)
            {
                // A field is kept only if both names are non-empty; removals are collected first
                // so the collection is not changed while it is being enumerated.
                if (string.IsNullOrEmpty(f.TechnicalName) || string.IsNullOrEmpty(f.DisplayName))
                {
                    removeList.Add(f);
                }
            }

            foreach (var f in removeList)
            {
                _node.Fields.Remove(f);
            }

            return true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Rows added through the binding source come from the node's own NewField instead of a
        /// default Field.
        /// </summary>
        private void fieldBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            // ReSharper disable once PossibleNullReferenceException
            e.NewObject = _node.NewField();
        }

        /// <summary>
        /// Resolves the node once, on the first non-empty exit from the box; afterwards _node is
        /// set and the box is disabled, so the name cannot change.
        /// </summary>
        private void idTextBox_Leave(object sender, EventArgs e)
        {
            if (idTextBox.Text == string.Empty)
            {
                return;
            }

            // _node is null here for a new entry not yet resolved, or after a failed procedure
            // check cleared it.
            if (_node == null)
            {
                // Looks up an existing node by the typed Id; null means none exists and a new one
                // is created.
                _node = EntityBase.Get(typeof(Node), idTextBox.Text) as Node;

                if (_node ==null)
                {
                    _node = new Node { Id = idTextBox.Text };

                    // A brand-new node must have its import procedure for this database, and
                    // passing true lets the check also add fields; on failure _node is back to
                    // null, so the next exit from the box retries.
                    if (!EconnectProcedureExists(true))
                    {
                        idTextBox.Focus();
                        return;
                    }

                    // The two flags record which databases the node has passed the check for; they
                    // are set independently, so one node can carry both.
                    if (_nodeType.DatabaseOption == NodeType.DatabaseOptions.Company)
                    {
                        _node.CompanyNode = true;
                    }
                    
                    if (_nodeType.DatabaseOption == NodeType.DatabaseOptions.Dynamics)
                    {
                        _node.DynamicsNode = true;
                    }
                }
                else
                {
                    // An existing node is rechecked only if it isn't yet flagged for this type's
                    // database; e.g. a node with only CompanyNode opened under a Dynamics type is
                    // checked without adding fields, then gets DynamicsNode.
                    if (_nodeType.DatabaseOption == NodeType.DatabaseOptions.Dynamics && !_node.DynamicsNode || _nodeType.DatabaseOption == NodeType.DatabaseOptions.Company && !_node.CompanyNode)
                    {
                        if (!EconnectProcedureExists(false))
                        {
                            idTextBox.Focus();
                            return;
                        }

                        if (_nodeType.DatabaseOption == NodeType.DatabaseOptions.Company)
                        {
                            _node.CompanyNode = true;
                        }

                        if (_nodeType.DatabaseOption == NodeType.DatabaseOptions.Dynamics)
                        {
                            _node.DynamicsNode = true;
                        }
                    }
                }


                // The pending association and name are linked only to the node; the header boxes
                // bind to this name, and Save tests for duplicates against the association.
                _newNodeTypeAssociation = new NodeToNodeTypeAssociation(_node, _nodeType, _nodeType.GetNextNodeAssociationSequence());
                _node.NodeTypeAssociations.Add(_newNodeTypeAssociation);
                _newNodeTypeName = new NodeToNodeTypeAssociationName(_newNodeTypeAssociation, _node.DisplayName, _newNodeTypeAssociation.Sequence);
                _newNodeTypeAssociation.NodeToNodeTypeAssociationNames.Add(_newNodeTypeName);
                nodeBindingSource.DataSource = _newNodeTypeName;
                
                // A node with no fields is given the form's own list, so rows added in the grid
                // have a collection to go into.
                if (_node.Fields.Count == 0)
                {
                    _node.Fields = _fields;
                }

                // Both data sources are cleared before rebinding so the grid rebuilds from the new
                // sorted field list.
                fieldBindingSource.DataSource = null;
                gridControl1.DataSource = null;
                fieldBindingSource.DataSource = _node.Fields.OrderBy(x => x.ParameterNumber);
                gridControl1.DataSource = fieldBindingSource;
                gridControl1.Enabled = true;
            }

            idTextBox.Enabled = false;
        }

        /// <summary>
        /// Wraps the node's procedure check for the node type's database; on failure it warns and
        /// clears _node, which idTextBox_Leave and FormClosing then treat as no node.
        /// </summary>
        private bool EconnectProcedureExists(bool addFields)
        {
            // ReSharper disable once PossibleNullReferenceException
            if (!_node.eConnectStoredProcedureExists(_nodeType.DatabaseOption, addFields))
            {
                MessageHelper.Show(221, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _node = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on every close, saved or not: an unsaved pending association is detached from the
        /// node, and only rows whose technical name is the empty string are dropped; unlike Save, a
        /// null technical name or an empty display name is kept.
        /// </summary>
        private void FormCreateUpdateNode_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_nodeTypeAssociation == null && _newNodeTypeAssociation != null && _node != null)
            {
                _node.NodeTypeAssociations.Remove(_newNodeTypeAssociation);
            }

            if (_node == null || _node.Fields == null)
            {
                return;
            }

            // remove blank fields
            var removeList = _node.Fields.Where(f => f.TechnicalName == string.Empty).ToList();
            foreach (var f in removeList)
            {
                _node.Fields.Remove(f);
            }
        }

        /// <summary>
        /// Called per cell; each FieldType call builds a new editor, so its handlers are attached
        /// per editor and removed again in _edit_Leave.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "FieldType":
                    var repositoryItemMruEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
                    repositoryItemMruEdit.Items.Clear();
                    // The fixed set of field types; with the text editor disabled only these
                    // entries can be chosen.
                    repositoryItemMruEdit.Items.AddRange(new object[] { "String", "Amount", "Checkbox", "Number", "List", "Date", "Time", "Option" });
                    repositoryItemMruEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    repositoryItemMruEdit.AllowRemoveMRUItems = false;

                    // ReSharper disable once PossibleNullReferenceException
                    var field = gridView1.GetRow(e.RowHandle) as Field;
                    if (field != null)
                    {
                        repositoryItemMruEdit.Buttons.Clear();

                        var buttonCombo = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo);
                        repositoryItemMruEdit.Buttons.Add(buttonCombo);

                        repositoryItemMruEdit.SelectedValueChanged += _edit_SelectedValueChanged;
                        repositoryItemMruEdit.Leave += _edit_Leave;

                        // List fields get a second, ellipsis button whose Tag _edit_ButtonClick
                        // checks; as Buttons[0] is the combo, this is the Buttons[1] that
                        // _edit_SelectedValueChanged toggles.
                        if (field.FieldType == Field.FieldTypes.List)
                        {
                            var buttonList = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis) { Tag = "Edit Field List Options" };
                            repositoryItemMruEdit.Buttons.Add(buttonList);
                            repositoryItemMruEdit.ButtonClick += _edit_ButtonClick;
                        }

                        e.RepositoryItem = repositoryItemMruEdit;
                    }
                    break;
                case "TechnicalName":
                    // A technical name is editable only while it is an empty string, e.g. a newly
                    // added row; once set, or when null, the column is locked.
                    if (e.CellValue == null)
                    {
                        e.Column.OptionsColumn.AllowEdit = false;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(e.CellValue.ToString()))
                        {
                            e.Column.OptionsColumn.AllowEdit = true;
                        }
                        else
                        {
                            e.Column.OptionsColumn.AllowEdit = false;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Detaches what was attached for this editor; the click handler is removed only when a
        /// second button exists, matching the cases where it was attached.
        /// </summary>
        private void _edit_Leave(object sender, EventArgs e)
        {
            var edit = (MRUEdit)sender;

            edit.Leave -= _edit_Leave;

            if (edit.Properties.Buttons.Count > 1)
            {
                edit.ButtonClick -= _edit_ButtonClick;
            }

            edit.SelectedValueChanged -= _edit_SelectedValueChanged;

        }

        /// <summary>
        /// Shows the list-options button only while List is selected: the first switch to List adds
        /// it and its handler, later switches just toggle its visibility.
        /// </summary>
        private void _edit_SelectedValueChanged(object sender, EventArgs e)
        {
            var edit = (MRUEdit)sender;
            if (edit.Text == "List")
            {
                if (edit.Properties.Buttons.Count == 1)
                {
                    var buttonList = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis) { Tag = "Edit Field List Options" };
                    edit.Properties.Buttons.Add(buttonList);
                    edit.ButtonClick += _edit_ButtonClick;
                }
                else
                {
                    edit.Properties.Buttons[1].Visible = true;
                }
            }
            else
            {
                if (edit.Properties.Buttons.Count > 1)
                {
                    edit.Properties.Buttons[1].Visible = false;
                }
            }
        }

        private void _edit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var edit = (MRUEdit)sender;
            // Ignores the combo action button and any button without the list tag; the focused row
            // is the one whose editor was clicked.
            if (edit.Properties.Buttons.IndexOf(e.Button) != edit.Properties.ActionButtonIndex && e.Button.Tag.ToString() == "Edit Field List Options")
            {
                var field = gridView1.GetRow(gridView1.FocusedRowHandle) as Field;
                // The list editor opens only when the row's stored FieldType is List.
                if (field.FieldType != Field.FieldTypes.List)
                {
                    return;
                }

                Form form = new FormFieldListMaintenance(field);
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();

            }
        }

        /// <summary>
        /// Removes the focused field from the node and from the binding source, since the grid
        /// shows a separate sorted sequence.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            var field = gridView1.GetFocusedRow() as Field;
            if (field != null)
            {
                _node.Fields.Remove(field);
                fieldBindingSource.Remove(field);
            }
        }

        #endregion

        /// <summary>
        /// The form stays open if validation or Save fails.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (Required())
            {
                if (Save())
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// The new field is added to the binding source and to _node.Fields separately, as the
        /// grid's list is not the node's collection.
        /// </summary>
        private void btnAddKeyField_Click(object sender, EventArgs e)
        {
            try
            {
                var f = _node.NewField();
                fieldBindingSource.Add(f);
                _node.Fields.Add(f);
            }
            catch (Exception)
            {
            }
        }

        #region Fields

        /// <summary>
        /// Set in Load or idTextBox_Leave; null means no node is chosen yet.
        /// </summary>
        private Node _node;
        private NodeType _nodeType;
        /// <summary>
        /// Null for a new entry until Save adopts the pending one; Save uses null to tell new from
        /// edit.
        /// </summary>
        private NodeToNodeTypeAssociation _nodeTypeAssociation;
        /// <summary>
        /// Pending association built when the technical name is resolved; Save's duplicate check
        /// compares against it.
        /// </summary>
        private NodeToNodeTypeAssociation _newNodeTypeAssociation;
        private NodeToNodeTypeAssociationName _nodeTypeName;
        private NodeToNodeTypeAssociationName _newNodeTypeName;
        /// <summary>
        /// Set only by the node-type constructor; when true Load skips its binding step.
        /// </summary>
        private bool _newNode;
        /// <summary>
        /// Empty list handed to a node that has no fields.
        /// </summary>
        private readonly IList<Field> _fields = new List<Field>();
        private readonly IList<Field> _changedFields = new List<Field>();

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the designer container's components when disposing from code, before the base
        /// form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            idTextBox = new TextEdit();
            nodeBindingSource = new BindingSource();
            displayNameTextBox = new TextEdit();
            btnSave = new DevExpress.XtraEditors.SimpleButton();
            fieldBindingSource = new BindingSource();
            btnAdd = new DevExpress.XtraEditors.SimpleButton();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnDelete = new DevExpress.XtraEditors.SimpleButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            var idLabel = new lanleRa.PelroTec.Common.ScLabel();
            var displayNameLabel = new lanleRa.PelroTec.Common.ScLabel();
            ((System.ComponentModel.ISupportInitialize)(idTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nodeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(displayNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(fieldBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // idLabel
            // 
            idLabel.Dock = DockStyle.Fill;
            idLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            idLabel.Location = new Point(3, 0);
            idLabel.Name = "idLabel";
            idLabel.Size = new Size(109, 26);
            idLabel.TabIndex = 1;
            idLabel.Text = " Technical Name";
            idLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // displayNameLabel
            // 
            displayNameLabel.Dock = DockStyle.Fill;
            displayNameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            displayNameLabel.Location = new Point(3, 26);
            displayNameLabel.Name = "displayNameLabel";
            displayNameLabel.Size = new Size(109, 26);
            displayNameLabel.TabIndex = 2;
            displayNameLabel.Text = " Display Name";
            displayNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // idTextBox
            // 
            tableLayoutPanel1.SetColumnSpan(idTextBox, 4);
            idTextBox.DataBindings.Add(new Binding("Text", nodeBindingSource, "NodeTechnicalName", true));
            idTextBox.Dock = DockStyle.Fill;
            idTextBox.Location = new Point(118, 3);
            idTextBox.Name = "idTextBox";
            idTextBox.Properties.Appearance.BackColor = SystemColors.Window;
            idTextBox.Properties.Appearance.Options.UseBackColor = true;
            idTextBox.Size = new Size(432, 20);
            idTextBox.TabIndex = 2;
            idTextBox.Leave += idTextBox_Leave;
            // 
            // nodeBindingSource
            // 
            nodeBindingSource.DataSource = typeof(NodeToNodeTypeAssociationName);
            // 
            // displayNameTextBox
            // 
            tableLayoutPanel1.SetColumnSpan(displayNameTextBox, 4);
            displayNameTextBox.DataBindings.Add(new Binding("Text", nodeBindingSource, "DisplayName", true));
            displayNameTextBox.Dock = DockStyle.Fill;
            displayNameTextBox.Location = new Point(118, 29);
            displayNameTextBox.Name = "displayNameTextBox";
            displayNameTextBox.Properties.Appearance.BackColor = SystemColors.Window;
            displayNameTextBox.Properties.Appearance.Options.UseBackColor = true;
            displayNameTextBox.Size = new Size(432, 20);
            displayNameTextBox.TabIndex = 3;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Top;
            btnSave.Location = new Point(475, 389);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 24);
            btnSave.TabIndex = 5;
            btnSave.Text = "Save";
            btnSave.Click += btnSave_Click;
            // 
            // fieldBindingSource
            // 
            fieldBindingSource.DataSource = typeof(Field);
            fieldBindingSource.AddingNew += fieldBindingSource_AddingNew;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(394, 389);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 24);
            btnAdd.TabIndex = 56;
            btnAdd.Text = "Add Field";
            btnAdd.Click += btnAddKeyField_Click;
            // 
            // gridControl1
            // 
            tableLayoutPanel1.SetColumnSpan(gridControl1, 5);
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(3, 55);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(547, 328);
            gridControl1.TabIndex = 57;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.CustomRowCellEdit += gridView1_CustomRowCellEdit;
            // 
            // btnDelete
            // 
            btnDelete.Location = new Point(313, 389);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 24);
            btnDelete.TabIndex = 58;
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(idLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(btnSave, 4, 3);
            tableLayoutPanel1.Controls.Add(btnAdd, 3, 3);
            tableLayoutPanel1.Controls.Add(btnDelete, 2, 3);
            tableLayoutPanel1.Controls.Add(idTextBox, 1, 0);
            tableLayoutPanel1.Controls.Add(gridControl1, 0, 2);
            tableLayoutPanel1.Controls.Add(displayNameLabel, 0, 1);
            tableLayoutPanel1.Controls.Add(displayNameTextBox, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(553, 416);
            tableLayoutPanel1.TabIndex = 59;
            // 
            // FormCreateUpdateNode
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(553, 416);
            Controls.Add(tableLayoutPanel1);
            HelpContextKey = 500021;
            MinimizeBox = false;
            Name = "FormCreateUpdateNode";
            Text = "Create / Update Node";
            FormClosing += FormCreateUpdateNode_FormClosing;
            Load += CreateUpdateNode_Load;
            ((System.ComponentModel.ISupportInitialize)(idTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nodeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(displayNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fieldBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion    

        #endregion

        private IContainer components;
        private BindingSource nodeBindingSource;
        private TextEdit idTextBox;
        private TextEdit displayNameTextBox;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private BindingSource fieldBindingSource;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewComboBoxColumn FieldType;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
