/*
 * Builds a checkbox tree of an entity's properties and, recursively, of the properties of linked
 * XeroApi.Model types, then hands the ticked node tags back to the calling form. On Load a root
 * node for the entity is added, the query data source's Helper supplies a property table with Name
 * and Type columns, and PopulateFields walks it, giving each node a Tag built from its parent's
 * Tag and the property name. The earlier choices passed to the constructor decide which nodes
 * start ticked. On closing, by OK or any other way, the tree is walked again and the ticked Tags
 * replace the parent form's SelectedFields.
 */
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using XeroApi.Model;

namespace lanleRa.PelroTec.Connectors.Xero
{
    /// <summary>
    /// A form that exposes fields to select/unselect for an entity.
    /// </summary>
    public partial class FormEntityFieldSelection : Engine.PelroTecXtraForm
    {
        #region Private Variables

        /// <summary>
        /// The entity whose type is shown; only its runtime type and the property table the Helper
        /// builds from it are used.
        /// </summary>
        private ModelBase _entity;
        /// <summary>
        /// Counts how many direct children of the root node were ticked during population; when it
        /// equals the root's child count, the root itself is ticked.
        /// </summary>
        private int _mainCheckedNodesCount = 0;
        /// <summary>
        /// Root node of the tree; its Tag holds the full type name while its text drops the
        /// "XeroApi.Model." prefix, and PopulateFields uses that difference to tell the root apart
        /// from other parents.
        /// </summary>
        private TreeListNode _mainParent;
        /// <summary>
        /// Receives the ticked tags in SelectedFields when the form closes.
        /// </summary>
        private FormXeroQueryDataSource _parentForm;
        /// <summary>
        /// Holds the entity's own type name plus the names of its properties that are Xero types;
        /// filled in Load before population and emptied right after, so it only affects the tree
        /// built there.
        /// </summary>
        private List<string> _addedFields = new List<string>();
        /// <summary>
        /// Before closing it holds the earlier choices used to pre-tick nodes; an empty list, or
        /// one whose first entry is empty, ticks every node. FormClosing rebuilds it from the tree.
        /// </summary>
        private List<string> _selectedNodes = new List<string>();
        /// <summary>
        /// Provides the Helper that returns property tables and creates instances of linked types.
        /// </summary>
        private XeroQueryDataSource _xeroQueryDataSource;

        #endregion Private Variables

        #region Public Methods

        /// <summary>
        /// Initializes the <see cref="FormEntityFieldSelection"/> class.
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="entity"></param>
        /// <param name="selectedFields"></param>
        /// <param name="parentForm"></param>
        public FormEntityFieldSelection(XeroQueryDataSource dataSource, ModelBase entity, List<string> selectedFields, FormXeroQueryDataSource parentForm)
        {
            // Build Form
            InitializeComponent();

            // Set Private Variables
            _xeroQueryDataSource = dataSource;
            _entity = entity;
            _parentForm = parentForm;
            // The caller's list is only read here; FormClosing assigns a new list before
            // collecting, so the list passed in is never changed.
            _selectedNodes = selectedFields;
        }

        #endregion Public Methods
        #region Private Methods

        /// <summary>
        /// Order matters: the root node must exist before PopulateFields, because its Tag and
        /// identity steer how child tags are named and counted, and _addedFields must be filled
        /// first so linked types already listed at the top level are not repeated deeper down.
        /// </summary>
        private void FormEntityFieldSelection_Load(object sender, EventArgs e)
        {
            // Create Main Node
            _mainParent = treeListFields.AppendNode(new object[] { _entity.GetType().ToString().Replace("XeroApi.Model.", "") }, null);
            // The Tag keeps the namespace, so it contains "XeroApi.Model"; PopulateFields relies
            // on this to give the root's own fields unprefixed tags.
            _mainParent.Tag = _entity.GetType().ToString();

            // Get the entity properties
            DataTable propertiesDataTable = _xeroQueryDataSource.Helper.GetEntityProperties(_entity, true);
            // Reset so a repeated Load starts counting ticked root children from zero.
            _mainCheckedNodesCount = 0;
            _addedFields = new List<string>();

            // Add it to the added nodes list
            _addedFields.Add(_entity.GetType().Name);

            // For each row in the entity properties
            foreach (DataRow row in propertiesDataTable.Rows)
            {
                // If the name is of another Xero Entity
                if (row["Type"].ToString().Contains("XeroApi.Model"))
                {
                    // It has been added so don't bother adding it here
                    _addedFields.Add(row["Name"].ToString());
                }
            }

            // Populate the fields
            this.PopulateFields(_entity, propertiesDataTable, _mainParent);
            // Cleared once the tree is built, so the set only affects the tree built during Load.
            _addedFields = new List<string>();

            // Forcibly expand all the nodes
            treeListFields.ExpandAll();
        }

        /// <summary>
        /// Runs however the form is closed, so the parent form always receives the current ticks,
        /// not only after OK is clicked.
        /// </summary>
        private void FormEntityFieldSelection_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A fresh list, so the earlier choices are dropped and only what is ticked now is
            // returned.
            _selectedNodes = new List<string>();

            // Get the checked nodes
            foreach (TreeListNode node in treeListFields.Nodes)
            {
                // Get the selected Nodes
                if (node.Checked && !_selectedNodes.Contains(node.Tag.ToString())) _selectedNodes.Add(node.Tag.ToString());
                // Adds every ticked descendant of this root, whether or not the root itself is
                // ticked.
                GetSelectedNodes(node);
            }

            // Put the collection on the parent form
            _parentForm.SelectedFields = _selectedNodes;
        }

        /// <summary>
        /// Closing raises FormClosing, which is where the ticked fields are handed to the parent
        /// form.
        /// </summary>
        private void barButtonItemOk_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Close
            Close();
        }

        /// <summary>
        /// Gets the selected nodes.
        /// </summary>
        /// <param name="node"></param>
        private void GetSelectedNodes(TreeListNode node)
        {
            // Depth-first walk: a node's descendants are added before the node itself, so the
            // result is in post-order.
            foreach (TreeListNode subnode in node.Nodes)
            {
                // Recurse first so ticked grandchildren are kept even when their own parent is not
                // ticked.
                GetSelectedNodes(subnode);

                if (subnode.Checked)
                {
                    // Only ticked nodes contribute, and their Tag is the field identifier the
                    // parent form receives.
                    _selectedNodes.Add(subnode.Tag.ToString());
                }
            }
        }

        /// <summary>
        /// Populates the fields.
        /// </summary>
        /// <param name="mainEntity"></param>
        /// <param name="propertiesDataTable"></param>
        /// <param name="parentNode"></param>
        private void PopulateFields(ModelBase mainEntity, DataTable propertiesDataTable, TreeListNode parentNode = null)
        {
            // For each row in the entity properties
            foreach (DataRow row in propertiesDataTable.Rows)
            {
                // If the field is simple
                if (!row["Type"].ToString().Contains("XeroApi.Model"))
                {
                    // Start new new node reference
                    TreeListNode newNode;

                    // If there is a Parent Node
                    if (parentNode != null && !parentNode.Tag.ToString().Contains("XeroApi.Model"))
                    {
                        // If the parent node was added before
                        if (_addedFields.Contains(parentNode.Tag.ToString()))
                        {
                            // Special case for collection containers
                            if (parentNode.Tag.ToString() == "Options" || parentNode.Tag.ToString() == "LineItems" || parentNode.Tag.ToString() == "JournalLines"
                                || parentNode.Tag.ToString() == "CreditNotes" || parentNode.Tag.ToString() == "Payments" || parentNode.Tag.ToString() == "Receipts")
                            {
                                // If the field is simply the name of the parent Container, then skip it.
                                if (row["Name"].ToString().StartsWith(mainEntity.GetType().Name))
                                {
                                    // With a main entity of type Invoice, a row named InvoiceID
                                    // under a LineItems node matches this test and gets no node.
                                    continue;
                                }

                                // The trailing "s" is trimmed from the container name, so parent
                                // "LineItems" and field "Quantity" give "LineItem_Quantity".
                                newNode = treeListFields.AppendNode(new object[] { string.Format("{0}_{1}", parentNode.Tag.ToString().TrimEnd('s'), row["Name"]) }, parentNode);
                                newNode.Tag = string.Format("{0}_{1}", parentNode.Tag.ToString().TrimEnd('s'), row["Name"]);
                            }
                            else if (parentNode.Tag.ToString().EndsWith("Categories"))
                            {
                                // Create a new node reference
                                newNode = treeListFields.AppendNode(new object[] { string.Format("{0}_{1}", parentNode.Tag.ToString().Replace("ies", "y"), row["Name"]) }, parentNode);
                                // Every "ies" in the tag becomes "y", so parent
                                // "TrackingCategories" and field "Name" give
                                // "TrackingCategory_Name".
                                newNode.Tag = string.Format("{0}_{1}", parentNode.Tag.ToString().Replace("ies", "y"), row["Name"]);
                            }
                            // If the data is repeated. For the crazy criss-crossed connections.
                            else if (parentNode.Tag.ToString().EndsWith("_1") || parentNode.Tag.ToString().EndsWith("_2"))
                            {
                                // Remove the _1 and _2
                                parentNode.Tag = parentNode.Tag.ToString().Replace("_1", "").Replace("_2", "");

                                // Create the node
                                newNode = treeListFields.AppendNode(new object[] { $"{parentNode.Tag}_{row["Name"]}" }, parentNode);
                                // The parent's Tag was overwritten on the line above, so
                                // "Contact_1" becomes "Contact" for this child and for later
                                // children and tag checks; every "_1" and "_2" in the tag is
                                // removed, not only the trailing one.
                                newNode.Tag = $"{parentNode.Tag}_{row["Name"]}";
                            }
                            else
                            {
                                // Create a new node reference
                                newNode = treeListFields.AppendNode(new object[] { $"{parentNode.Tag}_{row["Name"]}" }, parentNode);
                                // Plain prefixing: parent Tag "Contact" and field "Name" give
                                // "Contact_Name".
                                newNode.Tag = $"{parentNode.Tag}_{row["Name"]}";
                            }
                        }
                        else
                        {
                            // Special case for collection containers
                            if (parentNode.Tag.ToString().EndsWith("Options") || parentNode.Tag.ToString().EndsWith("LineItems") || parentNode.Tag.ToString().EndsWith("JournalLines")
                                || parentNode.Tag.ToString().EndsWith("CreditNotes") || parentNode.Tag.ToString().EndsWith("Payments") || parentNode.Tag.ToString().EndsWith("Receipts"))
                            {
                                // Unlike the branch above, this test uses EndsWith, so a nested
                                // tag such as "X_LineItems" also counts as a collection container
                                // and becomes "X_LineItem_<field>".
                                newNode = treeListFields.AppendNode(new object[] { string.Format("{0}_{1}", parentNode.Tag.ToString().TrimEnd('s'), row["Name"]) }, parentNode);
                                newNode.Tag = string.Format("{0}_{1}", parentNode.Tag.ToString().TrimEnd('s'), row["Name"]);
                            }
                            else if (parentNode.Tag.ToString().EndsWith("Categories"))
                            {
                                // Create a new node reference
                                newNode = treeListFields.AppendNode(new object[] { string.Format("{0}_{1}", parentNode.Tag.ToString().Replace("ies", "y"), row["Name"]) }, parentNode);
                                // Same "ies" to "y" rule as above, applied to nested parents not
                                // listed among the top-level links.
                                newNode.Tag = string.Format("{0}_{1}", parentNode.Tag.ToString().Replace("ies", "y"), row["Name"]);
                            }
                            // If the data is repeated. For the crazy criss-crossed connections.
                            else if (parentNode.Tag.ToString().EndsWith("_1") || parentNode.Tag.ToString().EndsWith("_2"))
                            {
                                // Remove the _1 and _2
                                parentNode.Tag = parentNode.Tag.ToString().Replace("_1", "").Replace("_2", "");

                                // Create the node
                                newNode = treeListFields.AppendNode(new object[] { $"{parentNode.Tag}_{row["Name"]}" }, parentNode);
                                // Same rule as above: the parent's Tag loses its "_1" or "_2" for
                                // good before the child tag is built.
                                newNode.Tag = $"{parentNode.Tag}_{row["Name"]}";
                            }
                            else
                            {
                                // Create a new node reference
                                newNode = treeListFields.AppendNode(new object[] { $"{parentNode.Tag}_{row["Name"]}" }, parentNode);
                                // Nested fields keep the whole parent Tag as prefix, so tags grow
                                // one level at a time, such as "A_B_Field".
                                newNode.Tag = $"{parentNode.Tag}_{row["Name"]}";
                            }
                        }
                    }
                    // If the parent is one or the other
                    else if (parentNode != null && parentNode.Tag.ToString().StartsWith("LineItems"))
                    {
                        newNode = treeListFields.AppendNode(new object[] { string.Format("{0}_{1}", "LineItem", row["Name"]) }, parentNode);
                        newNode.Tag = string.Format("{0}_{1}", "LineItem", row["Name"]);
                    }
                    // Otherwise
                    else
                    {
                        // Create with no prefix
                        newNode = treeListFields.AppendNode(new object[] { row["Name"] }, parentNode);
                        // Fields directly under the root keep their bare property name as Tag,
                        // which is what the pre-tick test for root children compares against.
                        newNode.Tag = row["Name"];
                    }

                    // If the parent is the Entity
                    if (parentNode == _mainParent)
                    {
                        // selecting specific nodes in case of change.
                        if (_selectedNodes.Contains(row["Name"].ToString()) || _selectedNodes.Count == 0 || _selectedNodes[0] == string.Empty)
                        {
                            // Mark the node as selected
                            newNode.Checked = true;

                            // If the parent is the main Parent
                            if (parentNode == _mainParent)
                            {
                                // Only ticks of direct root children are counted, since the final
                                // check compares this count with the root's direct child count.
                                _mainCheckedNodesCount++;
                            }
                        }
                        else
                        {
                            // Mark the node as not selected
                            newNode.Checked = false;
                        }
                    }
                    else
                    {
                        // Check the Selected Fields List to see if this node should be added.
                        if (parentNode != null && (_selectedNodes.Contains(newNode.Tag.ToString()) || _selectedNodes.Count == 0 || _selectedNodes[0] == string.Empty))
                        {
                            // Mark the node as selected
                            newNode.Checked = true;

                            // If the parent is the main Parent
                            if (parentNode == _mainParent)
                            {
                                _mainCheckedNodesCount++;
                            }
                        }
                        else
                        {
                            // Mark the node as not selected
                            newNode.Checked = false;
                        }
                    }
                }
                // Otherwise, for connection nodes
                else
                {
                    // Create a new node reference
                    TreeListNode newNode = null;

                    // Make sure we are not adding the parent node
                    if (parentNode != null && mainEntity.GetType().ToString() == parentNode.Tag.ToString())
                    {
                        // Create the node with no prefix
                        newNode = treeListFields.AppendNode(new object[] { row["Name"] }, parentNode);
                        // A linked type directly under the root is tagged with its bare property
                        // name, which is also in _addedFields, so its own children take the first
                        // naming branch.
                        newNode.Tag = row["Name"];
                    }
                    else
                    {
                        // With no parent node, no node is created here; a null newNode is then
                        // passed on as the parent of any recursive population.
                        if (parentNode != null)
                        {
                            // Nested linked types already listed under the root are skipped, which
                            // stops the same link from being expanded again below other links.
                            if (_addedFields.Contains(row["Name"].ToString()))
                            {
                                // Skipping here also skips creating and recursing into the linked
                                // entity for this row.
                                continue;
                            }

                            // Create the node
                            newNode = treeListFields.AppendNode(new object[] { string.Format("{0}_{1}", parentNode.Tag.ToString().TrimEnd('s'), row["Name"]) }, parentNode);
                            // The parent's trailing "s" is trimmed before prefixing, so parent
                            // "Payments" and link "Invoice" give "Payment_Invoice".
                            newNode.Tag = string.Format("{0}_{1}", parentNode.Tag.ToString().TrimEnd('s'), row["Name"]);

                            // Check the Selected Fields List to see if this node should be added.
                            if (_selectedNodes.Contains($"{parentNode.Tag.ToString().TrimEnd('s')}_{row["Name"]}") || _selectedNodes.Count == 0 || _selectedNodes[0] == string.Empty)
                            {
                                // Mark the node as selected
                                newNode.Checked = true;

                                // If the parent is the main Parent
                                if (parentNode == _mainParent)
                                {
                                    _mainCheckedNodesCount++;
                                }
                            }
                            else
                            {
                                // Mark the node as not selected
                                newNode.Checked = false;
                            }
                        }
                    }

                    // If the parent is the Entity
                    if (parentNode == _mainParent)
                    {
                        // At the root level a row that produced no node has nothing to tick or
                        // expand, so the rest of this row is skipped.
                        if (newNode == null)
                        {
                            // Also skips creating the linked entity, so nothing is added under the
                            // root for this row.
                            continue;
                        }

                        // Check the Selected Fields List to see if this node should be added.
                        if (_selectedNodes.Contains(row["Name"].ToString()) || _selectedNodes.Count == 0 || _selectedNodes[0] == string.Empty)
                        {
                            // Mark the node as selected
                            newNode.Checked = true;

                            // If the parent is the main Parent
                            if (parentNode == _mainParent)
                            {
                                // Counted so that the root can be ticked when every direct child,
                                // fields and links alike, starts ticked.
                                _mainCheckedNodesCount++;
                            }
                        }
                        else
                        {
                            // Mark the node as not selected
                            newNode.Checked = false;
                        }
                    }

                    // Get the entity
                    ModelBase connectedEntity = _xeroQueryDataSource.Helper.CreateEntityFromList(row["Type"].ToString()) ?? _xeroQueryDataSource.Helper.CreateEntity(row["Type"].ToString());

                    // If the entity exists
                    if (connectedEntity != null)
                    {
                        // If this is a parent entity, skip
                        if (connectedEntity.GetType() == mainEntity.GetType())
                        {
                            // Only this row is skipped; the rest of the property table is still
                            // added at this level.
                            continue;
                        }

                        // Get the properties
                        DataTable connectedEntityPropertiesDataTable = _xeroQueryDataSource.Helper.GetEntityProperties(connectedEntity, true);

                        // Populate it
                        PopulateFields(mainEntity, connectedEntityPropertiesDataTable, newNode);
                    }
                }
            }

            // For the sake of cosmetics, go ahead and select the main parent node if all the subnodes are selected.
            if (_mainParent != null && parentNode == _mainParent && _mainParent.Nodes.Count == _mainCheckedNodesCount)
            {
                // Runs only at the end of the call for the root; since only root children raise
                // the count, it ticks the root once all of its direct children started ticked.
                _mainParent.Checked = true;
            }
        }

        #endregion Private Methods
    }
}
