/*
 * Shows and edits the property tree of one web-service parameter, which is stored as a flat list
 * of DataSourceParameterLine records linked by NodeId and ParentNodeId. On load, if the parameter
 * has no lines yet, the data source helper's "GetParameterProperties" call fills them.
 * BuildTreeView then turns the flat list into TreeList nodes whose Tag holds their line. Cell
 * editors are built fresh each time editing starts: the Type column gets a button for choosing a
 * derived class, adding an array member or removing one, and the Value column gets an enum
 * dropdown or a global-variable lookup. The button handlers change ParameterLines and the tree
 * together, so the two must stay in step; new NodeIds are always taken above the current maximum.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// Edits the DataSourceParameter passed to the constructor in place. Changes land in its
    /// ParameterLines as they happen, not when the form closes.
    /// </summary>
    public class FormParameterClass : PelroTecXtraForm
    {
        /// <summary>
        /// The parameter being edited. Its ParameterLines list is the one store that the tree
        /// mirrors and that every handler updates.
        /// </summary>
        private DataSourceParameter _dataSourceParameter;
        /// <summary>
        /// Only its Helper is used here. CallMethod is called by method name to fetch property
        /// lists, derived-class properties and enum values.
        /// </summary>
        private WebServiceQueryDataSource _dataSource;
        /// <summary>
        /// The line of the focused node, or of the node whose Value editor was built last.
        /// parameterValue_EditValueChanged writes typed values into it.
        /// </summary>
        private DataSourceParameterLine _currentLine;
        /// <summary>
        /// Running NodeId counter for AddArrayLine. It is seeded with the new member's id and
        /// incremented once per copied descendant.
        /// </summary>
        private int _sequenceNumber;
        private static readonly Font _boldCellFont = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

        private IContainer components;
        private TreeList treeList1;
        private TreeListColumn PropertyName;
        private TreeListColumn PropertyType;
        private TreeListColumn PropertyValue;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnSave;
        private BarButtonItem btnRefreshCache;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection imageCollection1;
        private BarButtonItem btnOption;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem1;
        private TextEdit txtReturnValue;
        private GroupControl groupControl1;
        private BarButtonItem btnExpand;
        private BarButtonItem btnCollapse;
        private TextEdit textEdit2;
        private TextEdit textEdit1;
        private LabelControl labelControl1;

        /// <summary>
        /// Only stores references. Loading lines and building the tree wait for the Load event.
        /// </summary>
        public FormParameterClass(WebServiceQueryDataSource dataSource, DataSourceParameter datasourceParameter)
        {
            InitializeComponent();
            _dataSourceParameter = datasourceParameter;
            _dataSource = dataSource;
        }

        /// <summary>
        /// Collects the PropertyType of each root line every time BuildTreeView runs. It is never
        /// cleared, so a cache refresh appends the roots again.
        /// </summary>
        private IList<string> _addedNodes = new List<string>();

        /// <summary>
        /// Asks the service for properties only when the parameter has no lines. Lines kept from an
        /// earlier session are shown as they are, values included.
        /// </summary>
        private void FormParameterClass_Load(object sender, EventArgs e)
        {
            if (_dataSourceParameter.ParameterLines == null || _dataSourceParameter.ParameterLines.Count == 0)
            {
                // Each returned line gets its DataSourceParameter back-reference set before it
                // joins the parameter's list.
                IList<DataSourceParameterLine> lines = _dataSource.Helper.CallMethod("GetParameterProperties", _dataSourceParameter.ParameterType, _dataSourceParameter.ParameterName, _dataSourceParameter.IsArray) as IList<DataSourceParameterLine>;
                foreach (DataSourceParameterLine line in lines)
                {
                    line.DataSourceParameter = _dataSourceParameter;
                    _dataSourceParameter.ParameterLines.Add(line);
                }
            }

            // Name and type are shown in read-only boxes above the tree.
            textEdit1.Text = _dataSourceParameter.ParameterName;
            textEdit2.Text = _dataSourceParameter.ParameterType;

            BuildTreeView();
        }

        /// <summary>
        /// Rebuilds the whole tree from ParameterLines. Any exception is swallowed, which can leave
        /// a partly built tree with no message.
        /// </summary>
        private void BuildTreeView()
        {
            try
            {
                treeList1.Nodes.Clear();
                // A ParentNodeId of 0 marks a top-level property. Roots are shown in NodeId order.
                IEnumerable<DataSourceParameterLine> lines = _dataSourceParameter.ParameterLines.Where(x => x.ParentNodeId == 0).OrderBy(x => x.NodeId);
                foreach (DataSourceParameterLine line in lines)
                {
                    _addedNodes.Add(line.PropertyType);

                    TreeListNode newNode = treeList1.AppendNode(new object[] { line.PropertyName, line.PropertyType, line.PropertyValue }, null);
                    newNode.Tag = line;

                    // Children of each root are found by scanning the full list for lines whose
                    // ParentNodeId equals the root's NodeId.
                    AddLinesToNode(newNode, _dataSourceParameter.ParameterLines.Where(x => x.ParentNodeId == line.NodeId).ToList());
                }

                treeList1.ExpandAll();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends lines depth-first under parentNode and tags each node with its line. Children
        /// keep list order, unlike roots, which are sorted. Each level rescans all of
        /// ParameterLines, so cost grows with the square of the line count.
        /// </summary>
        private void AddLinesToNode(TreeListNode parentNode, IList<DataSourceParameterLine> lines)
        {
            foreach (DataSourceParameterLine line in lines)
            {
                TreeListNode newPropertyNode = treeList1.AppendNode(new object[] { line.PropertyName, line.PropertyType, line.PropertyValue }, parentNode);
                newPropertyNode.Tag = line;

                AddLinesToNode(newPropertyNode, _dataSourceParameter.ParameterLines.Where(x => x.ParentNodeId == line.NodeId).ToList());
            }
        }

        /// <summary>
        /// Keeps _currentLine on the focused node's line. A node without a line Tag sets it to
        /// null.
        /// </summary>
        private void treeList1_AfterFocusNode(object sender, NodeEventArgs e)
        {
            _currentLine = e.Node.Tag as DataSourceParameterLine;
        }

        /// <summary>
        /// Styles only the Type column (absolute index 1). Lines with derived classes or arrays are
        /// drawn bold in the highlight colour, and that check wins over cyclic lines, which are
        /// drawn bold red. The same colours are used by the Type editor, so a cell looks alike
        /// shown and edited.
        /// </summary>
        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column.AbsoluteIndex == 1)
            {
                try
                {
                    if (e.Node.Tag == null)
                    {
                        return;
                    }
                    DataSourceParameterLine currentLine = e.Node.Tag as DataSourceParameterLine;

                    if (currentLine != null)
                    {
                        if (currentLine.DerivedClasses.Any() || currentLine.IsArray)
                        {
                            e.Appearance.ForeColor = SystemColors.Highlight;
                            e.Appearance.Font = _boldCellFont;
                        }
                        else if (currentLine.IsCyclic)
                        {
                            e.Appearance.ForeColor = Color.Red;
                            e.Appearance.Font = _boldCellFont;
                        }
                    }
                }

                catch { }
            }
        }

        /// <summary>
        /// Supplies a new repository item on each edit start: index 1 is Type and index 2 is Value.
        /// The Type editor has its text box disabled, so its single button is its only action. The
        /// checks run in a fixed order: derived classes, then array, then basic array member, then
        /// cyclic. A line that is both an array and has derived classes therefore gets only the
        /// "Derived" button.
        /// </summary>
        private void treeList1_CustomNodeCellEditForEditing(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column.AbsoluteIndex == 1)
            {
                if (e.Node.Tag == null)
                {
                    return;
                }

                RepositoryItemMRUEdit cmbParameterType = new RepositoryItemMRUEdit();
                // Drops the editor's default buttons so that only the action button chosen below
                // appears.
                cmbParameterType.Buttons.Clear();
                cmbParameterType.TextEditStyle = TextEditStyles.DisableTextEditor;

                DataSourceParameterLine currentLine = e.Node.Tag as DataSourceParameterLine;
                if (currentLine != null)
                {
                    if (currentLine.DerivedClasses.Any())
                    {
                        cmbParameterType.Appearance.ForeColor = SystemColors.Highlight;
                        cmbParameterType.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

                        EditorButton derivedButton = new EditorButton(ButtonPredefines.Plus);
                        // The Tag strings "Derived", "Add" and "Remove" are what
                        // parameterType_ButtonClick compares against, so they must match exactly.
                        derivedButton.Tag = "Derived";
                        cmbParameterType.Buttons.Add(derivedButton);
                    }
                    else if (currentLine.IsArray)
                    {
                        cmbParameterType.Appearance.ForeColor = SystemColors.Highlight;
                        cmbParameterType.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

                        EditorButton arrayButton = new EditorButton(ButtonPredefines.GlyphPreview);
                        arrayButton.Enabled = true;
                        arrayButton.Tag = "Add";
                        cmbParameterType.Buttons.Add(arrayButton);
                    }
                    else if (currentLine.IsBasicArrayMember)
                    {
                        EditorButton removeButton = new EditorButton(ButtonPredefines.Delete);
                        removeButton.Enabled = true;
                        removeButton.Tag = "Remove";
                        cmbParameterType.Buttons.Add(removeButton);
                    }

                    else if (currentLine.IsCyclic)
                    {
                        cmbParameterType.Appearance.ForeColor = Color.Red;
                        cmbParameterType.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    }

                    // The handler finds its target through treeList1.FocusedNode rather than from
                    // the editor.
                    cmbParameterType.ButtonClick += new ButtonPressedEventHandler(parameterType_ButtonClick);
                    e.RepositoryItem = cmbParameterType;
                }
            }

            // Value editor. A node without a line Tag throws on the next lines, and the catch
            // leaves the column's default editor in place.
            if (e.Column.AbsoluteIndex == 2)
            {
                try
                {
                    RepositoryItemMRUEdit editor = new RepositoryItemMRUEdit();
                    // Points _currentLine at the edited line so EditValueChanged writes into the
                    // right record.
                    _currentLine = e.Node.Tag as DataSourceParameterLine;

                    editor.EditValueChanged += new EventHandler(parameterValue_EditValueChanged);

                    // Enum values come from "GetEnums" with the property and underlying type.
                    // Typing is disabled and list items can't be removed, so only listed values
                    // can be chosen.
                    if (_currentLine.IsEnum)
                    {
                        editor.Tag = "Enum";
                        editor.NullText = string.Empty;
                        IEnumerable<string> enumOptions = (IEnumerable<string>)_dataSource.Helper.CallMethod("GetEnums", _currentLine.PropertyType, _currentLine.UnderlyingType);
                        
                        foreach (string value in enumOptions)
                        {
                            editor.Items.Add(value);
                        }

                        editor.TextEditStyle = TextEditStyles.DisableTextEditor;
                        editor.AllowRemoveMRUItems = false;
                        
                    }
                    else
                    {
                        editor.Buttons.Clear();
                        // Cyclic lines and lines with derived classes get a read-only value with
                        // no buttons.
                        if (_currentLine.IsCyclic || _currentLine.DerivedClasses.Count > 0)
                            editor.TextEditStyle = TextEditStyles.DisableTextEditor;
                        else
                        {
                            editor.Tag = "Normal";

                            // Only leaf nodes take a free value, typed or picked from global
                            // variables through the plus button. Nodes with children stay
                            // read-only.
                            if (e.Node.Nodes.Count == 0)
                            {
                                EditorButton plusButton = new EditorButton(ButtonPredefines.Plus);
                                editor.Buttons.Add(plusButton);

                                editor.TextEditStyle = TextEditStyles.Standard;
                                _currentLine = e.Node.Tag as DataSourceParameterLine;

                                editor.ButtonClick += new ButtonPressedEventHandler(parameterValue_ButtonClick);
                            }
                            else
                            {
                                editor.TextEditStyle = TextEditStyles.DisableTextEditor;
                            }
                        }
                    }
                    e.RepositoryItem = editor;
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens a lookup over the GlobalVariable table. It then copies whatever the editor holds
        /// afterwards into the line and the node's Value cell, whether or not a row was picked.
        /// </summary>
        private void parameterValue_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            MRUEdit btn = sender as MRUEdit;
            TreeListNode currentNode = treeList1.FocusedNode;
            DataSourceParameterLine parameterLine = currentNode.Tag as DataSourceParameterLine;

            if (btn != null)
            {
                // Tells the lookup to write result column 0 (Name) back into the clicked editor.
                List<ReturnToTextBoxOption> returnValues = new List<ReturnToTextBoxOption>() { new ReturnToTextBoxOption(btn, 0) };
                List<ColumnOption> columns = new List<ColumnOption>() { new ColumnOption("Name", "Name", true), new ColumnOption("Value", "Value", false) };

                Form frmLookup = new FormLookup(new DataTableLookupOption(EntityBase.ReturnSQLResults(@"select Name, Name as Value from GlobalVariable
                                                                        order by Name asc"), "Global Variable Lookup", "Variables", returnValues, columns));
                RoutineHelper.CentreWindowsForm(frmLookup, this);
                frmLookup.ShowDialog();

                parameterLine.PropertyValue = btn.EditValue == null ? null : btn.EditValue.ToString();
                currentNode[PropertyValue] = parameterLine.PropertyValue;
            }
        }

        /// <summary>
        /// Saves every change of the Value editor straight into _currentLine. Typed text is
        /// therefore kept without any other step.
        /// </summary>
        private void parameterValue_EditValueChanged(object sender, EventArgs e)
        {
            MRUEdit btn = sender as MRUEdit;

            if (btn != null && _currentLine != null)
            {
                _currentLine.PropertyValue = btn.EditValue.ToString();
            }
        }

        /// <summary>
        /// Dispatches on the clicked button's Tag and acts on the focused node and its line.
        /// </summary>
        private void parameterType_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            TreeListNode currentNode = treeList1.FocusedNode;
            DataSourceParameterLine parameterLine = currentNode.Tag as DataSourceParameterLine;

            MRUEdit btn = sender as MRUEdit;

            if (btn != null)
            {
                // Lists the line's derived class names in a one-column table. The lookup returns
                // the chosen name into the hidden txtReturnValue.
                if ((string)e.Button.Tag == "Derived")
                {
                    List<ReturnToTextBoxOption> returnValues = new List<ReturnToTextBoxOption>() { new ReturnToTextBoxOption(txtReturnValue, 0) };
                    List<ColumnOption> columns = new List<ColumnOption>() { new ColumnOption("BaseClassName", "Class Name", true) };

                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn() { ColumnName = "BaseClassName" });
                    foreach (DataSourceParameterLineDerived derived in parameterLine.DerivedClasses)
                    {
                        DataRow dtRow = dt.NewRow();
                        dtRow["BaseClassName"] = derived.BaseClassName;
                        dt.Rows.Add(dtRow);
                    }

                    Form frmDerived = new FormLookup(new DataTableLookupOption(dt, "Derived Class Lookup", "Derived Classes", returnValues, columns));
                    RoutineHelper.CentreWindowsForm(frmDerived, this);
                    txtReturnValue.Text = string.Empty;
                    frmDerived.ShowDialog();

                    // An empty return means nothing was chosen, and the tree is left unchanged.
                    if (string.IsNullOrEmpty(txtReturnValue.Text))
                    {
                        return;
                    }

                    string newPropertyType = txtReturnValue.Text;
                    // An array type keeps its suffix. For example, "Shape[]" with "Circle" chosen
                    // becomes "Circle[]".
                    if (parameterLine.PropertyType.Contains("[]"))
                    {
                        newPropertyType += "[]";
                    }

                    // Choosing the current type again does nothing, so existing children and
                    // values survive.
                    if (newPropertyType == parameterLine.PropertyType)
                    {
                        return;
                    }

                    string originalPropertyType = string.Empty;

                    try
                    {
                        // The new type is set before the call because the helper receives a Copy
                        // of this line and reads the new type from it.
                        originalPropertyType = parameterLine.PropertyType;
                        parameterLine.PropertyType = newPropertyType;

                        // The current highest NodeId is passed along with the copy. Every old
                        // descendant is removed from ParameterLines and the tree once the helper
                        // has returned, before the helper's lines are added.
                        int maxId = _dataSourceParameter.ParameterLines.Max(x => x.NodeId);

                        IList<DataSourceParameterLine> lines = _dataSource.Helper.CallMethod("GetParameterDerivedProperties", parameterLine.Copy(), maxId) as IList<DataSourceParameterLine>;

                        RemoveLines(_dataSourceParameter.ParameterLines.Where(x => x.ParentNodeId == parameterLine.NodeId).ToList());
                        currentNode.Nodes.Clear();

                        foreach (DataSourceParameterLine line in lines)
                        {
                            line.DataSourceParameter = _dataSourceParameter;
                            _dataSourceParameter.ParameterLines.Add(line);
                        }

                        AddLinesToNode(currentNode, lines);
                        currentNode[PropertyType] = parameterLine.PropertyType;
                        currentNode.Tag = parameterLine;
                        currentNode.ExpandAll();
                    }
                    catch (Exception ex)
                    {
                        MessageHelper.ShowDetail(string.Format("Could not create an instance of class {0}",txtReturnValue.Text), 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error, 
                            ex.Message);

                        try
                        {
                            parameterLine.PropertyType = originalPropertyType;
                        }
                        catch
                        {

                        }
                    }
                }
                else if ((string)e.Button.Tag == "Add")
                {
                    // New member id is one above the highest NodeId. For example, with a maximum
                    // of 12 the member gets 13.
                    int nodeId = _dataSourceParameter.ParameterLines.Max(x => x.NodeId) + 1;

                    // The array's first member serves as a template. The Remove branch refuses to
                    // delete the last member, which keeps a template available here.
                    DataSourceParameterLine headerArrayLine = _dataSourceParameter.ParameterLines.First(x => x.ParentNodeId == parameterLine.NodeId);
                    // The member copies the template's type details, is flagged as an addable
                    // basic array member and starts with no value.
                    DataSourceParameterLine arrayLineToAdd =
                        new DataSourceParameterLine()
                        {
                            PropertyName = headerArrayLine.PropertyName,
                            PropertyType = headerArrayLine.PropertyType,
                            BaseClassType = headerArrayLine.BaseClassType,
                            AllowAdd = true,
                            NodeId = nodeId,
                            ParentNodeId = parameterLine.NodeId,
                            HeaderPropertyType = headerArrayLine.HeaderPropertyType,
                            HeaderPropertyName = headerArrayLine.HeaderPropertyName,
                            IsEnum = headerArrayLine.IsEnum,
                            IsArray = headerArrayLine.IsArray,
                            IsBasicArrayMember = true,
                            DataSourceParameter = _dataSourceParameter,
                            UnderlyingType = headerArrayLine.UnderlyingType
                        };

                    IList<DataSourceParameterLine> originalLines = new List<DataSourceParameterLine>();
                    originalLines.Add(arrayLineToAdd);

                    // Seeds the counter so that copied descendants continue the numbering. In the
                    // example above, two template children become 14 and 15.
                    _sequenceNumber = nodeId;
                    AddArrayLine(originalLines, headerArrayLine, arrayLineToAdd);

                    // The member and its copied descendants join ParameterLines before the subtree
                    // is built from that list.
                    foreach (DataSourceParameterLine line in originalLines)
                    {
                        _dataSourceParameter.ParameterLines.Add(line);
                    }

                    TreeListNode newPropertyNode = treeList1.AppendNode(
                        new object[] { arrayLineToAdd.PropertyName, arrayLineToAdd.PropertyType, arrayLineToAdd.PropertyValue }, currentNode);
                    newPropertyNode.Tag = arrayLineToAdd;

                    AddLinesToNode(newPropertyNode, _dataSourceParameter.ParameterLines.Where(x => x.ParentNodeId == arrayLineToAdd.NodeId).ToList());
                    currentNode.ExpandAll();
                }
                else if ((string)e.Button.Tag == "Remove")
                {
                    // Counts siblings under the same array. A count of 1 means this is the last
                    // member, which must stay.
                    if(_dataSourceParameter.ParameterLines.Count(x => x.ParentNodeId == parameterLine.ParentNodeId) == 1)
                    {
                        MessageHelper.Show("You can't remove the last item in the Array.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (MessageHelper.Show("Are you sure you want to remove this Array member?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Removes the node first, then the member's descendants, then the member
                        // line itself.
                        treeList1.DeleteNode(currentNode);
                        RemoveLines(_dataSourceParameter.ParameterLines.Where(x => x.ParentNodeId == parameterLine.NodeId).ToList());
                        _dataSourceParameter.ParameterLines.Remove(parameterLine);
                    }
                }

                // Detaches this handler from the clicked editor after any button action.
                btn.ButtonClick -= new ButtonPressedEventHandler(parameterType_ButtonClick);
            }
        }

        /// <summary>
        /// Copies existingLine's subtree under newArrayLine depth-first, collecting the copies in
        /// arrayLineToAdd. NodeIds come from _sequenceNumber. Flags are copied from each source
        /// line, but values are not, so the new member starts empty.
        /// </summary>
        private void AddArrayLine(IList<DataSourceParameterLine> arrayLineToAdd, DataSourceParameterLine existingLine, DataSourceParameterLine newArrayLine)
        {
            IList<DataSourceParameterLine> linesForParent = _dataSourceParameter.ParameterLines.Where(x => x.ParentNodeId == existingLine.NodeId).ToList();
            // A line without children ends this branch of the recursion.
            if (linesForParent.Count > 0)
            {
                foreach (DataSourceParameterLine line in linesForParent)
                {
                    _sequenceNumber++;

                    DataSourceParameterLine arrayLine =
                        new DataSourceParameterLine()
                        {
                            PropertyName = line.PropertyName,
                            PropertyType = line.PropertyType,
                            BaseClassType = line.BaseClassType,
                            AllowAdd = line.AllowAdd,
                            NodeId = _sequenceNumber,
                            ParentNodeId = newArrayLine.NodeId,
                            HeaderPropertyType = line.HeaderPropertyType,
                            HeaderPropertyName = line.HeaderPropertyName,
                            IsEnum = line.IsEnum,
                            IsArray = line.IsArray,
                            IsBasicArrayMember = line.IsBasicArrayMember,
                            DataSourceParameter = _dataSourceParameter,
                            UnderlyingType = line.UnderlyingType
                        };

                    arrayLineToAdd.Add(arrayLine);

                    AddArrayLine(arrayLineToAdd, line, arrayLine);
                }
            }
        }

        /// <summary>
        /// Only closes the form. Edits already sit in the parameter's lines.
        /// </summary>
        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Removes descendants before each line. ToList snapshots each level, so removing from
        /// ParameterLines does not disturb the loop. A null argument does nothing.
        /// </summary>
        private void RemoveLines(IEnumerable<DataSourceParameterLine> lines)
        {
            if (lines == null)
            {
                return;
            }

            foreach (DataSourceParameterLine line in lines)
            {
                RemoveLines(_dataSourceParameter.ParameterLines.Where(x => x.ParentNodeId == line.NodeId).ToList());
                _dataSourceParameter.ParameterLines.Remove(line);
            }
        }

        /// <summary>
        /// After OK, discards every line, user values included, then fetches the service's property
        /// list again and rebuilds the tree.
        /// </summary>
        private void btnRefreshCache_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult dr = MessageHelper.Show("Refreshing the cache will clear all parameter properties. Do you wish to continue?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.OK)
            {
                // The list is emptied before fetching, so the new lines replace the old ones
                // rather than joining them.
                _dataSourceParameter.ParameterLines.Clear();
                treeList1.Nodes.Clear();

                IList<DataSourceParameterLine> lines = _dataSource.Helper.CallMethod("GetParameterProperties", _dataSourceParameter.ParameterType, _dataSourceParameter.ParameterName, _dataSourceParameter.IsArray) as IList<DataSourceParameterLine>;
                foreach (DataSourceParameterLine line in lines)
                {
                    line.DataSourceParameter = _dataSourceParameter;
                    _dataSourceParameter.ParameterLines.Add(line);
                }

                BuildTreeView();
            }
        }

        private void btnExpand_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.ExpandAll();
        }

        private void btnCollapse_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.CollapseAll();
        }

        /// <summary>
        /// Standard disposal of designer-created components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the tree events and Load, and makes the Name column read-only.
        /// txtReturnValue is hidden and disabled and serves only as the derived-class lookup
        /// target. Only Save, Refresh Cache, Expand and Collapse are linked on the bar, though more
        /// items are registered with the manager.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormParameterClass));
            treeList1 = new TreeList();
            PropertyName = new TreeListColumn();
            PropertyType = new TreeListColumn();
            PropertyValue = new TreeListColumn();
            barManager1 = new BarManager();
            bar1 = new Bar();
            btnSave = new BarButtonItem();
            btnRefreshCache = new BarButtonItem();
            btnExpand = new BarButtonItem();
            btnCollapse = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            imageCollection1 = new ImageCollection();
            btnOption = new BarButtonItem();
            barButtonItem2 = new BarButtonItem();
            barButtonItem1 = new BarButtonItem();
            txtReturnValue = new TextEdit();
            groupControl1 = new GroupControl();
            textEdit1 = new TextEdit();
            textEdit2 = new TextEdit();
            labelControl1 = new LabelControl();
            ((ISupportInitialize)(treeList1)).BeginInit();
            ((ISupportInitialize)(barManager1)).BeginInit();
            ((ISupportInitialize)(imageCollection1)).BeginInit();
            ((ISupportInitialize)(txtReturnValue.Properties)).BeginInit();
            ((ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)(textEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(textEdit2.Properties)).BeginInit();
            SuspendLayout();
            // 
            // treeList1
            // 
            treeList1.Columns.AddRange(new TreeListColumn[] { PropertyName, PropertyType, PropertyValue });
            treeList1.Dock = DockStyle.Fill;
            treeList1.Location = new Point(2, 21);
            treeList1.Name = "treeList1";
            treeList1.OptionsView.EnableAppearanceEvenRow = true;
            treeList1.Size = new Size(814, 491);
            treeList1.TabIndex = 12;
            treeList1.CustomNodeCellEditForEditing += new GetCustomNodeCellEditEventHandler(treeList1_CustomNodeCellEditForEditing);
            treeList1.AfterFocusNode += new NodeEventHandler(treeList1_AfterFocusNode);
            treeList1.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(treeList1_CustomDrawNodeCell);
            // 
            // PropertyName
            // 
            PropertyName.Caption = "Name";
            PropertyName.FieldName = "PropertyName";
            PropertyName.MinWidth = 32;
            PropertyName.Name = "PropertyName";
            PropertyName.OptionsColumn.AllowEdit = false;
            PropertyName.OptionsColumn.ReadOnly = true;
            PropertyName.Visible = true;
            PropertyName.VisibleIndex = 0;
            // 
            // PropertyType
            // 
            PropertyType.Caption = "Type";
            PropertyType.FieldName = "PropertyType";
            PropertyType.Name = "PropertyType";
            PropertyType.OptionsColumn.AllowSort = false;
            PropertyType.Visible = true;
            PropertyType.VisibleIndex = 1;
            // 
            // PropertyValue
            // 
            PropertyValue.Caption = "Value";
            PropertyValue.FieldName = "Value";
            PropertyValue.Name = "PropertyValue";
            PropertyValue.Visible = true;
            PropertyValue.VisibleIndex = 2;
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new BarItem[] { btnSave, btnRefreshCache, btnOption, barButtonItem2, barButtonItem1, btnExpand, btnCollapse });
            barManager1.MaxItemId = 18;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(btnSave),
                new LinkPersistInfo(btnRefreshCache, true),
                new LinkPersistInfo(btnExpand, true),
                new LinkPersistInfo(btnCollapse, true) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // btnSave
            // 
            btnSave.Caption = "Save";
            btnSave.Id = 0;
            btnSave.ImageIndex = 0;
            btnSave.Name = "btnSave";
            btnSave.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnSave.ItemClick += new ItemClickEventHandler(btnSave_ItemClick);
            // 
            // btnRefreshCache
            // 
            btnRefreshCache.Caption = "Refresh Cache";
            btnRefreshCache.Id = 3;
            btnRefreshCache.ImageIndex = 6;
            btnRefreshCache.Name = "btnRefreshCache";
            btnRefreshCache.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnRefreshCache.ItemClick += new ItemClickEventHandler(btnRefreshCache_ItemClick);
            // 
            // btnExpand
            // 
            btnExpand.Caption = "Expand All";
            btnExpand.Id = 16;
            btnExpand.Name = "btnExpand";
            btnExpand.ItemClick += new ItemClickEventHandler(btnExpand_ItemClick);
            // 
            // btnCollapse
            // 
            btnCollapse.Caption = "Collapse All";
            btnCollapse.Id = 17;
            btnCollapse.Name = "btnCollapse";
            btnCollapse.ItemClick += new ItemClickEventHandler(btnCollapse_ItemClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(842, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 610);
            barDockControlBottom.Size = new Size(842, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Size = new Size(0, 579);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(842, 31);
            barDockControlRight.Size = new Size(0, 579);
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            imageCollection1.Images.SetKeyName(0, "16_save.gif");
            imageCollection1.Images.SetKeyName(1, "clear1.gif");
            imageCollection1.Images.SetKeyName(2, "16_l_remove.gif");
            imageCollection1.Images.SetKeyName(3, "ico_18_administration.gif");
            imageCollection1.Images.SetKeyName(4, "New Add16.png");
            imageCollection1.Images.SetKeyName(5, "16_succeeded.png");
            // 
            // btnOption
            // 
            btnOption.Caption = "Options";
            btnOption.Id = 11;
            btnOption.ImageIndex = 7;
            btnOption.Name = "btnOption";
            btnOption.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItem2
            // 
            barButtonItem2.Caption = "Maintain Change Table Records";
            barButtonItem2.Id = 14;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem1
            // 
            barButtonItem1.Caption = "Schedule Maintenance";
            barButtonItem1.Id = 15;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // txtReturnValue
            // 
            txtReturnValue.Enabled = false;
            txtReturnValue.Location = new Point(198, 120);
            txtReturnValue.MenuManager = barManager1;
            txtReturnValue.Name = "txtReturnValue";
            txtReturnValue.Size = new Size(100, 20);
            txtReturnValue.TabIndex = 17;
            txtReturnValue.Visible = false;
            // 
            // groupControl1
            // 
            groupControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupControl1.Controls.Add(treeList1);
            groupControl1.Location = new Point(12, 84);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(818, 514);
            groupControl1.TabIndex = 22;
            groupControl1.Text = "Parameter Properties";
            // 
            // textEdit1
            // 
            textEdit1.Location = new Point(180, 43);
            textEdit1.MenuManager = barManager1;
            textEdit1.Name = "textEdit1";
            textEdit1.Properties.ReadOnly = true;
            textEdit1.Size = new Size(224, 20);
            textEdit1.TabIndex = 27;
            // 
            // textEdit2
            // 
            textEdit2.Location = new Point(403, 43);
            textEdit2.MenuManager = barManager1;
            textEdit2.Name = "textEdit2";
            textEdit2.Properties.ReadOnly = true;
            textEdit2.Size = new Size(318, 20);
            textEdit2.TabIndex = 28;
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(14, 46);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(147, 13);
            labelControl1.TabIndex = 29;
            labelControl1.Text = "Property Setup for Parameter:";
            // 
            // FormParameterClass
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(842, 610);
            Controls.Add(labelControl1);
            Controls.Add(textEdit2);
            Controls.Add(textEdit1);
            Controls.Add(groupControl1);
            Controls.Add(txtReturnValue);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            HelpContextKey = 200001;
            Name = "FormParameterClass";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Parameter Properties";
            Load += new EventHandler(FormParameterClass_Load);
            ((ISupportInitialize)(treeList1)).EndInit();
            ((ISupportInitialize)(barManager1)).EndInit();
            ((ISupportInitialize)(imageCollection1)).EndInit();
            ((ISupportInitialize)(txtReturnValue.Properties)).EndInit();
            ((ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)(textEdit1.Properties)).EndInit();
            ((ISupportInitialize)(textEdit2.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
