/*
 * Lets a user edit the field tree of one RestMethod. The TreeList tlFields shows the fields, each
 * node's Tag holds its RestMethodField, and bindingSource.DataSource holds the list the tree is
 * rebuilt from. The property editors write straight into the focused field. Structural changes go
 * through RearrangeSequence, which renumbers FieldNo, Sequence and ParentFieldNo from the tree's
 * order, and then through PopulateTree, which rebuilds the tree from those numbers. A JSON sample
 * is mapped to fields by Json2Tree; an XML sample is first copied into a merged working
 * XmlDocument by ParseXml, then turned into fields by LoadTreeListFromFile. _changed tracks
 * unsaved edits, gates the method-body button and the Cancel prompt, and a snapshot taken in the
 * constructor lets Cancel restore the original list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormRestMethodFields : PelroTecXtraForm
    {
        /// <summary>
        /// Set by structural changes and most property edits, and cleared by HandleSave. While it
        /// is true, ButtonUpdateMethodBody stays disabled and Cancel asks before closing.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Raised by InitialiseProperties while it loads the focused field into the editors, so the
        /// editors' change handlers don't count those programmatic writes as user edits.
        /// </summary>
        private bool _isInitialisingProperties;
        /// <summary>
        /// True only while the Load handler runs. It stops meMethodBody's handler from writing the
        /// initial text back, and it makes PopulateTree focus the first node.
        /// </summary>
        private Boolean _isLoading;
        /// <summary>
        /// The method being edited. Every action on this form changes its MethodFields list in
        /// place.
        /// </summary>
        private RestMethod _method;
        /// <summary>
        /// Fields already placed during the current PopulateTree pass. It is reset at the start of
        /// each pass, so AddTreeListNode places each field only once.
        /// </summary>
        private List<RestMethodField> _addedFields = new List<RestMethodField>();
        /// <summary>
        /// Fields deleted through Remove Field. It is never cleared, so HandleSave removes every
        /// entry from MethodFields again on each save.
        /// </summary>
        private List<RestMethodField> _fieldstoRemove = new List<RestMethodField>();
        private List<RestMethodField> _added = new List<RestMethodField>();
        private RestProvider _provider;
        /// <summary>
        /// Working document built by ParseXml from a loaded XML file. CreateXmlNode, GetAttribute
        /// and XmlNodeExists all act on it, and LoadTreeListFromFile turns it into fields.
        /// </summary>
        private XmlDocument _xmlDocument;
        /// <summary>
        /// Hit information from the last mouse-down on the tree. Remove Field deletes the node
        /// recorded here, not the focused node.
        /// </summary>
        private TreeListHitInfo _treeListHitInfo;
        /// <summary>
        /// Copies of the fields as they were when the form was built. HandleCancel swaps them back
        /// in as the method's field list.
        /// </summary>
        private List<RestMethodField> _oldRestMethodFields = new List<RestMethodField>();


        /// <summary>
        /// Builds the controls only. _provider and _method stay unset, yet the Load handler reads
        /// both.
        /// </summary>
        public FormRestMethodFields()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The snapshot must be taken here, before Load and before any edit, because every later
        /// action mutates _method.MethodFields.
        /// </summary>
        public FormRestMethodFields(RestProvider provider, RestMethod method)
        {
            InitializeComponent();
            _provider = provider;
            _method = method;
            RecordCurrentMethodFields();
        }

        #region UIControls

        /// <summary>
        /// Flags loading so that filling the editors isn't treated as a body edit. It then enables
        /// the body update button, which the designer starts disabled, because nothing has changed
        /// yet.
        /// </summary>
        private void FormRestMethodFields_Load(object sender, EventArgs e)
        {
            try
            {
                _isLoading = true;
                InitializeForm();
                ButtonUpdateMethodBody.Enabled = true;
                _isLoading = false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Closes only when HandleSave succeeds. HandleValidate always returns true, so this saves
        /// and closes.
        /// </summary>
        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (HandleSave())
            {
                Close();
            }
        }

        /// <summary>
        /// Only _changed decides whether to ask. Default-value edits and body edits
        /// don't set it, so after only those the form closes without prompting and without
        /// HandleCancel.
        /// </summary>
        private void btnCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_changed)
            {
                // Message 476 is a Yes/No question. Yes saves and closes, staying open if the save
                // fails; No restores the snapshot through HandleCancel and closes.
                switch (MessageHelper.Show(476, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                    {
                        //save and close.
                        if (HandleSave())
                        {
                            Close();
                        }
                    }
                        break;
                    case DialogResult.No:
                    {
                        HandleCancel();
                        Close();
                    }
                        break;
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Deletes the field under the last mouse-down, after the user confirms message 488.
        /// </summary>
        private void bbRemoveField_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Refuses when the last click hit no node, or a node whose Tag holds no field.
            if (_treeListHitInfo == null || _treeListHitInfo.Node == null || _treeListHitInfo.Node.Tag == null)
            {
                MessageHelper.Show("Please select the field you want to delete.", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            DialogResult result = MessageHelper.Show(488, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.No)
            {
                return;
            }

            var field = (RestMethodField) _treeListHitInfo.Node.Tag;

            // The node's whole subtree is queued here, the node itself included.
            foreach (var node in GetAllTreeNodes(new List<TreeListNode>(), _treeListHitInfo.Node))
            {
                var child = (RestMethodField) node.Tag;
                _fieldstoRemove.Add(child);
            }
            // Removing the node takes its whole subtree out of the tree, so the renumbering below
            // no longer sees any of it.
            tlFields.Nodes.Remove(_treeListHitInfo.Node);

            // Also repeats the removal of fields queued by earlier deletions.
            foreach (RestMethodField deletedField in _fieldstoRemove)
            {
                _method.MethodFields.Remove(deletedField);
            }

            _method.MethodFields.Remove(field);
            _fieldstoRemove.Add(field);
            _changed = true;
            ButtonUpdateMethodBody.Enabled = !_changed;
            // RearrangeSequence renumbers the remaining nodes and makes them the binding source,
            // and PopulateTree then rebuilds from that list, so these two calls must run in this
            // order.
            RearrangeSequence();
            PopulateTree(null, _method);
            
            if (CurrentField == null)
            {
                // ClearProperties also reloads meMethodBody from _method.MethodBody, so the body
                // handler writes the same text back.
                ClearProperties();
                groupControlProperties.Enabled = false;

            }
            else
            {
                groupControlProperties.Enabled = true;
            }

            // Does nothing when no field is focused.
            InitialiseProperties(_method);

        }

        private void ButtonSaveFields_Click(object sender, EventArgs e)
        {
            try
            {
                if (HandleSave())
                {
                    ButtonUpdateMethodBody.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Regenerates the request body from the fields. GetJsonString builds the text, and
        /// UpdateMethod receives it together with all the method's other settings unchanged. The
        /// button is enabled only while _changed is false, so this runs only when no edit is
        /// pending.
        /// </summary>
        private void ButtonUpdateMethodBody_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks before overwriting only when the memo already holds text.
                if (meMethodBody.Text != String.Empty)
                {
                    DialogResult result = MessageHelper.Show("You are about to replace current method body with a system generated one. Do you want to continue?", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                _method.UpdateMethod(_method.GetJsonString(_method), _method.MethodContentType, _method.MethodUrl,
                    _method.RestReturnType, _method.MethodVerb, _method.ShowAsSource, _method.ShowAsDestination, _method.MethodAccepts, _method.SuccessDefinitionName);
                
                // Setting the memo raises its change handler, which writes the same text back to
                // _method.MethodBody.
                meMethodBody.Text = _method.MethodBody;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Adds a child under the selected node, or a root field when no node is focused.
        /// </summary>
        private void bbAddField_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var newField = new RestMethodField(_method);
                var suffix = 1;
                var sName = newField.FieldName;
                var dName = newField.DisplayName;
                // Keeps FieldName unique by appending a counter to the base name. With base N, if
                // N and N1 exist, the loop tries N1, then N2, and stops at N2. The display name
                // gets the same suffix, but only FieldName is checked for clashes.
                while (_method.MethodFields.Any(x => x.FieldName == newField.FieldName))
                {
                    newField.FieldName = $"{sName}{suffix}";
                    newField.DisplayName = $"{dName}{suffix}";
                    suffix++;
                }
                // Checks FocusedNode but places the node under Selection[0]. With no focused node,
                // the root field gets no Sequence or ParentFieldNo here.
                if (tlFields.FocusedNode == null)
                {
                    var addedNode = tlFields.AppendNode(new object[] { $"{newField.DisplayName} ({newField.FieldName})" }, null);
                    addedNode.Tag = newField;
                }
                else
                {
                    var addedNode = tlFields.AppendNode(new object[] { $"{newField.DisplayName} ({newField.FieldName})" }, tlFields.Selection[0]);
                    addedNode.Tag = newField;

                    var parentNode = addedNode.ParentNode;

                    var parentField = (RestMethodField)parentNode.Tag;

                    // The new node is already tagged and in parentNode.Nodes, so its own starting
                    // Sequence takes part in the maximum. Siblings at 1, 3 and 2 give the new
                    // field 4 when its own value is lower.
                    newField.Sequence = GetMaxSequence(parentNode) + 1;
                    newField.ParentFieldNo = parentField.FieldNo;
                }

                _method.MethodFields.Add(newField);
                
                
                // Points the binding source at the full MethodFields list, which PopulateTree and
                // AddTreeListNode later rebuild from.
                bindingSource.DataSource = _method.MethodFields;
                tlFields.ExpandAll();

                groupControlProperties.Enabled = CurrentField != null;
                _changed = true;
                // Disables body regeneration until the fields are saved.
                ButtonUpdateMethodBody.Enabled = !_changed;
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Uses the same naming rule as Add Child Field, but the node always goes to the root and
        /// no Sequence or ParentFieldNo is set.
        /// </summary>
        private void bbAddParentField_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var newField = new RestMethodField(_method);
                var suffix = 1;
                var sName = newField.FieldName;
                var dName = newField.DisplayName;
                while (_method.MethodFields.Any(x => x.FieldName == newField.FieldName))
                {
                    newField.FieldName = $"{sName}{suffix}";
                    newField.DisplayName = $"{dName}{suffix}";
                    suffix++;
                }
               
                var addedNode = tlFields.AppendNode(new object[] { $"{newField.DisplayName} ({newField.FieldName})" }, null);
                addedNode.Tag = newField;

                _method.MethodFields.Add(newField);
                
                bindingSource.DataSource = _method.MethodFields;
                tlFields.ExpandAll();

                groupControlProperties.Enabled = CurrentField != null;
                _changed = true;
                ButtonUpdateMethodBody.Enabled = !_changed;
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Replaces the fields with the structure of a sample file, chosen by extension: .xml goes
        /// to ReadXml, .json goes to ReadJson, and anything else returns without changes.
        /// </summary>
        private void bbLoadField_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The filter lists only JSON, yet the extension checks below also accept .xml. The
            // dialog doesn't require the file to exist.
            var fileDialog = new OpenFileDialog
            {
                Filter        = "JSON|*.json",
                CheckFileExists = false,
                CheckPathExists = false,
                Title = "Select a file."
            };

            var message = string.Empty;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                if (fileDialog.FileName.ToLower().EndsWith(".xml"))
                {
                    try
                    {
                        ReadXml(fileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        // ReadXml and ReadJson show their own errors, so message is set only by
                        // exceptions they let escape.
                        message = ex.Message;
                    }
                }
                else if (fileDialog.FileName.ToLower().EndsWith(".json"))
                {
                    try
                    {
                        ReadJson(fileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        message = ex.Message;
                    }
                }
                else
                {
                    return;
                }

                // The wait cursor covers only the error display, because reading has already
                // finished.
                try
                {
                    Cursor = Cursors.WaitCursor;

                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageHelper.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
                // Marked dirty even when reading failed, because both readers clear the tree
                // before parsing.
                _changed = true;
                ButtonUpdateMethodBody.Enabled = !_changed;
            }
        }

        /// <summary>
        /// Chooses the action by the button caption. The designer starts it at "Collapse All",
        /// which matches the tree that PopulateTree leaves expanded.
        /// </summary>
        private void ButtonExpand_Click(object sender, EventArgs e)
        {
            if (ButtonExpand.Text == "Expand All")
            {
                tlFields.ExpandAll();
                ButtonExpand.Text = "Collapse All";
            }
            else
            {
                tlFields.CollapseAll();
                ButtonExpand.Text = "Expand All";
            }
        }

        private void cmbValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentField == null) return;

            // Maps the combo captions to JObjectType; any other caption falls back to jproperty.
            switch (cmbValueType.SelectedItem.ToString())
            {
                case "Array":
                    CurrentField.ValueType = JObjectType.jarray;
                    break;
                case "Object":
                    CurrentField.ValueType = JObjectType.jobject;
                    break;
                case "Object Array":
                    CurrentField.ValueType = JObjectType.jobjectArray;
                    break;
                case "Property":
                    CurrentField.ValueType = JObjectType.jproperty;
                    break;
                case "Subsidiary Map Line":
                    CurrentField.ValueType = JObjectType.subsidiary;
                    break;
                default:
                    CurrentField.ValueType = JObjectType.jproperty;
                    break;
            }

            // The value is written into the field even while properties are loading, but only a
            // user change marks the form dirty.
            if (!_isInitialisingProperties)
            {
                _changed = true;
                ButtonUpdateMethodBody.Enabled = !_changed;
            }
        }

        private void chkRequired_CheckedChanged(object sender, EventArgs e)
        {
            if (CurrentField == null) return;
            CurrentField.IsRequired = chkRequired.Checked;
            if (!_isInitialisingProperties)
            {
                _changed = true;
                ButtonUpdateMethodBody.Enabled = !_changed;
            }
        }

        /// <summary>
        /// Body edits go straight into _method.MethodBody and do not set _changed.
        /// </summary>
        private void meMethodBody_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading) return;
            _method.MethodBody = meMethodBody.Text;
        }

        /// <summary>
        /// Renumbers from the tree's new shape, then rebuilds the tree with the dragged field
        /// focused.
        /// </summary>
        private void tlFields_AfterDragNode(object sender, NodeEventArgs e)
        {
            var tag = e.Node.Tag as RestMethodField;

            // Must run before PopulateTree, which places nodes by the ParentFieldNo and FieldNo
            // values recomputed here. Without this step, the rebuilt tree would show the shape
            // from before the drag.
            RearrangeSequence();
            // The result of ResetFieldName replaces the dragged field's name before the rebuild
            // prefixes names under their parents.
            tag.FieldName = _method.ResetFieldName(tag, tag.FieldName);
            PopulateTree(tag, _method);
            groupControlProperties.Enabled = CurrentField != null;
            InitialiseProperties(_method);
            _changed = true;
            ButtonUpdateMethodBody.Enabled = !_changed;
        }

        /// <summary>
        /// Enables the editors even when the new node has no field. In that case
        /// InitialiseProperties returns early and the old values stay.
        /// </summary>
        private void tlFields_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            groupControlProperties.Enabled = true;
            InitialiseProperties(_method);
        }

        /// <summary>
        /// Recorded for every mouse button, so Remove Field acts on whichever node was clicked
        /// last.
        /// </summary>
        private void tlFields_MouseDown(object sender, MouseEventArgs e)
        {
            _treeListHitInfo = tlFields.CalcHitInfo(e.Location);
        }

        /// <summary>
        /// Renames the focused field on every change. The tree caption is refreshed only on Leave.
        /// </summary>
        private void txtFieldName_EditValueChanged(object sender, EventArgs e)
        {
            if (CurrentField == null) return;
            CurrentField.FieldName = txtFieldName.Text;
            if (!_isInitialisingProperties)
            {
                _changed = true;
                ButtonUpdateMethodBody.Enabled = !_changed;
            }
        }

        private void txtFieldName_Leave(object sender, EventArgs e)
        {
            // Returns when the focused node's caption already shows the field's current names.
            // Only a mismatch triggers the rebuild.
            if (CurrentField == null || Equals(tlFields.FocusedNode.GetValue(0), $"{CurrentField.DisplayName} ({CurrentField.FieldName})")) return;

            if (CurrentField != null)
            {
                PopulateTree(CurrentField, _method);
                groupControlProperties.Enabled = CurrentField != null;
            }
        }


        private void txtFieldDisplayName_EditValueChanged(object sender, EventArgs e)
        {
            if (CurrentField == null) return;
            CurrentField.DisplayName = txtFieldDisplayName.Text;
            if (!_isInitialisingProperties)
            {
                _changed = true;
                ButtonUpdateMethodBody.Enabled = !_changed;
            }
        }

        /// <summary>
        /// Follows the same pattern as the field name, for DisplayName.
        /// </summary>
        private void txtFieldDisplayName_Leave(object sender, EventArgs e)
        {
            if (CurrentField == null || Equals(tlFields.FocusedNode.GetValue(0), $"{CurrentField.DisplayName} ({CurrentField.FieldName})")) return;

            if (CurrentField != null)
            {
                PopulateTree(CurrentField, _method);
                groupControlProperties.Enabled = CurrentField != null;
            }
        }

        /// <summary>
        /// Unlike the other editors, default-value edits don't set _changed.
        /// </summary>
        private void txtDefaultValue_EditValueChanged(object sender, EventArgs e)
        {
            if (CurrentField == null) return;
            CurrentField.DefaultValue = txtDefaultValue.Text;
        }

        #endregion

        #region Other

        /// <summary>
        /// Renumbers parentNode's subtree depth-first into list. Each field takes the current
        /// counters as FieldNo and Sequence, and its parent node's FieldNo, assigned earlier in the
        /// same walk, as ParentFieldNo. A node advances both counters once after itself, and once
        /// more if it has children. Root A with children a1 and a2 plus sibling B therefore gives
        /// A=1, a1=2, a2=3, B=5. The counters are passed by ref, so the caller continues after the
        /// subtree.
        /// </summary>
        private IList<RestMethodField> AddNodeToList(TreeListNode parentNode, IList<RestMethodField> list, ref int sequence, ref int fieldNumber)
        {
            foreach (TreeListNode node in parentNode.Nodes)
            {
                var field = node.Tag as RestMethodField;
                
                if (field != null)
                {
                    // Requires the parent node to carry a RestMethodField in its Tag.
                    var parentFieldNumber = ((RestMethodField)node.ParentNode.Tag).FieldNo;
                    field.FieldNo = fieldNumber;
                    field.ParentFieldNo = parentFieldNumber;
                    field.Sequence = sequence;
                    list.Add(field);
                }

                if (node.Nodes.Count > 0)
                {
                    sequence ++;
                    fieldNumber ++;
                    AddNodeToList(node, list, ref sequence, ref fieldNumber);
                }
              
                // Runs for every node, including nodes without a field, so untagged nodes still
                // use up a number.
                sequence ++;
                fieldNumber ++;

            }
            return list;
        }

        /// <summary>
        /// Appends field under parent, or at the root when parent is null. It then appends the
        /// field's children, found by a ParentFieldNo equal to this field's FieldNo, in FieldNo
        /// order.
        /// </summary>
        private void AddTreeListNode(TreeListNode parent, RestMethodField field)
        {
            // PopulateTree offers every field as a root, so fields already placed under a parent
            // must be skipped here.
            if (_addedFields.Contains(field) )
            {
                return;
            }
            
            // Prefixes a child's name with its parent's name and "___", unless that prefix is
            // already present. Parent "order" and child "id" give "order___id", and a child "sku"
            // under it becomes "order___id___sku". The new name is written into the field itself.
            if (parent != null && !field.FieldName.Contains(((RestMethodField)parent.Tag).FieldName + "___"))
            {
                field.FieldName = ((RestMethodField)parent.Tag).FieldName + "___" + field.FieldName;
            }
            var node = tlFields.AppendNode(new object[] {$"{field.DisplayName} ({field.FieldName})" }, parent);
            
            _addedFields.Add(field);
            node.Tag = field;

            // Scans bindingSource's list rather than restMethod.MethodFields, so it sees whichever
            // list RearrangeSequence or the add actions assigned last.
            foreach (var childField in ((IList<RestMethodField>)bindingSource.DataSource).OrderBy(t => t.FieldNo))
            {
                if (_addedFields.Contains(childField)) continue;
                // A ParentFieldNo of 0 means root, so a field whose FieldNo is 0 never gets
                // children here.
                if (childField.ParentFieldNo != 0 && childField.ParentFieldNo == field.FieldNo)
                {
                    AddTreeListNode(node, childField);
                }
            }
        }


        /// <summary>
        /// Swaps in the snapshot copies. They are separate objects, so edits made through the
        /// editors to the live fields don't reach them.
        /// </summary>
        private void HandleCancel()
        {
            _method.MethodFields = _oldRestMethodFields;
        }

        /// <summary>
        /// Loads the focused field into the editors. Setting each editor raises its change handler,
        /// which writes the same value back; the flag keeps those writes from marking the form
        /// dirty.
        /// </summary>
        private void InitialiseProperties(RestMethod restMethod)
        {
            if (CurrentField == null) return;

            //display properties. Properties must only display when a node is selected
            _isInitialisingProperties = true;
            txtFieldName.Text = CurrentField.FieldName;
            txtFieldDisplayName.Text = CurrentField.DisplayName;
            txtDefaultValue.Text = CurrentField.DefaultValue;

            // Shows the parent's FieldName, looked up by FieldNo in restMethod.MethodFields; an
            // unknown parent number shows blank.
            if (CurrentField.ParentFieldNo != 0)
            {
                if (restMethod.MethodFields.Any(t => t.FieldNo == CurrentField.ParentFieldNo))
                {
                    txtFieldParent.Text = restMethod.MethodFields.First(t => t.FieldNo == CurrentField.ParentFieldNo).FieldName;
                }
                else
                {
                    txtFieldParent.Text = string.Empty;
                }

                // Offers the "Subsidiary Map Line" type only for root fields. It is removed from
                // the combo when a child is focused and added back for a root.
                if (cmbValueType.Properties.Items.Contains("Subsidiary Map Line"))
                {
                    cmbValueType.Properties.Items.Remove("Subsidiary Map Line");
                }
            }
            else
            {
                txtFieldParent.Text = string.Empty;
                if (!cmbValueType.Properties.Items.Contains("Subsidiary Map Line"))
                {
                    cmbValueType.Properties.Items.Add("Subsidiary Map Line");
                }

            }
            // A value type outside these five leaves the combo selection as it was.
            switch (CurrentField.ValueType)
            {
                case JObjectType.jarray:
                    cmbValueType.SelectedItem = "Array";
                    break;
                case JObjectType.jobject:
                    cmbValueType.SelectedItem = "Object";
                    break;
                case JObjectType.jobjectArray:
                    cmbValueType.SelectedItem = "Object Array";
                    break;
                case JObjectType.jproperty:
                    cmbValueType.SelectedItem = "Property";
                    break;
                case JObjectType.subsidiary:
                    cmbValueType.SelectedItem = "Subsidiary Map Line";
                    break;
            }
            chkRequired.Checked = CurrentField.IsRequired;
            _isInitialisingProperties = false;
        }

        /// <summary>
        /// Called once from Load while _isLoading is set. PopulateTree then focuses the first node,
        /// so the editors start on the first field.
        /// </summary>
        private void InitializeForm()
        {
            txtProvider.Text = _provider.ProviderName;
            txtMethodName.Text = _method.MethodName;
            txtMethodUrl.Text = _method.MethodUrl;
            meMethodBody.Text = _method.MethodBody;
            PopulateTree(null, _method);
            groupControlProperties.Enabled = CurrentField != null;
            InitialiseProperties(_method);
        }

        /// <summary>
        /// Copies a namespace declaration onto parent in the working document, as an attribute in
        /// the reserved xmlns namespace with the same prefix, local name and value.
        /// </summary>
        private XmlAttribute CreateXmlAttribute(List<XmlNode> nodeList, XmlNode node, XmlNode parent)
        {
            var att = _xmlDocument.CreateAttribute(node.Prefix, node.LocalName, "http://www.w3.org/2000/xmlns/");
            att.InnerText = node.InnerText;
            parent.Attributes.Append(att);
            return att;
        }

        /// <summary>
        /// Copies node into _xmlDocument as an element with the same prefix, local name and
        /// namespace, so attributes also become child elements. Namespace declarations are the
        /// exception: CreateXmlAttribute copies them as attributes, and null is returned. With a
        /// parent, the element is appended to it; a one-entry path makes it the document root.
        /// Otherwise nodeList, the path from the root to node, is followed, and the element is
        /// appended to the match for its last-but-one entry.
        /// </summary>
        private XmlNode CreateXmlNode(List<XmlNode> nodeList, XmlNode node, XmlNode parent)
        {
            if (node.NodeType == XmlNodeType.Attribute)
            {
                // The xmlns test ignores case and matches on either the local name or the prefix.
                if (node.LocalName.ToLower().Contains("xmlns") || node.Prefix.ToLower().Contains("xmlns"))
                {
                    CreateXmlAttribute(nodeList, node, parent);
                    return null;
                }
            }

            var newXmlNode = _xmlDocument.CreateNode(XmlNodeType.Element, node.Prefix, node.LocalName, node.NamespaceURI);

            // Every copied element except declaration and processing-instruction types gets four
            // marker attributes: the source node type (for example "Element" or "Attribute"),
            // content "Text", required "false" and grouped "false".
            switch (node.NodeType)
            {
                case XmlNodeType.ProcessingInstruction:
                case XmlNodeType.XmlDeclaration:
                    break;
                default:
                    newXmlNode.Attributes.Append(GetAttribute("lanleRaXmlNodeType", node.NodeType.ToString()));
                    newXmlNode.Attributes.Append(GetAttribute("lanleRaXmlContent", "Text"));
                    newXmlNode.Attributes.Append(GetAttribute("lanleRaRequired", "false"));
                    newXmlNode.Attributes.Append(GetAttribute("lanleRaGrouped", "false"));
                    break;
            }



            if (parent != null)
            {
                parent.AppendChild(newXmlNode);
                return newXmlNode;
            }

            // Attributes always arrive with a parent, so from here on node is an element located
            // by its path.
            if (nodeList.Count == 1)
            {
                _xmlDocument.AppendChild(newXmlNode);
                return newXmlNode;
            }

            XmlNode child = null;

            XmlNodeList list = null;

            // Walks every entry except the last, which is the node being created. Each step
            // selects by local name under the previous match. When the result isn't a single node,
            // the first with the same prefix and namespace wins; no match, including an empty
            // result, returns null without adding anything.
            for (var i = 0; i < nodeList.Count - 1; i++)
            {
                list = list == null ? _xmlDocument.SelectNodes($"*[local-name()='{nodeList[i].LocalName}']") : child.SelectNodes($"*[local-name()='{nodeList[i].LocalName}']");

                if (list.Count == 1)
                {
                    child = list[0];
                }
                else
                {
                    bool found = false;
                    foreach (XmlNode item in list)
                    {
                        if (item.Prefix == nodeList[i].Prefix && item.NamespaceURI == nodeList[i].NamespaceURI)
                        {
                            child = item;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        return null;
                    }
                }
            }
            if (child == null)
            {
                return null;
            }

            child.AppendChild(newXmlNode);

            return newXmlNode;
        }

        /// <summary>
        /// Creates an attribute without a namespace in the working document. The value is set
        /// through InnerXml, so it is read as XML text rather than escaped.
        /// </summary>
        private XmlAttribute GetAttribute(string attName, string attValue)
        {
            var att = _xmlDocument.CreateAttribute(attName);
            att.InnerXml = attValue;
            return att;
        }

        /// <summary>
        /// Returns the highest Sequence among parentNode's direct children, or among the root
        /// nodes when parentNode is null; 0 when there are none or all are 0 or below. Children
        /// at 1, 3 and 2 give 3. Every child must carry a RestMethodField.
        /// </summary>
        private int GetMaxSequence(TreeListNode parentNode)
        {
            var maxSequence = 0;
            foreach (TreeListNode node in parentNode?.Nodes ?? tlFields.Nodes)
            {
                if (((RestMethodField)node.Tag).Sequence > maxSequence)
                {
                    maxSequence = ((RestMethodField)node.Tag).Sequence;
                }
            }

            return maxSequence;
        }


        /// <summary>
        /// Re-applies the deletion queue, then persists through _method.Save. On success it clears
        /// _changed, which re-enables body regeneration. HandleValidate always returns true, so
        /// this always saves.
        /// </summary>
        private bool HandleSave()
        {
            if (HandleValidate())
            {
                foreach (RestMethodField deletedField in _fieldstoRemove)
                {
                    _method.MethodFields.Remove(deletedField);
                }
                _method.Save();
                _changed = false;
                ButtonUpdateMethodBody.Enabled = !_changed;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns true, so HandleSave never stops before saving.
        /// </summary>
        private bool HandleValidate()
        {
            //method validation.
            return true;
        }

        /// <summary>
        /// Turns the working document into fields, replacing both the tree and MethodFields. It
        /// does nothing when no XML has been parsed into a root element.
        /// </summary>
        private void LoadTreeListFromFile()
        {
            if (_xmlDocument == null || _xmlDocument.DocumentElement == null) return;


            tlFields.Nodes.Clear();
            _method.MethodFields.Clear();

            // The root field is built without passing _method, unlike the child fields. It keeps
            // whatever FieldNo the constructor gives, and its children copy that as ParentFieldNo.
            var restMethodField = new RestMethodField();
            restMethodField.FieldName = _xmlDocument.DocumentElement.Name;
            restMethodField.DisplayName = _xmlDocument.DocumentElement.Name;

            var rootNode = tlFields.AppendNode(new object[] { $"{restMethodField.DisplayName} ({restMethodField.FieldName})" }, null);
            rootNode.Tag = restMethodField;
            _method.MethodFields.Add(restMethodField);

            // The working document holds only elements, so each child element loads as a field;
            // the marker attributes never become fields. Any failure is swallowed, which leaves
            // the fields added so far in MethodFields without reassigning the binding source.
            try
            {
                foreach (XmlNode node in _xmlDocument.DocumentElement.ChildNodes)
                {
                    LoadTreeListChildrenFromFile(node, rootNode);
                }
                bindingSource.DataSource = _method.MethodFields;
                tlFields.ExpandAll();
                
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Adds xmlNode as a field under treeNode, named by the node's qualified name, then
        /// recurses into its element children. ParentFieldNo is copied from the parent field's
        /// FieldNo. Nothing is renumbered here, so these links rest on the FieldNo values the
        /// constructor left.
        /// </summary>
        private void LoadTreeListChildrenFromFile(XmlNode xmlNode, TreeListNode treeNode)
        {
            if (xmlNode.NodeType == XmlNodeType.Attribute) return;

            var restMethodField = new RestMethodField(_method);
            restMethodField.FieldName = xmlNode.Name;
            restMethodField.DisplayName = xmlNode.Name;

            var subNode = tlFields.AppendNode(new object[] { $"{ restMethodField.DisplayName} ({ restMethodField.FieldName})" }, treeNode);


            if (treeNode != null)
            {
                var parentField = (RestMethodField)treeNode.Tag;
                restMethodField.ParentFieldNo = parentField.FieldNo;
            }
            else
            {
                restMethodField.ParentFieldNo = 0;
            }


            subNode.Tag = restMethodField;

            if (treeNode != null)
            {
                // The new node is already tagged and among treeNode's children, so its own
                // starting Sequence counts toward the maximum.
                restMethodField.Sequence = GetMaxSequence(treeNode) + 1;
            }

            _method.MethodFields.Add(restMethodField);



            // Only element children recurse, so text content never becomes a field.
            foreach (XmlNode child in xmlNode.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    LoadTreeListChildrenFromFile(child, subNode);
                }
            }
        }

        /// <summary>
        /// Copies the source tree into _xmlDocument and merges repeated element paths. For
        /// &lt;list&gt;&lt;item/&gt;&lt;item/&gt;&lt;/list&gt; only one item is created, because
        /// the second item's path already exists. Elements and attributes are recursed; text,
        /// comment and CDATA children are not.
        /// </summary>
        private void ParseXml(XmlNode node, XmlNode parent)
        {
            // XML declarations are skipped entirely.
            if (node.NodeType == XmlNodeType.XmlDeclaration)
            {
                if (node is XmlDeclaration)
                {
                    return;
                }
            }

            var current = node;
            XmlNode child = null;
            List<XmlNode> namespaceList = new List<XmlNode>();

            if (node.NodeType != XmlNodeType.Attribute)
            {
                namespaceList.Add(current);
                // Builds the path from the root down to node by walking up until the parent is the
                // document node, whose LocalName is "#document".
                while (current.ParentNode.LocalName != "#document")
                {
                    namespaceList.Insert(0, current.ParentNode);
                    current = current.ParentNode;
                }

                // The element is created only when its path isn't present yet. Otherwise child
                // stays null, and the attribute branch below then copies none of that element's
                // attributes.
                if (!XmlNodeExists(namespaceList))
                {
                    child = CreateXmlNode(namespaceList, node, null);
                }
            }
            else
            {
                //only create the attr if already not found in that node
                if(parent != null && parent.SelectNodes(node.LocalName).Count == 0)
                child = CreateXmlNode(namespaceList, node, parent);
            }

            // Attributes are created under child. Child nodes are placed by their path, so they
            // pass no parent.
            try
            {
                if (node.Attributes != null)
                {
                    foreach (XmlAttribute att in node.Attributes)
                    {
                        ParseXml(att, child);
                    }
                }

                foreach (XmlNode item in node.ChildNodes)
                {
                    if (item.NodeType != XmlNodeType.Text && item.NodeType != XmlNodeType.Comment && item.NodeType != XmlNodeType.CDATA)
                    {
                        ParseXml(item, null);
                    }
                }
            }
            catch (Exception)
            {
                // On any failure, a node whose inner markup mentions CDATA has its copy's content
                // marker switched to "CDATA".
                if (node.InnerXml.Contains("CDATA"))
                {
                    child.Attributes["lanleRaXmlContent"].InnerText = "CDATA";
                }
            }

        }

        /// <summary>
        /// Rebuilds the tree from bindingSource.DataSource, which is bound to
        /// restMethod.MethodFields only if nothing was bound yet. Fields are offered as roots in
        /// FieldNo order, and AddTreeListNode hangs each field's children under it. A field
        /// therefore lands under its parent only when the parent's FieldNo is lower: a child
        /// numbered 3 whose parent is 5 is placed at the root first. Afterwards the tree is
        /// expanded and selectedField is refocused when given.
        /// </summary>
        private void PopulateTree(RestMethodField selectedField, RestMethod restMethod)
        {
            tlFields.ClearNodes();
            _addedFields = new List<RestMethodField>();
            if (bindingSource.DataSource == null)
            {
                bindingSource.DataSource = restMethod.MethodFields;
            }
            foreach (var rootField in ((IList<RestMethodField>)bindingSource.DataSource).OrderBy(t => t.FieldNo))
            {
                AddTreeListNode(null, rootField);
            }

            // During Load, the first root is focused so the editors start on a field.
            if (_isLoading && tlFields.Nodes.Count > 0)
            {
                tlFields.FocusedNode = tlFields.Nodes[0];
            }

            tlFields.ExpandAll();

            // The focus is restored by object identity, found by scanning every node.
            var nodes = GetAllTreeNodes(new List<TreeListNode>());

            //ensure selected node remains selected
            if (selectedField != null)
            {
                foreach (var node in nodes)
                {
                    if (node.Tag != null && (RestMethodField) node.Tag == selectedField)
                    {
                        tlFields.FocusedNode = node;
                    }
                }
            }



        }

        /// <summary>
        /// Collects every node depth-first, each parent before its children. With no start node, it
        /// walks each root.
        /// </summary>
        private List<TreeListNode> GetAllTreeNodes(List<TreeListNode> treeListNodes, TreeListNode treeListNode = null)
        {
            if (treeListNode == null)
            {
                foreach (TreeListNode node in tlFields.Nodes)
                {
                    GetAllTreeNodes(treeListNodes, node);
                }
            }
            else
            {
                treeListNodes.Add(treeListNode);
                foreach (TreeListNode node in treeListNode.Nodes)
                {
                    GetAllTreeNodes(treeListNodes, node);
                }
            }


            return treeListNodes;
        }


        /// <summary>
        /// Renumbers all fields from the tree's current order and makes that list the binding
        /// source. Roots get ParentFieldNo 0, and AddNodeToList numbers descendants with the same
        /// counters. Both counters start at 1 and always move together, so every field ends with
        /// Sequence equal to FieldNo.
        /// </summary>
        private void RearrangeSequence()
        {
            IList<RestMethodField> list = new List<RestMethodField>();
            IList<RestMethodField> sublist = new List<RestMethodField>();
            var sequence = 1;
            var fieldNumber = 1;
            foreach (TreeListNode node in tlFields.Nodes)
            {
                var field = node.Tag as RestMethodField;

                if (field != null)
                {
                    field.ParentFieldNo = 0; //set to 0
                    field.Sequence = sequence;
                    field.FieldNo = fieldNumber;
                    list.Add(field);
                }

                if (node.Nodes.Count > 0)
                {
                    fieldNumber++;
                    sequence++;
                    sublist = AddNodeToList(node, list, ref sequence, ref fieldNumber);
                }

                fieldNumber++;
                sequence++;
            }

            // AddNodeToList appends into and returns this same list, so both branches assign the
            // full list. sublist stays empty only when no root has children.
            bindingSource.DataSource = sublist.Count == 0 ? list : sublist;
        }

        /// <summary>
        /// Adds fields for the properties of jToken under parent and returns the node to use as the
        /// current parent afterwards. For an array, only the first element is read, and only if it
        /// is an object; otherwise null is returned. A scalar returns parent unchanged. Field names
        /// come from the JSON path with "." turned into "___", and the display name is the property
        /// key.
        /// </summary>
        private TreeListNode Json2Tree(JToken jToken, TreeListNode parent = null)
        {
            JObject obj = null;
            if (jToken is JObject)
            {
                obj = (JObject)jToken;
            }
            else if (jToken is JArray)
            {
                JArray arr = (JArray)jToken;
                if (arr.HasValues)
                {
                    obj = arr.First as JObject;
                }
            }
            else
            {
                obj = new JObject();
            }

            if (obj == null) return null;


            foreach (KeyValuePair<string, JToken> kd in obj)
            {
                // A nested object becomes a jobject field, and recursion adds its properties as
                // children.
                if (kd.Value.Type.ToString() == "Object")
                {
                    var restMethodField = new RestMethodField(_method);

                    if (parent !=null && kd.Value.Path.Contains('[') && kd.Value.Path.Contains(']'))
                    {
                        // Drops the last [n] index from the path, so "items[0].city" becomes
                        // "items.city" and the field is named "items___city".
                        var jPath = kd.Value.Path.Remove(kd.Value.Path.LastIndexOf('['), (kd.Value.Path.LastIndexOf(']') - kd.Value.Path.LastIndexOf('[')) + 1);

                        restMethodField.FieldName = jPath.Replace(".", "___");
                        if (!jPath.Contains(((RestMethodField)parent.Tag).FieldName.Replace("___","."))) {
                            // Climbs until the parent's name, read back with dots, occurs in the
                            // path. The test is a plain substring match.
                            while (!jPath.Contains(((RestMethodField)parent.Tag).FieldName.Replace("___", ".")))
                            {
                                parent = parent.ParentNode;
                            }
                        }
                    }
                    else
                    {
                        restMethodField.FieldName = kd.Value.Path.Replace(".", "___");
                    }

                    restMethodField.DisplayName = kd.Key;
                    restMethodField.ValueType = JObjectType.jobject;
                    var objVal = (JObject)kd.Value;

                    if (parent == null)
                    {
                        restMethodField.ParentFieldNo = 0;
                    }
                    else
                    {
                        restMethodField.ParentFieldNo = ((RestMethodField)parent.Tag).FieldNo;  
                    }

                    parent = tlFields.AppendNode(new object[] { $"{restMethodField.DisplayName} ({restMethodField.FieldName})" }, parent);
                    parent.Tag = restMethodField;
                    _method.MethodFields.Add(restMethodField);

                    // The recursion returns the node it ended on. The next sibling goes under this
                    // object's own parent, or at the root when this property sits at the top level.
                    var child = Json2Tree(objVal, parent);

                    if (child != null)
                    {
                        restMethodField.Sequence = GetMaxSequence(parent.ParentNode) + 1;
                    }
                    if (!_method.MethodFields.Contains(restMethodField))
                        _method.MethodFields.Add(restMethodField);

                    
                
                    // A path equal to its key marks a top-level property, so the next sibling
                    // starts from the root again.
                    if(kd.Value.Path == kd.Key)
                    {
                        parent = null;
                    }
                    else
                    {
                        parent = parent.ParentNode;
                    }
                }
                else if (kd.Value.Type.ToString() == "Array")
                {
                    // For an array field, the first element decides the type. An object makes it
                    // jobjectArray and turns its properties into children; anything else makes it
                    // jarray. An empty array keeps the constructor's value type and returns parent
                    // to the array's own parent.
                    var restMethodField = new RestMethodField(_method);

                    if (parent != null && kd.Value.Path.Contains('[') && kd.Value.Path.Contains(']'))
                    {
                        var jPath = kd.Value.Path.Remove(kd.Value.Path.LastIndexOf('['), (kd.Value.Path.LastIndexOf(']') - kd.Value.Path.LastIndexOf('[')) + 1);

                        restMethodField.FieldName = jPath.Replace(".", "___");
                        if (!jPath.Contains(((RestMethodField)parent.Tag).FieldName.Replace("___", ".")))
                        {
                            while (!jPath.Contains(((RestMethodField)parent.Tag).FieldName.Replace("___", ".")))
                            {
                                parent = parent.ParentNode;
                            }
                        }
                    }
                    else
                    {
                        restMethodField.FieldName =  kd.Value.Path.Replace(".", "___");
                    }

                    restMethodField.DisplayName = kd.Key;
                    

                    // Top-level arrays go to the root even when parent still points elsewhere.
                    if (kd.Value.Path == kd.Key)
                    {
                        parent = null;
                    }

                    if (parent != null)
                    {
                        restMethodField.ParentFieldNo = ((RestMethodField)parent.Tag).FieldNo;
                    }

                    parent = tlFields.AppendNode(new object[] { $"{restMethodField.DisplayName} ({restMethodField.FieldName})" }, parent);
                    parent.Tag = restMethodField;

                    // Measured among the array's siblings, under its parent or at the root; the
                    // new node itself still has Sequence 0. Properties below do the same.
                    restMethodField.Sequence = GetMaxSequence(parent.ParentNode) + 1;

                    _method.MethodFields.Add(restMethodField);

                    if (kd.Value.HasValues)
                    {
                        JToken jValue = kd.Value[0];

                     

                        if (jValue.Type.ToString() == "Object")
                        {
                            restMethodField.ValueType = JObjectType.jobjectArray;
                            var objVal = (JObject)jValue;
                            // After the element's properties, parent moves to the node above
                            // wherever the recursion ended.
                            parent = Json2Tree(objVal, parent).ParentNode;
                        }
                        else
                        {
                            restMethodField.ValueType = JObjectType.jarray;
                            // A scalar array gets no children, and parent goes back to the array's
                            // own parent.
                            parent = parent.ParentNode;
                        }
                    }
                    else
                    {
                        parent = parent.ParentNode;
                    }
                }
                else
                {
                    // A scalar property becomes a jproperty field under the current parent.
                    var restMethodField = new RestMethodField(_method);
                    restMethodField.DisplayName = kd.Key;

                    if (parent != null && kd.Value.Path.Contains('[') && kd.Value.Path.Contains(']'))
                    {
                        var jPath = kd.Value.Path.Remove(kd.Value.Path.LastIndexOf('['), (kd.Value.Path.LastIndexOf(']') - kd.Value.Path.LastIndexOf('[')) + 1);

                        restMethodField.FieldName = jPath.Replace(".", "___");

                        if (!jPath.Contains(((RestMethodField)parent.Tag).FieldName.Replace("___", ".")))
                        {
                            while (!jPath.Contains(((RestMethodField)parent.Tag).FieldName.Replace("___", ".")))
                            {
                                parent = parent.ParentNode;
                            }
                        }
                    }
                    else
                    {
                        restMethodField.FieldName = kd.Value.Path.Replace(".", "___");

                        // Handles a parent left deeper by an earlier nested object. In
                        // {"order":{"customer":{"name":"x"},"total":5}}, parent is the customer
                        // node when "total" arrives; since "order.total" doesn't contain
                        // "order.customer", the loop climbs to the order node.
                        if (parent != null && !kd.Value.Path.Contains(((RestMethodField)parent.Tag).FieldName.Replace("___", ".")))
                        {
                            while (!kd.Value.Path.Contains(((RestMethodField)parent.Tag).FieldName.Replace("___", ".")))
                            {
                                parent = parent.ParentNode;
                            }
                        }
                    }

                    var subNode = tlFields.AppendNode(new object[] {$"{restMethodField.DisplayName} ({restMethodField.FieldName})" }, parent);
                    subNode.Tag = restMethodField;

                    restMethodField.Sequence = GetMaxSequence(parent) + 1;
                    restMethodField.ValueType = JObjectType.jproperty;

                    if (parent != null)
                    {
                        restMethodField.ParentFieldNo = ((RestMethodField)parent.Tag).FieldNo;
                    }
                    _method.MethodFields.Add(restMethodField);
                }
            }


            return parent;
        }

        /// <summary>
        /// Replaces the tree and fields with the structure of a JSON file.
        /// </summary>
        private void ReadJson(string jsonPath)
        {
            if (string.IsNullOrEmpty(jsonPath))
            {
                return;
            }

            try
            {
                tlFields.Nodes.Clear();
                _method.MethodFields.Clear();

                JToken jToken;
                using (var sr = File.OpenText(jsonPath))
                {
                    using (var jsonTextReader = new JsonTextReader(sr))
                    {
                        // Reads one complete JSON value from the file.
                        jToken = JToken.ReadFrom(jsonTextReader);

                    }
                }

                var node =  Json2Tree(jToken, null);
                
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // These run even after a failure, so the fields added before the failure are bound and
            // shown.
            bindingSource.DataSource = _method.MethodFields;
            tlFields.ExpandAll();
        }

        

        /// <summary>
        /// Loads an XML sample in two passes. ParseXml copies it into a new working document,
        /// merging repeated paths and tagging elements with marker attributes; LoadTreeListFromFile
        /// then turns that document into fields.
        /// </summary>
        private void ReadXml(string xmlPath)
        {
            if (string.IsNullOrEmpty(xmlPath))
            {
                return;
            }

            try
            {
                tlFields.Nodes.Clear();
                _xmlDocument = new XmlDocument();

                var doc = new XmlDocument();
                // With no resolver, XmlDocument doesn't fetch external DTDs or entities while
                // loading.
                doc.XmlResolver = null;
                doc.Load(xmlPath);

                foreach (var node in doc.ChildNodes)
                {
                    if (((XmlNode)node).NodeType == XmlNodeType.Element)
                        ParseXml((XmlNode)node, null);
                }

                // MethodFields is cleared inside LoadTreeListFromFile. If loading fails before
                // this call, the old fields remain while the tree is already empty.
                LoadTreeListFromFile();

            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Returns true when every entry of nodeList, the path from the root, matches step by step
        /// in the working document. When a step finds several matches, one with the same prefix and
        /// namespace is chosen.
        /// </summary>
        private bool XmlNodeExists(List<XmlNode> nodeList)
        {
            try
            {
                XmlNode child = null;
                foreach (var item in nodeList)
                {
                    // Queries by LocalName, as CreateXmlNode does, so elements in a namespace are
                    // found too. Any exception from the query counts as not found, so the caller
                    // creates the node.
                    XmlNodeList items = child == null ? _xmlDocument.SelectNodes($"*[local-name()='{item.LocalName}']") : child.SelectNodes($"*[local-name()='{item.LocalName}']");

                    if (items == null || items.Count == 0)
                    {
                        return false;
                    }

                    if (items.Count == 1)
                    {
                        child = items[0];
                    }
                    else
                    {
                        bool found = false;
                        foreach (XmlNode itm in items)
                        {
                            if (itm.Prefix == item.Prefix && itm.NamespaceURI == item.NamespaceURI)
                            {
                                child = itm;
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            return false;
                        }
                    }
                }

                return true;

            }
            catch (Exception)
            {
                //no need for an error toast here.
            }

            return false;
        }

        #endregion

        #region Properties
        /// <summary>
        /// The field of the focused node, or null when no node is focused or its Tag isn't a field.
        /// </summary>
        private RestMethodField CurrentField => tlFields.FocusedNode?.Tag as RestMethodField;

        #endregion


        /// <summary>
        /// Clears every property editor and reloads the method body memo from _method.MethodBody,
        /// so the memo's handler writes the same text back.
        /// </summary>
        private void ClearProperties()
        {
            txtFieldParent.Text = string.Empty;
            txtFieldName.Text = string.Empty;
            txtFieldDisplayName.Text = string.Empty;
            cmbValueType.Text = string.Empty;
            chkRequired.Checked = false;            
            txtDefaultValue.Text = string.Empty;
            meMethodBody.Text = _method.MethodBody;

        }

        /// <summary>
        /// Copies each field property by property into a new object built with the parameterless
        /// constructor. The RestMethod reference is shared, not copied.
        /// </summary>
        private void RecordCurrentMethodFields()
        {
            foreach (var field in _method.MethodFields)
            {
                var currentField = new RestMethodField();
                currentField.DefaultValue = field.DefaultValue;
                currentField.FieldNo = field.FieldNo;
                currentField.ParentFieldNo = field.ParentFieldNo;
                currentField.FieldBody = field.FieldBody;
                currentField.FieldType = field.FieldType;
                currentField.IsRequired = field.IsRequired;
                currentField.ShowAsLine = field.ShowAsLine;
                currentField.LineDescription = field.LineDescription;
                currentField.Sequence = field.Sequence;
                currentField.ValueType = field.ValueType;
                currentField.FieldName = field.FieldName;
                currentField.DisplayName = field.DisplayName;
                currentField.Id = field.Id;
                currentField.RestMethod = field.RestMethod;

                _oldRestMethodFields.Add(currentField);
            }
        }
    }
}
