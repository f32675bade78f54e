/*
 * Edits an XML data source through a setup screen. The user browses for an XML file and an
 * optional transform, and the form copies each choice straight into the held data source object,
 * then resets its query text from HandleDefaultQueryString. After an XML file is picked,
 * ReadXmlFile loads the document and DisplayXml walks it recursively, adding one tree node per
 * distinct element path plus attribute nodes. TreeNodeExists and CreateTreeNode find parent nodes
 * by name. The _isLoading flag is set while Load fills the controls, so the change handlers copy
 * values without marking the map dirty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public partial class FormXmlQueryDataSource : PelroTecXtraForm
    {
        /// <summary>
        /// The data source being edited; every handler reads and writes it directly, so the
        /// two-argument constructor must have set it before the form loads.
        /// </summary>
        private XmlQueryDataSource _xmlDataSource;
        /// <summary>
        /// True only while Load runs InitialiseUI, so the CheckedChanged and EditValueChanged
        /// handlers fired by filling the controls leave Map.IsDirty alone.
        /// </summary>
        private bool _isLoading;

        public FormXmlQueryDataSource()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor - Uses an existing data source
        /// </summary>
        /// <param name="xmlDataSource">Existing XML file data source</param>
        /// <param name="creatingNew">Is this a new data source</param>
        public FormXmlQueryDataSource(XmlQueryDataSource xmlDataSource, bool creatingNew)
        {
            InitializeComponent();
            _xmlDataSource = xmlDataSource;
        }

        #region Helper Object Functions

        private void FormXmlDataSourceNew_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitialiseUI();
            _isLoading = false;
        }

        #endregion

        #region Controls

        #region fileLocationPdd.Popup

        private void txtXmlPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                AutoUpgradeEnabled = false,
                Filter = @"xml files (*.xml)|*.xml",
                CheckFileExists = true,
                CheckPathExists = true,
                Title = @"Select a xml file."
            };

            try
            {
                if (!string.IsNullOrEmpty(_xmlDataSource.Path))
                {
                    // Starts the dialog in the saved file's folder: for a Path of
                    // C:\data\orders.xml, the text up to the last backslash gives C:\data. A path
                    // with no backslash makes Substring throw, and the empty catch lets the dialog
                    // open at its default folder.
                    openFileDialog.InitialDirectory = _xmlDataSource.Path.Substring(0, _xmlDataSource.Path.LastIndexOf(@"\", StringComparison.InvariantCulture));
                }
            }
            catch
            {
            }

            // On cancel nothing is copied, but the steps below still run and rebuild the tree from
            // the path already held.
            var fileChosen = openFileDialog.ShowDialog() == DialogResult.OK;
            if (fileChosen)
            {
                txtXmlPath.Text = openFileDialog.FileName;
                _xmlDataSource.Path = txtXmlPath.Text;
            }

            openFileDialog.Dispose();

            try
            {
                // ReadXmlFile reloads from _xmlDataSource.Path, which was just updated, and any
                // load or parse error ends in the warning below; the query text is reset only when
                // a file was chosen, so a cancelled dialog keeps the existing query.
                ReadXmlFile();
                if (fileChosen && !string.IsNullOrEmpty(txtXmlPath.Text))
                {
                    _xmlDataSource.QueryText = _xmlDataSource.HandleDefaultQueryString();
                }
            }
            catch (Exception ex)
            {
                MessageHelper.Show("Unable to read file. " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void txtXslPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 is the browse button; the other button added in the designer is the Delete
            // button, handled by the else branch.
            if (e.Button.Index == 0)
            {
                var openFileDialog = new OpenFileDialog
                {
                    AutoUpgradeEnabled = false,
                    Filter = @"Transform files (*.xsl, *.xslt) | *.xsl; *.xslt",
                    CheckFileExists = true,
                    CheckPathExists = true,
                    Title = @"Select a transform file."
                };

                try
                {
                    if (!string.IsNullOrEmpty(_xmlDataSource.XslPath))
                    {
                        openFileDialog.InitialDirectory = _xmlDataSource.XslPath.Substring(0, _xmlDataSource.XslPath.LastIndexOf(@"\", StringComparison.InvariantCulture));
                    }
                }
                catch
                {
                }

                var fileChosen = openFileDialog.ShowDialog() == DialogResult.OK;
                if (fileChosen)
                {
                    txtXslPath.Text = openFileDialog.FileName;
                    _xmlDataSource.XslPath = txtXslPath.Text;
                }

                openFileDialog.Dispose();

                try
                {
                    // The default query is recomputed after a transform is picked, but only once
                    // an XML file has been chosen.
                    if (fileChosen && !string.IsNullOrEmpty(txtXmlPath.Text))
                    {
                        _xmlDataSource.QueryText = _xmlDataSource.HandleDefaultQueryString();
                    }
                }
                catch (Exception ex)
                {
                    MessageHelper.Show("Unable to read file. " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Clearing both the box and XslPath removes the transform; the EditValueChanged
                // handler then hides the Delete button.
                txtXslPath.Text = String.Empty;
                _xmlDataSource.XslPath = String.Empty;
                try
                {
                    if (!string.IsNullOrEmpty(txtXmlPath.Text))
                    {
                        _xmlDataSource.QueryText = _xmlDataSource.HandleDefaultQueryString();
                    }
                }
                catch (Exception ex)
                {
                    MessageHelper.Show("Unable to read file. " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void txtXslPath_EditValueChanged(object sender, EventArgs e)
        {
            // The Delete button at index 1 is shown only when there is a transform path to clear.
            if (!string.IsNullOrEmpty(txtXslPath.Text))
            {
                txtXslPath.Properties.Buttons[1].Visible = true;
            }
            else
            {
                txtXslPath.Properties.Buttons[1].Visible = false;
            }
        }
        #endregion

        #endregion

        #region Helper Methods
        private void InitialiseUI()
        {
            ShowExisting();
        }

        /// <summary>
        /// Shows all of the existing data source properties
        /// </summary>
        private void ShowExisting()
        {
            //Dont want to trip off the events
            txtXmlPath.Text = _xmlDataSource.Path;
            txtXslPath.Text = _xmlDataSource.XslPath;
            // Setting Checked fires cbAttributes_CheckedChanged, which writes the same value back
            // without marking the map dirty because _isLoading is true.
            cbAttributes.Checked = _xmlDataSource.IncludeAttributes;

            // Controls are enabled here only when a query text exists; otherwise they keep their
            // current state.
            if (_xmlDataSource.QueryText != String.Empty)
            {
                cbAttributes.Enabled = true;
                treeXml.Enabled = true;
            }
            // The file is read only when it still exists on disk, so a missing file leaves the
            // tree empty without an error.
            if (txtXmlPath.Text != string.Empty && File.Exists(txtXmlPath.Text))
            {
                try
                {
                    ReadXmlFile();
                    // The saved SelectLevel is reselected only when there is no query text.
                    if (_xmlDataSource.QueryText == String.Empty)
                    {
                        SetTreeView(_xmlDataSource.SelectLevel, treeXml.Nodes);
                    }
                }
                catch (Exception ex)
                {
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Shows the correct selected node in the tree
        /// </summary>
        private void SetTreeView(string nodeName, TreeNodeCollection nodes)
        {
            // Stops once any node is selected; a match deep in the tree also ends the outer loops
            // through the check after each recursive call.
            if (treeXml.SelectedNode != null)
            {
                return;
            }

            foreach (TreeNode invoiceHeaderNode in nodes)
            {
                // Matches on Name, which CreateTreeNode sets to the XML node name, so the first
                // match in depth-first order wins: if Order sits under both Orders and Archive,
                // the one added first is selected.
                if (invoiceHeaderNode.Name.ToString() == nodeName)
                {
                    treeXml.SelectedNode = invoiceHeaderNode;
                    return;
                }
                else if (invoiceHeaderNode.Nodes.Count > 0)
                {
                    SetTreeView(nodeName, invoiceHeaderNode.Nodes);
                    if (treeXml.SelectedNode != null)
                    {
                        return;
                    }
                }
            }
        }

        private void btnXmlPathLookup_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                AutoUpgradeEnabled = false,
                Filter = @"xml files (*.xml)|*.xml",
                CheckFileExists = true,
                CheckPathExists = true,
                Title =@"Select a xml file."
            };

            try
            {
                if (!string.IsNullOrEmpty(txtXmlPath.Text))
                {
                    // The initial folder is taken from the box text up to the last backslash or
                    // forward slash; if there is none, Substring throws and the empty catch keeps
                    // the default folder.
                    openFileDialog.InitialDirectory = txtXmlPath.Text.Substring(0, txtXmlPath.Text.LastIndexOfAny(new[] { '\\', '/' }));
                }
            }
            catch
            {
            }

            var fileChosen = openFileDialog.ShowDialog() == DialogResult.OK;
            if (fileChosen)
            {
                txtXmlPath.Text = openFileDialog.FileName;
                _xmlDataSource.Path = txtXmlPath.Text;
            }

            openFileDialog.Dispose();

            try
            {
                ReadXmlFile();
                if (fileChosen && !string.IsNullOrEmpty(txtXmlPath.Text))
                {
                    _xmlDataSource.QueryText = _xmlDataSource.HandleDefaultQueryString();
                }
            }
            catch (Exception ex)
            {
                MessageHelper.Show("Unable to read file. " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Reads and populates the xml file
        /// </summary>
        private void ReadXmlFile()
        {
            if (string.IsNullOrEmpty(_xmlDataSource.Path))
            {
                return;
            }

            // Clearing before the load means a failed load leaves the tree empty rather than
            // showing the previous file.
            treeXml.Nodes.Clear();
            var xdoc = new XmlDocument();
            xdoc.Load(_xmlDataSource.Path);
            treeXml.Nodes.Clear();
            // Each top-level child of the document, including the declaration, starts its own
            // recursive walk with no parent tree node.
            foreach (XmlNode node in xdoc.ChildNodes)
            {
                DisplayXml(node, null);
            }
        }

        /// <summary>
        /// Recursive overload function to populate the tree
        /// </summary>
        /// <param name="node"></param>
        /// <param name="treeNode"></param>
        private void DisplayXml(XmlNode node, TreeNode treeNode)
        {
            // Errors are swallowed at both levels, so a failure on one node drops that node's
            // subtree while the caller carries on with its siblings.
            try
            {
                //dont process the header - its not needed, and confusing the tree user.
                if (node.NodeType == XmlNodeType.XmlDeclaration)
                {
                    return;
                }

                XmlNode tempNode = node;
                TreeNode newTreeNode = null;

                //Create node list for root nodes etc.
                var nodeList = new List<string>();
                // Attributes take the other branch because their ParentNode is null, which would
                // make the name walk below throw.
                if (node.NodeType != XmlNodeType.Attribute)
                {

                    nodeList.Add(tempNode.Name);

                    // Builds the chain of names from the root down: for a Line element in
                    // Orders/Order/Line, nodeList becomes Orders, Order, Line.
                    while (tempNode.ParentNode.Name != "#document")
                    {
                        nodeList.Insert(0, tempNode.ParentNode.Name);
                        tempNode = tempNode.ParentNode;
                    }
                    // A repeated element whose path already exists gets no new tree node, so many
                    // Order elements show as one, and newTreeNode stays null for the repeats.
                    if (!TreeNodeExists(nodeList))
                    {
                        newTreeNode = CreateTreeNode(nodeList, node, treeNode);
                    }
                }
                else
                {
                    // An attribute is added only under a tree node created in this same call, and
                    // only once per name, so attributes are listed from the first element that
                    // created each path.
                    if (treeNode != null && treeNode.Nodes[node.Name] == null)
                    {
                        newTreeNode = CreateTreeNode(null, node, treeNode);
                    }
                }

                //Recursion to process the child nodes.
                try
                {
                    if (node.Attributes != null)
                    {
                        foreach (XmlAttribute attribute in node.Attributes)
                        {
                            DisplayXml(attribute, newTreeNode);
                        }
                    }
                    foreach (XmlNode xmlNode in node.ChildNodes)
                    {
                        // Children get a null parent because CreateTreeNode finds their parent
                        // from nodeList, which works since parents are always handled before their
                        // children.
                        DisplayXml(xmlNode, null);
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks to see if the Node already exists
        /// </summary>
        /// <param name="nodeList">List of tree nodes that are reqired to locate tree node</param>
        /// <returns>found is node is found</returns>
        private bool TreeNodeExists(List<string> nodeList)
        {
            try
            {
                TreeNode treeNode = null;
                for (int i = 0; i < nodeList.Count; i++)
                {
                    // Steps down one level per name using the collection's key lookup, starting at
                    // the tree's roots; a missing level returns false, and an empty list returns
                    // true.
                    treeNode = treeNode == null ? treeXml.Nodes[nodeList[i].ToString()] : treeNode.Nodes[nodeList[i].ToString()];
                    if (treeNode == null)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private TreeNode CreateTreeNode(List<string> nodeList, XmlNode node, TreeNode parent)
        {
            try
            {
                // Name is the key that TreeNodeExists and the parent walk below look up; Text is
                // only the label.
                var newTreeNode = new TreeNode(node.Name)
                {
                    Name = node.Name
                };

                switch (node.NodeType)
                {
                    case XmlNodeType.ProcessingInstruction:
                    case XmlNodeType.XmlDeclaration:
                        newTreeNode.Text = "< ?" + node.Name + " " + node.Value + "?>";
                        break;
                    case XmlNodeType.Element:
                        newTreeNode.Text = "< " + node.Name + ">";
                        break;
                    case XmlNodeType.Attribute:
                        newTreeNode.Text = "ATTRIBUTE: " + node.Name;
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                        // Text and CDATA content gets no tree node, so the tree shows structure
                        // only.
                        return null;
                    case XmlNodeType.Comment:
                        newTreeNode.Text = "";
                        break;
                }
                // A parent is passed only for attributes; elements find their parent from
                // nodeList.
                if (parent != null)
                {
                    parent.Nodes.Add(newTreeNode);
                    return newTreeNode;
                }
                else
                {
                    // A single-name list is a top-level node and goes straight into the tree's
                    // roots.
                    if (nodeList.Count == 1)
                    {
                        treeXml.Nodes.Add(newTreeNode);
                        return newTreeNode;
                    }


                    var nextTreeNode = (TreeNode)null;
                    // Walks every name except the last to reach the parent: for Orders, Order,
                    // Line it finds Orders, then Order, and adds Line under it. A missing level
                    // throws, and the catch returns null so nothing is added.
                    for (int i = 0; i < nodeList.Count - 1; i++)
                    {
                        if (nextTreeNode == null)
                        {
                            nextTreeNode = treeXml.Nodes[nodeList[i].ToString()];
                        }
                        else
                        {
                            nextTreeNode = nextTreeNode.Nodes[nodeList[i].ToString()];
                        }
                        if (nextTreeNode == null)
                        {
                            throw new Exception("Error creating TreeNode for " + node.Name);
                        }
                    }
                    nextTreeNode.Nodes.Add(newTreeNode);

                    return newTreeNode;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        private void cbAttributes_CheckedChanged(object sender, EventArgs e)
        {
            // IncludeAttributes is updated on every change, even during load; only the dirty flag
            // depends on _isLoading.
            _xmlDataSource.IncludeAttributes = cbAttributes.Checked;
            if (!_isLoading)
            {
                _xmlDataSource.Map.IsDirty = true;
            }
        }

        private void txtXmlPath_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                // A changed XML path marks the map dirty unless the form is still loading.
                _xmlDataSource.Map.IsDirty = true;
            }
        }
    }
}
