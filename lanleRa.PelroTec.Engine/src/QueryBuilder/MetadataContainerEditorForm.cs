/*
 * Lets the user browse and annotate a metadata container in a modal dialog without changing it
 * until OK is pressed. The constructor copies the caller's container and its SQL context into
 * temporary objects. Every edit, wizard load, delete or XML import works on that copy, and
 * buttonOk_Click assigns the copy back. LoadMetadataTree builds a tree of database, schema,
 * object, field and relation nodes whose Tag holds the metadata item, and selecting a node goes
 * through UpdatePropsWindow to one of two property panels. The panels are filled by the Load*Props
 * methods and written back by the Save*Props methods from change events, with fLoading keeping the
 * two from feeding each other.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    public partial class MetadataContainerEditorForm : Form {
        /// <summary>
        /// The caller's container; it is written only by buttonOk_Click, when the temporary copy is
        /// assigned back into it.
        /// </summary>
        MetadataContainer fEditedMetadataContainer;
        BaseSQLContext fTemporarySQLContext;
        /// <summary>
        /// Working copy that the tree, the property panels, the load wizard and the XML import all
        /// read and change.
        /// </summary>
        MetadataContainer fTemporaryMetadataContainer;
        /// <summary>
        /// Item shown in the object panel; it is set through the MetadataObject property so that
        /// its values are loaded into the controls.
        /// </summary>
        MetadataObject fMetadataObject;
        MetadataField fMetadataField;
        /// <summary>
        /// Filter handed to the load wizard in buttonLoad_Click; the constructor gives it a new
        /// MetadataFilter, so it starts out non-null.
        /// </summary>
        MetadataFilter fMetadataFilter;
        /// <summary>
        /// Set while a Load*Props or Save*Props method runs, so that change events raised by
        /// filling the controls do not write back into the metadata item.
        /// </summary>
        bool fLoading = false;
        /// <summary>
        /// When true the dialog offers no Cancel button; see the end of the constructor.
        /// </summary>
        bool fForceSaveResults = false;

        public MetadataContainer EditedMetadataContainer {
            get {
                return fEditedMetadataContainer;
            }
        }

        public BaseSQLContext TemporarySQLContext {
            get {
                return fTemporarySQLContext;
            }
        }

        public MetadataContainer TemporaryMetadataContainer {
            get {
                return fTemporaryMetadataContainer;
            }
        }

        public MetadataObject MetadataObject {
            get {
                return fMetadataObject;
            }
            // Setting the item also fills the object panel controls from it.
            set {
                SetMetadataObject(value);
            }
        }

        public MetadataField MetadataField {
            get {
                return fMetadataField;
            }
            set {
                SetMetadataField(value);
            }
        }

        public MetadataFilter MetadataFilter {
            get {
                return fMetadataFilter;
            }
            set {
                SetMetadataFilter(value);
            }
        }

        public MetadataContainerEditorForm(MetadataContainer AMetadataContainer, bool AForceSaveResults) : base() {
            InitializeComponent();

            fMetadataFilter = new MetadataFilter();

            fEditedMetadataContainer = AMetadataContainer;
            fForceSaveResults = AForceSaveResults;
            // Steps run in this order: the new context copies the edited container's context, the
            // temporary container is created on that copy, the context is pointed back at the new
            // container, and only then are the container's contents assigned.
            fTemporarySQLContext = new BaseSQLContext(null);
            fTemporarySQLContext.Assign(EditedMetadataContainer.SQLContext);
            fTemporaryMetadataContainer = new MetadataContainer(null, fTemporarySQLContext);
            fTemporarySQLContext.MetadataContainer = fTemporaryMetadataContainer;
            fTemporaryMetadataContainer.Assign(AMetadataContainer);

            Helpers.Localizer.LocalizeForm(this);

            // The tree is built before the button and panel state, because both read
            // treeMetadata.SelectedNode, which LoadMetadataTree sets.
            LoadMetadataTree();
            UpdateButtonsState();
            UpdatePropsWindow();

            // With forced saving the Cancel button is hidden and OK takes its place. bCancel is
            // still the form's CancelButton, so Escape closes the dialog with DialogResult.OK.
            if(fForceSaveResults) {
                bCancel.Visible = false;
                bOk.Left = bCancel.Left;
                bCancel.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Returns the child of AWhere whose text equals AName, creating it with the given icons
        /// when none matches, so objects that share a database or schema name end up under one
        /// node. For example, two tables in database Sales both reach the same Sales node, and the
        /// second call finds the node the first one added. The text comparison is an exact,
        /// case-sensitive match.
        /// </summary>
        TreeNode FindNamedNode(TreeNode AWhere, string AName, int AImageIndex, int ASelectedIndex) {
            TreeNode result;
            // With a null AWhere the search walks the root-level nodes instead; every caller in
            // this file passes a parent.
            if(AWhere != null) result = AWhere.FirstNode;
            else result = treeMetadata.Nodes[0];
            while(result != null) {
                if(result.Text == AName) return result;
                result = result.NextNode;
            }

            result = AWhere.Nodes.Add(AName);
            result.ImageIndex = AImageIndex;
            result.SelectedImageIndex = ASelectedIndex;
            return result;
        }

        /// <summary>
        /// Rebuilds the whole tree from TemporaryMetadataContainer. The selection is carried over
        /// by matching node Tags to the previously selected item by reference. The root is selected
        /// when no node matches.
        /// </summary>
        private void LoadMetadataTree() {
            // BeginUpdate and EndUpdate suppress repainting while every node is cleared and added
            // again; the finally block keeps the tree from staying frozen if loading throws.
            treeMetadata.BeginUpdate();
            try {
                TreeNode RootNode;
                MetadataObject VObject;
                MetadataBase VSelectedObject;

                // The previous selection is remembered by its Tag rather than by its node, because
                // Clear discards all nodes. The Load* methods then select whichever new node holds
                // the same item.
                if(treeMetadata.SelectedNode != null) VSelectedObject = (MetadataBase)treeMetadata.SelectedNode.Tag;
                else VSelectedObject = null;
                treeMetadata.Nodes.Clear();

                RootNode = treeMetadata.Nodes.Add(Helpers.Localizer.GetString("strMetadataContainer", "Metadata Container"));
                RootNode.Tag = TemporaryMetadataContainer;
                RootNode.ImageIndex = 3;
                RootNode.SelectedImageIndex = 3;
                for(int i = 0; i < TemporaryMetadataContainer.Count; i++) {
                    VObject = TemporaryMetadataContainer[i];
                    // An object is listed only if two toggles allow it: the user or system toggle
                    // that matches its System flag, and the toggle for its type. For example, a
                    // system view needs both the system-objects toggle and the views toggle
                    // checked. An object of any other type is never listed.
                    if(!VObject.System && checkUserObjects.Checked || VObject.System && checkSystemObjects.Checked) {
                        if(VObject is MetadataTable && checkTables.Checked) LoadObject(RootNode, VObject, VSelectedObject);
                        else if(VObject is MetadataView && checkViews.Checked) LoadObject(RootNode, VObject, VSelectedObject);
                        else if(VObject is MetadataProcedure && checkProcedures.Checked) LoadObject(RootNode, VObject, VSelectedObject);
                        else if(VObject is MetadataSynonym && checkSynonyms.Checked) LoadObject(RootNode, VObject, VSelectedObject);
                    }
                }
                RootNode.Expand();
                if(treeMetadata.SelectedNode == null) treeMetadata.SelectedNode = RootNode;
            } finally {
                treeMetadata.EndUpdate();
            }
        }

        /// <summary>
        /// Adds a field node labelled with the unquoted name and the field icon, and selects it
        /// when it holds the item that was selected before the rebuild.
        /// </summary>
        TreeNode LoadField(TreeNode AParent, MetadataField AObject, MetadataBase ASelectedObject) {
            TreeNode VResult = new TreeNode(AObject.NameStrNotQuoted, 7, 7);
            VResult.Tag = AObject;
            AParent.Nodes.Add(VResult);
            if(ASelectedObject == AObject) treeMetadata.SelectedNode = VResult;
            return VResult;
        }

        /// <summary>
        /// Relation nodes are labelled with the child table's unquoted name and use the field icon.
        /// </summary>
        TreeNode LoadRelation(TreeNode AParent, MetadataRelation AObject, MetadataBase ASelectedObject) {
            TreeNode VResult = AParent.Nodes.Add(AObject.ChildTableStrNotQuoted);
            VResult.Tag = AObject;
            VResult.ImageIndex = 7;
            VResult.SelectedImageIndex = 7;
            if(ASelectedObject == AObject) treeMetadata.SelectedNode = VResult;
            return VResult;
        }

        /// <summary>
        /// Places the object under a database node and, when there is one, a schema node, both
        /// shared through FindNamedNode. It then adds the object node with Fields and Relations
        /// group nodes below it. Any node whose Tag equals the remembered selection becomes
        /// selected.
        /// </summary>
        TreeNode LoadObject(TreeNode AParent, MetadataObject AObject, MetadataBase ASelectedObject) {
            TreeNode VNode, VNodeFields, VNodeRelations, VNodeRoot, VNodeTheRest;
            string VDatabaseName;
            // An object without a database name is grouped under a localized label for the current
            // database. A database link is appended after an @, so database Sales with link remote
            // gives the node text Sales@remote.
            if(AObject.Database.Count != 0) VDatabaseName = AObject.DatabaseStrNotQuoted;
            else VDatabaseName = Helpers.Localizer.GetString("strMetadataTreeCurrentDatabase", Helpers.strMetadataTreeCurrentDatabase);
            if(!String.IsNullOrEmpty(AObject.DBLinkStr))
                VDatabaseName = VDatabaseName + "@" + AObject.DBLink.Token;
            AParent = FindNamedNode(AParent, VDatabaseName, 5, 5);
            VNodeRoot = AParent;
            // Without a schema name, the syntax provider may supply a name for the empty schema,
            // which then gets its own schema node; otherwise the object sits directly under the
            // database node. In every case VNodeTheRest ends up as the last grouping node.
            if(!String.IsNullOrEmpty(AObject.SchemaStrNotQuoted)) {
                AParent = FindNamedNode(AParent, AObject.SchemaStrNotQuoted, 6, 6);
                VNodeTheRest = AParent;
            } else { // Add Empty Schema here
                if(TemporarySQLContext.SyntaxProvider != null && TemporarySQLContext.SyntaxProvider.IsSupportSchemas()) {
                    AstTokenIdentifier id = TemporarySQLContext.SyntaxProvider.GetEmptySchemaName(TemporarySQLContext);
                    if(id != null) {
                        AParent = FindNamedNode(AParent, id.Token, 6, 6);
                        VNodeTheRest = AParent;
                    } else {
                        VNodeTheRest = AParent;
                    }
                } else {
                    VNodeTheRest = AParent;
                }
            }
            // The object node's icon depends on its type; a type outside the four known ones gets
            // the table icon.
            VNode = AParent.Nodes.Add(AObject.NameStrNotQuoted);
            VNode.Tag = AObject;
            if(ASelectedObject == AObject) treeMetadata.SelectedNode = VNode;
            if(AObject is MetadataTable) {
                VNode.ImageIndex = 0;
                VNode.SelectedImageIndex = 0;
            } else if(AObject is MetadataView) {
                VNode.ImageIndex = 1;
                VNode.SelectedImageIndex = 1;
            } else if(AObject is MetadataProcedure) {
                VNode.ImageIndex = 2;
                VNode.SelectedImageIndex = 2;
            } else if(AObject is MetadataSynonym) {
                VNode.ImageIndex = 8;
                VNode.SelectedImageIndex = 8;
            } else {
                VNode.ImageIndex = 0;
                VNode.SelectedImageIndex = 0;
            }

            // The Fields group is added even when the object has no fields, while the Relations
            // group appears only when there is at least one relation. Their Tags are the
            // collections themselves, so these group nodes can be selected again after a rebuild
            // but show no property panel.
            VNodeFields = VNode.Nodes.Add(Helpers.Localizer.GetString("strFields", "Fields"));
            VNodeFields.Tag = AObject.Fields;
            VNodeFields.ImageIndex = 4;
            VNodeFields.SelectedImageIndex = 4;
            if(ASelectedObject == AObject.Fields) treeMetadata.SelectedNode = VNodeFields;
            for(int i = 0; i < AObject.Fields.Count; i++) {
                LoadField(VNodeFields, AObject.Fields[i], ASelectedObject);
            }
            VNodeFields.Expand();
            if(AObject.Relations.Count > 0) {
                VNodeRelations = VNode.Nodes.Add(Helpers.Localizer.GetString("strRelations", "Relations"));
                VNodeRelations.Tag = AObject.Relations;
                VNodeRelations.ImageIndex = 4;
                VNodeRelations.SelectedImageIndex = 4;
                if(ASelectedObject == AObject.Relations) treeMetadata.SelectedNode = VNodeRelations;
                for(int i = 0; i < AObject.Relations.Count; i++) {
                    LoadRelation(VNodeRelations, AObject.Relations[i], ASelectedObject);
                }
                VNodeRelations.Expand();
            }
            // Both grouping nodes are expanded so that the new object is visible; when there is no
            // schema node they are the same node.
            VNodeRoot.Expand();
            VNodeTheRest.Expand();
            return VNode;
        }

        /// <summary>
        /// Hides each property panel except AExclude; passing null hides both.
        /// </summary>
        private void HideAllProps(Control AExclude) {
            if(AExclude != panelObjectProps) panelObjectProps.Hide();
            if(AExclude != panelFieldProps) panelFieldProps.Hide();
        }

        /// <summary>
        /// Docks the object panel over the right pane and loads the item through the MetadataObject
        /// property. It then brings the panel forward and hides the field panel.
        /// </summary>
        private void ShowObjectProps(MetadataObject AObject) {
            panelObjectProps.Dock = DockStyle.Fill;
            MetadataObject = AObject;
            panelObjectProps.Show();
            panelObjectProps.BringToFront();
            HideAllProps(panelObjectProps);
        }

        private void ShowFieldProps(MetadataField AMetadataField) {
            panelFieldProps.Dock = DockStyle.Fill;
            MetadataField = AMetadataField;
            panelFieldProps.Show();
            panelFieldProps.BringToFront();
            HideAllProps(panelFieldProps);
        }


        /// <summary>
        /// Chooses a panel by the type of the selected node's Tag. Any other Tag, including the
        /// null Tag of database and schema nodes, hides both panels.
        /// </summary>
        private void UpdatePropsWindow() {
            if(treeMetadata.SelectedNode != null) {
                object value = treeMetadata.SelectedNode.Tag;
                if(value != null) {
                    if(value is MetadataObject) {
                        ShowObjectProps(value as MetadataObject);
                        return;
                    } else if(value is MetadataField) {
                        ShowFieldProps(value as MetadataField);
                        return;
                    } else {
                        HideAllProps(null);
                    }
                } else {
                    HideAllProps(null);
                }
            } else {
                HideAllProps(null);
            }
        }

        /// <summary>
        /// Delete is enabled only when a node is selected and the temporary container reports
        /// itself as Loaded.
        /// </summary>
        private void UpdateButtonsState() {
            bDelete.Enabled = (treeMetadata.SelectedNode != null) && (TemporaryMetadataContainer.Loaded);
        }

        /// <summary>
        /// Only metadata objects are removed from the container; fields, relations and group
        /// collections return false and stay.
        /// </summary>
        private bool DeleteNodeObject(object o) {
            if(o is MetadataObject) {
                TemporaryMetadataContainer.Remove(o as MetadataObject);
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Removes the node and returns true if its Tag is a metadata object. Otherwise it recurses
        /// into each child and then drops the node itself if it is a grouping node (null Tag) left
        /// without children. For example, deleting a schema node that holds two tables removes both
        /// tables and then the empty schema node, yet returns false because the schema node itself
        /// held no object.
        /// </summary>
        private bool DeleteNodeAndChildren(TreeNode ANode) {
            bool VResult;
            if(ANode.Tag != null) {
                VResult = DeleteNodeObject(ANode.Tag);
                if(VResult) treeMetadata.Nodes.Remove(ANode);
            } else {
                VResult = false;
            }
            if(!VResult) {
                // The next sibling is read before recursing, since the recursive call may remove
                // the current child from the tree.
                TreeNode VNode = (ANode.Nodes.Count > 0) ? ANode.Nodes[0] : null;
                while(VNode != null) {
                    TreeNode VNextNode = VNode.NextNode;
                    DeleteNodeAndChildren(VNode);
                    VNode = VNextNode;
                }
                if(ANode.Tag == null && ANode.Nodes.Count == 0) treeMetadata.Nodes.Remove(ANode);
            }
            return VResult;
        }

        /// <summary>
        /// Deleting the root asks for confirmation and clears the whole container; any other node
        /// is removed through DeleteNodeAndChildren.
        /// </summary>
        private void DeleteSelectedMetadataItem() {
            if(treeMetadata.SelectedNode != null) {
                if(treeMetadata.SelectedNode == treeMetadata.Nodes[0]) {
                    if(MessageBox.Show(Helpers.Localizer.GetString("strClearMetadataContainer", "Clear Metadata Container?"),
                        Helpers.Localizer.GetString("strConfirmation", "Confirmation"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        TemporaryMetadataContainer.Clear();
                        LoadMetadataTree();
                        UpdateButtonsState();
                    }
                } else {
                    treeMetadata.BeginUpdate();
                    try {
                        // The node to select next is found while the selected node is still in the
                        // tree. It is applied only when DeleteNodeAndChildren reports that the
                        // selected node itself held an object.
                        TreeNode NextNodeToSelect = Helpers.FindNextToSelect(treeMetadata);
                        if(DeleteNodeAndChildren(treeMetadata.SelectedNode))
                            treeMetadata.SelectedNode = NextNodeToSelect;
                    } finally {
                        treeMetadata.EndUpdate();
                    }
                }
            }
        }

        private void SetMetadataObject(MetadataObject Value) {
            fMetadataObject = Value;
            LoadObjectProps();
        }

        private void SetMetadataField(MetadataField Value) {
            fMetadataField = Value;
            LoadFieldProps();
        }

        /// <summary>
        /// Replaces the filter only when a different instance is given.
        /// </summary>
        private void SetMetadataFilter(MetadataFilter AMetadataFilter) {
            if(!Object.ReferenceEquals(fMetadataFilter, AMetadataFilter)) {
                fMetadataFilter = AMetadataFilter;
            }
        }

        /// <summary>
        /// Fills the object panel from MetadataObject; database, schema, name and type are shown
        /// read-only and are never saved back. Without the fLoading guard, setting checkSystem to a
        /// new value would raise objectProps_Changed. SaveObjectProps would then copy the previous
        /// object's alternative name and descriptions, still in the text boxes, into the newly
        /// selected object.
        /// </summary>
        private void LoadObjectProps() {
            if(!fLoading) {
                fLoading = true;
                try {
                    if(MetadataObject is MetadataTable) eObjectType.Text = Helpers.Localizer.GetString("strObjectTypeTable", "Table");
                    else if(MetadataObject is MetadataView) eObjectType.Text = Helpers.Localizer.GetString("strObjectTypeView", "View");
                    else if(MetadataObject is MetadataProcedure) eObjectType.Text = Helpers.Localizer.GetString("strObjectTypeProcedure", "Procedure");
                    else if(MetadataObject is MetadataSynonym) eObjectType.Text = Helpers.Localizer.GetString("strObjectTypeSynonym", "Synonym");
                    else eObjectType.Text = Helpers.Localizer.GetString("strObjectTypeUnknown", "Unknown");
                    eDatabase.Text = MetadataObject.DatabaseStrNotQuoted;
                    eSchema.Text = MetadataObject.SchemaStrNotQuoted;
                    eName.Text = MetadataObject.NameStrNotQuoted;
                    checkSystem.Checked = MetadataObject.System;
                    checkVisible.Checked = MetadataObject.Visible;
                    eAltName.Text = MetadataObject.AltName;
                    eDescription.Text = MetadataObject.ShortDescription;
                    eLongDescription.Text = MetadataObject.LongDescription;
                } finally {
                    fLoading = false;
                }
            }
        }

        /// <summary>
        /// Runs on every text or check change, so edits land in the temporary container as they are
        /// typed.
        /// </summary>
        private void SaveObjectProps() {
            if(!fLoading) {
                try {
                    fLoading = true;
                    MetadataObject.System = checkSystem.Checked;
                    MetadataObject.Visible = checkVisible.Checked;
                    MetadataObject.AltName = eAltName.Text;
                    MetadataObject.ShortDescription = eDescription.Text;
                    MetadataObject.LongDescription = eLongDescription.Text;
                } finally {
                    fLoading = false;
                }
            }
        }

        private void LoadFieldProps() {
            if(!fLoading) {
                fLoading = true;
                try {
                    eFieldName.Text = MetadataField.NameStrNotQuoted;
                    // Shows the name of the DbType member that equals the field type.
                    eFieldType.Text = Enum.GetName(typeof(DbType), MetadataField.FieldType);
                    eFieldAltName.Text = MetadataField.AltName;
                    eFieldDescription.Text = MetadataField.ShortDescription;
                    eFieldLongDescription.Text = MetadataField.LongDescription;
                } finally {
                    fLoading = false;
                }
            }
        }

        /// <summary>
        /// Only the alternative name and the descriptions of a field are editable; its name and
        /// type are read-only.
        /// </summary>
        private void SaveFieldProps() {
            if(!fLoading) {
                fLoading = true;
                try {
                    MetadataField.AltName = eFieldAltName.Text;
                    MetadataField.ShortDescription = eFieldDescription.Text;
                    MetadataField.LongDescription = eFieldLongDescription.Text;
                } finally {
                    fLoading = false;
                }
            }
        }

        /// <summary>
        /// Copies the whole working container back into the caller's container; bOk's DialogResult
        /// of OK then closes the dialog.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e) {
            EditedMetadataContainer.Assign(TemporaryMetadataContainer);
        }

        private void treeMetadata_AfterSelect(object sender, TreeViewEventArgs e) {
            UpdatePropsWindow();
            UpdateButtonsState();
        }

        /// <summary>
        /// CheckedChanged handler shared by the user, system, table, view and procedure toggles.
        /// Every change rebuilds the tree, which keeps the selection on an item that is still
        /// listed.
        /// </summary>
        private void checkUserObjects_CheckedChanged(object sender, EventArgs e) {
            LoadMetadataTree();
            UpdateButtonsState();
        }

        /// <summary>
        /// The load wizard fills TemporaryMetadataContainer directly, so the tree is rebuilt after
        /// the wizard closes, whatever it returned.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e) {
            using(MetadataContainerLoadForm VForm = new MetadataContainerLoadForm(TemporaryMetadataContainer, false)) {
                VForm.MetadataFilter = MetadataFilter;
                VForm.ShowDialog();
            }
            LoadMetadataTree();
            UpdateButtonsState();
        }

        /// <summary>
        /// Only a plain Delete key deletes; the key is ignored while Shift, Ctrl or Alt is held.
        /// </summary>
        private void treeMetadata_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Delete && !e.Shift && !e.Control && !e.Alt) DeleteSelectedMetadataItem();
        }

        private void buttonDelete_Click(object sender, EventArgs e) {
            DeleteSelectedMetadataItem();
        }

        private void objectProps_Changed(object sender, EventArgs e) {
            SaveObjectProps();
        }

        private void fieldProps_Changed(object sender, EventArgs e) {
            SaveFieldProps();
        }

        /// <summary>
        /// Saving writes the working copy rather than the caller's container, so edits not yet
        /// confirmed are included.
        /// </summary>
        private void buttonSaveToXML_Click(object sender, EventArgs e) {
            if(SaveDialog.ShowDialog() == DialogResult.OK)
                TemporaryMetadataContainer.SaveToXMLFile(SaveDialog.FileName);
        }

        /// <summary>
        /// The file is loaded into the working copy and reaches the caller's container only through
        /// buttonOk_Click.
        /// </summary>
        private void buttonLoadFromXML_Click(object sender, EventArgs e) {
            if(OpenDialog.ShowDialog() == DialogResult.OK) {
                TemporaryMetadataContainer.LoadFromXMLFile(OpenDialog.FileName);
                LoadMetadataTree();
            }
        }

        /// <summary>
        /// When the object panel is hidden, a centred note is drawn on the right pane in the system
        /// dialog font; only the visibility of panelObjectProps is tested.
        /// </summary>
        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e) {
            if(!panelObjectProps.Visible) {
                StringFormat VStringFormat = new StringFormat();
                VStringFormat.Alignment = StringAlignment.Center;
                VStringFormat.LineAlignment = StringAlignment.Center;
                TextRenderer.DrawText(e.Graphics, Helpers.Localizer.GetString("strNoProperties", "No properties for this node"), SystemFonts.DialogFont, splitContainer1.Panel2.ClientRectangle, SystemColors.ControlText, SystemColors.Control, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}

#pragma warning restore 1591
