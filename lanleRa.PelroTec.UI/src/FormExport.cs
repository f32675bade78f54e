/*
 * Lets a user pick saved configuration items from a checkbox tree and write them out as encrypted
 * XML export files. On load, after a permission check, eight fixed root nodes are created and two
 * background workers start. One worker queries every item group and adds nodes through
 * treeExport.Invoke; the other animates a loading bar until the first finishes, then hides the
 * loading panel. Each added node keeps its entity in Tag, and checking a node checks or clears its
 * whole subtree. The export button gathers the checked entities into typed lists, then writes
 * either one file per entity or one combined file, each built as XML in the shared
 * _stringToEncrypt buffer and encrypted before writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.UI
{
    public partial class FormExport : PelroTecXtraForm
    {
        /// <summary>
        /// Loads the export items off the UI thread. It is created and started once from
        /// FormExport_Load, and the _update worker polls its IsBusy flag to know when loading has
        /// ended.
        /// </summary>
        private BackgroundWorker _worker;
        /// <summary>
        /// Drives the looping loading bar in panel1 while _worker runs; when it completes, the
        /// panel is hidden.
        /// </summary>
        private BackgroundWorker _update;
        /// <summary>
        /// Root nodes for the item groups, created in FormExport_Load before the workers start so
        /// worker_DoWork can attach children under them. The export handler reads these same nodes
        /// back. The map root must stay the first root appended, because maps are read from
        /// treeExport.Nodes[0].
        /// </summary>
        private TreeListNode _mapNode;
        private TreeListNode _constantNode;
        private TreeListNode _dataSourceNode;
        private TreeListNode _translationNode;
        private TreeListNode _templateNode;
        private TreeListNode _variableNode;
        private TreeListNode _defaultConnectionNode;
        /// <summary>
        /// Root for connector objects; its children are copies of each connector's ExportObject
        /// tree, and the export gathers checked leaves beneath them.
        /// </summary>
        private TreeListNode _connectorObjects;
        /// <summary>
        /// Name of the default-connection group element currently open in the single-file buffer,
        /// with spaces removed; empty means no DefaultConnections element is open.
        /// ExportDefaultConnectionsSingleFile sets it, and the single-file loop in
        /// btnExport_ItemClick resets it after each connector node.
        /// </summary>
        private string _connectionType = string.Empty;

        /// <summary>
        /// XML text being assembled for the file currently written. Separate-file mode replaces it
        /// for every file, while single-file mode keeps one instance that
        /// ExportDefaultConnectionsSingleFile also appends to, so that helper must only run while
        /// the combined buffer is current.
        /// </summary>
        private StringBuilder _stringToEncrypt;

        public FormExport()
        {
            InitializeComponent();
        }

        private void FormExport_Load(object sender, EventArgs e)
        {
            // Without the export permission CheckUser has already closed the form; returning here
            // means no root nodes are made and neither worker starts.
            if (!CheckUser())
            {
                return;
            }

            // Roots appear in the tree in this order. The map root comes first because
            // btnExport_ItemClick reads maps by index 0 rather than through _mapNode.
            _mapNode = treeExport.AppendNode(
                new object[] {"Maps"},
                null);

            _connectorObjects = treeExport.AppendNode(
                new object[] { "Connector Objects" },
                null);

            _constantNode = treeExport.AppendNode(
                new object[] { "Constants" },
                null);

            _dataSourceNode = treeExport.AppendNode(
                new object[] { "Real Time Data Sources" },
                null);

            _translationNode = treeExport.AppendNode(
                new object[] { "Translation Tables" },
                null);

            _templateNode = treeExport.AppendNode(
                new object[] { "Templates" },
                null);

            _variableNode = treeExport.AppendNode(
                new object[] { "User Variables" },
                null);

            _defaultConnectionNode = treeExport.AppendNode(
                new object[] { "Default Connections" },
                null);
            
            // The loader starts before the animator so the animator's loop can poll
            // _worker.IsBusy. If loading has already ended by the time that loop runs, it exits at
            // once and the panel is hidden straight away.
            InitialiseWorker();
            InitialiseUpdate();
        }

        private void FormExport_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        private void btnExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The path box is read-only, so an empty value means no file was chosen through the
            // browse dialog; in that case nothing is collected or written.
            if (txtFile.Text == string.Empty)
            {
                MessageHelper.Show(MessageHelper.MessageInformationCode.ExceptionErrorPleaseSupplyAFile, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // One list per entity kind. The three template lists and templateVariables are all
            // filled from the Templates root, and connectorList pairs each checked connector
            // leaf's caption with its Tag object.
            List<Map> mapList = new List<Map>();
            List<Constant> constantList = new List<Constant>();
            List<RealTimeDataSourceBase> dataSourceList = new List<RealTimeDataSourceBase>();
            List<TranslationTable> translationList = new List<TranslationTable>();
            List<ScriptTemplate> scriptTemplateList = new List<ScriptTemplate>();
            List<TaskSendMailTemplate> mailTemplateList = new List<TaskSendMailTemplate>();
            List<GlobalVariable> varList = new List<GlobalVariable>();
            List<MssqlCommandTemplate> commandTemplateList = new List<MssqlCommandTemplate>();
            // Variables from every checked template, with duplicates dropped through
            // List.Contains, which uses the type's own equality. Only the single-file branch
            // writes this combined list.
            List<TemplateVariable> templateVariables = new List<TemplateVariable>();
            List<KeyValuePair<string, object>> connectorList = new List<KeyValuePair<string, object>>();

            // Maps sit directly under the first root, so only its direct children are examined. A
            // checked map node contributes its Tag cast to Map.
            progressBar1.Properties.Maximum = treeExport.Nodes[0].Nodes.Count;
            foreach (TreeListNode mapParent in treeExport.Nodes[0].Nodes)
            {
                progressBar1.Increment(1);
                progressBar1.Refresh();

                if (mapParent.Checked)
                {
                    Map map = mapParent.Tag as Map;
                    mapList.Add(map);
                }
            }

            // Position is reset before each group so the bar restarts for that group's own count.
            progressBar1.Position = 0;

            // For each connector item, AddFinalNodeToList is called on each of its children and
            // scans their children. Checked leaves two or more levels below the connector item are
            // therefore collected, and the leaf caption is kept as the key used later in file
            // names.
            progressBar1.Properties.Maximum = _connectorObjects.Nodes.Count;
            foreach (TreeListNode connectorItem in _connectorObjects.Nodes)
            {
                IList<TreeListNode> nodeList = new List<TreeListNode>();
                foreach (TreeListNode childNode in connectorItem.Nodes)
                {
                    AddFinalNodeToList(nodeList, childNode);
                }

                foreach (TreeListNode childNode in nodeList)
                {
                    // Tag is stored as object; a Tag that is not an EntityBase becomes null here,
                    // and the single-file branch skips such entries.
                    EntityBase entityBase = childNode.Tag as EntityBase;
                    string nodeCaption = childNode.GetDisplayText(treeListColumn1);

                    connectorList.Add(new KeyValuePair<string, object>(nodeCaption, entityBase));
                }
            }

            progressBar1.Position = 0;
            progressBar1.Properties.Maximum = _constantNode.Nodes.Count;
            foreach (TreeListNode constantItem in _constantNode.Nodes)
            {
                progressBar1.Increment(1);
                progressBar1.Refresh();

                if (constantItem.Checked)
                {
                    Constant constant = constantItem.Tag as Constant;
                    constantList.Add(constant);
                }
            }

            progressBar1.Position = 0;
            // Data source trees are walked up to four levels below each connector parent. At every
            // level a node with children is descended into, and a childless node is taken if
            // checked. At the fourth level checked nodes are taken whether or not they have
            // children, and anything beneath them is not read.
            progressBar1.Properties.Maximum = _dataSourceNode.Nodes.Count;
            foreach (object connectorParent in _dataSourceNode.Nodes)
            {
                foreach (TreeListNode dataSourceFolder in ((TreeListNode)connectorParent).Nodes)
                {
                    if (dataSourceFolder.Nodes.Count > 0)
                    {
                        foreach (TreeListNode folder in dataSourceFolder.Nodes)
                        {
                            if (folder.Nodes.Count > 0)
                            {
                                foreach (TreeListNode dataSourceItem in folder.Nodes)
                                {
                                    if (dataSourceItem.Nodes.Count > 0)
                                    {
                                        foreach (TreeListNode node in dataSourceItem.Nodes)
                                        {
                                            if (node.Checked)
                                            {
                                                dataSourceList.Add(node.Tag as RealTimeDataSourceBase);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (dataSourceItem.Checked)
                                        {
                                            dataSourceList.Add(dataSourceItem.Tag as RealTimeDataSourceBase);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (folder.Checked)
                                {
                                    dataSourceList.Add(folder.Tag as RealTimeDataSourceBase);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (dataSourceFolder.Checked)
                        {
                            dataSourceList.Add(dataSourceFolder.Tag as RealTimeDataSourceBase);
                        }
                    }
                }
            }

            progressBar1.Position = 0;
            progressBar1.Properties.Maximum = _translationNode.Nodes.Count;
            foreach (TreeListNode translationParent in _translationNode.Nodes)
            {
                progressBar1.Increment(1);
                progressBar1.Refresh();

                if (translationParent.Checked)
                {
                    TranslationTable translation = translationParent.Tag as TranslationTable;
                    translationList.Add(translation);
                }
            }

            // Template groups are told apart only by caption text, which must match the captions
            // used when the groups are created in worker_DoWork. Each group sets the progress bar
            // to its own item count.
            foreach (TreeListNode templateItem in _templateNode.Nodes)
            {
                if (templateItem.Nodes.Count > 0)
                {
                    progressBar1.Position = 0;
                    progressBar1.Properties.Maximum = templateItem.Nodes.Count;

                    if (templateItem.GetValue(treeListColumn1).ToString() == "Script Templates")
                    {
                        foreach (TreeListNode templateParent in templateItem.Nodes)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            if (templateParent.Checked)
                            {
                                ScriptTemplate scriptTemplate = templateParent.Tag as ScriptTemplate;
                                scriptTemplateList.Add(scriptTemplate);

                                // Merging each checked template's variables into the shared list
                                // means a variable used by several templates appears only once in
                                // the combined file.
                                foreach (TemplateVariable templateFieldMap in scriptTemplate.TemplateVariables)
                                {
                                    if (!templateVariables.Contains(templateFieldMap))
                                    {
                                        templateVariables.Add(templateFieldMap);
                                    }
                                }
                            }
                        }
                    }

                    if (templateItem.GetValue(treeListColumn1).ToString() == "Mail Templates")
                    {
                        foreach (TreeListNode templateParent in templateItem.Nodes)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            if (templateParent.Checked)
                            {
                                TaskSendMailTemplate mailTemplate = templateParent.Tag as TaskSendMailTemplate;
                                mailTemplateList.Add(mailTemplate);

                                foreach (TemplateVariable mailFieldMapTemplate in mailTemplate.TemplateVariables)
                                {
                                    if (!templateVariables.Contains(mailFieldMapTemplate))
                                    {
                                        templateVariables.Add(mailFieldMapTemplate);
                                    }
                                }
                            }
                        }
                    }

                    if (templateItem.GetValue(treeListColumn1).ToString() == "Sql Command Templates")
                    {
                        foreach (TreeListNode templateParent in templateItem.Nodes)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            if (templateParent.Checked)
                            {
                                MssqlCommandTemplate commandTemplate = templateParent.Tag as MssqlCommandTemplate;
                                commandTemplateList.Add(commandTemplate);

                                foreach (TemplateVariable tempFieldMap in commandTemplate.TemplateVariables)
                                {
                                    if (!templateVariables.Contains(tempFieldMap))
                                    {
                                        templateVariables.Add(tempFieldMap);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            progressBar1.Position = 0;
            progressBar1.Properties.Maximum = _variableNode.Nodes.Count;
            foreach (TreeListNode variableItem in _variableNode.Nodes)
            {
                progressBar1.Increment(1);
                progressBar1.Refresh();

                if (variableItem.Checked)
                {
                    GlobalVariable variable = variableItem.Tag as GlobalVariable;
                    varList.Add(variable);
                }
            }

            // Recomputed for every file written; both branches derive it from the chosen path.
            string filename = string.Empty;

            // Separate-file mode writes one encrypted file per checked entity and one per checked
            // default-connection leaf, each overwriting any file already at that path.
            if (chkMultiple.Checked)
            {
                // create separate files
                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = mapList.Count;
                foreach (Map map in mapList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    // When the chosen path ends in .sce, Replace puts the kind tag and id in front
                    // of that extension text; otherwise they are appended and .sce is added. For
                    // example, export.sce with map id 7 gives export_MAP_7.sce, and a path of
                    // export gives the same name.
                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_MAP_" + map.Id + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_MAP_" + map.Id + ".sce";
                    }

                    // Each file holds the root element wrapping a single group element with one
                    // serialised entity, and the whole text is encrypted in one
                    // EncryptionHelper.EncryptStringAES call before it is written.
                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><Maps>");
                        _stringToEncrypt.Append(map.Serialise());
                        _stringToEncrypt.Append("</Maps></PelroTecBulkExport>");

                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = connectorList.Count;
                foreach (KeyValuePair<string, object> keyValuePair in connectorList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    // The file name part is the entity's ToString text after its last dot, or the
                    // whole text when there is no dot, because LastIndexOf returns -1 and adding 1
                    // gives 0. A value printing as A.B.Customer under a leaf captioned Main gives
                    // the suffix _Customer_Main.
                    if (keyValuePair.Value == null)
                    {
                        continue;
                    }

                    string objectName = keyValuePair.Value.ToString();
                    var testObject = objectName.Substring(objectName.LastIndexOf(".") + 1);

                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_" + testObject + "_" + keyValuePair.Key + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_" + testObject + "_" + keyValuePair.Key + ".sce";
                    }

                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><ConnectorObjects>");
                        EntityBase entity = keyValuePair.Value as EntityBase;
                        _stringToEncrypt.Append(entity.Serialise());
                        _stringToEncrypt.Append("</ConnectorObjects></PelroTecBulkExport>");

                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = constantList.Count;
                foreach (Constant constant in constantList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_CON_" + constant.Id + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_CON_" + constant.Id + ".sce";
                    }

                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><Constants>");
                        _stringToEncrypt.Append(constant.Serialise());
                        _stringToEncrypt.Append("</Constants></PelroTecBulkExport>");

                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = dataSourceList.Count;
                foreach (RealTimeDataSourceBase dataSource in dataSourceList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    // Real-time data sources get their name part from ExportFileName rather than
                    // from an id.
                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_REALTIME_" + dataSource.ExportFileName() + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_REALTIME_" + dataSource.ExportFileName() + ".sce";
                    }

                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><RealTimeDataSources>");
                        _stringToEncrypt.Append(dataSource.Serialise());
                        _stringToEncrypt.Append("</RealTimeDataSources></PelroTecBulkExport>");

                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = translationList.Count;
                foreach (TranslationTable translation in translationList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_TT_" + translation.Id + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_TT_" + translation.Id + ".sce";
                    }

                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><TranslationTables>");
                        _stringToEncrypt.Append(translation.Serialise());
                        _stringToEncrypt.Append("</TranslationTables></PelroTecBulkExport>");

                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = scriptTemplateList.Count;
                foreach (ScriptTemplate scriptTemplate in scriptTemplateList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    // Templates and user variables use Name in the file name. Two selected items
                    // of one kind with the same name map to the same path, so the later file
                    // replaces the earlier one.
                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_ST_" + scriptTemplate.Name + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_ST_" + scriptTemplate.Name + ".sce";
                    }

                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><ScriptTemplates>");
                        _stringToEncrypt.Append(scriptTemplate.Serialise());
                        // Unlike the combined file, each template file carries its own
                        // TemplateVariables element after the template group, and only when the
                        // template has variables.
                        _stringToEncrypt.Append("</ScriptTemplates>");

                        if (scriptTemplate.TemplateVariables.Count > 0)
                        {
                            _stringToEncrypt.Append("<TemplateVariables>");
                            foreach (TemplateVariable templateFieldMap in scriptTemplate.TemplateVariables)
                            {
                                _stringToEncrypt.Append(templateFieldMap.Serialise());
                            }
                            _stringToEncrypt.Append("</TemplateVariables>");
                        }

                        _stringToEncrypt.Append("</PelroTecBulkExport>");

                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = mailTemplateList.Count;
                foreach (TaskSendMailTemplate mailTemplate in mailTemplateList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_MT_" + mailTemplate.Name + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_MT_" + mailTemplate.Name + ".sce";
                    }

                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><MailTemplates>");
                        _stringToEncrypt.Append(mailTemplate.Serialise());
                        _stringToEncrypt.Append("</MailTemplates>");
                        if (mailTemplate.TemplateVariables.Count > 0)
                        {
                            _stringToEncrypt.Append("<TemplateVariables>");
                            foreach (TemplateVariable mailFieldMap in mailTemplate.TemplateVariables)
                            {
                                _stringToEncrypt.Append(mailFieldMap.Serialise());
                            }
                            _stringToEncrypt.Append("</TemplateVariables>");
                        }
                        _stringToEncrypt.Append("</PelroTecBulkExport>");
                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = commandTemplateList.Count;
                foreach (MssqlCommandTemplate commandTemplate in commandTemplateList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_CT_" + commandTemplate.Name + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_CT_" + commandTemplate.Name + ".sce";
                    }

                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><MssqlCommandTemplates>");
                        _stringToEncrypt.Append(commandTemplate.Serialise());
                        _stringToEncrypt.Append("</MssqlCommandTemplates>");

                        if (commandTemplate.TemplateVariables.Count > 0)
                        {
                            _stringToEncrypt.Append("<TemplateVariables>");
                            foreach (TemplateVariable mailFieldMap in commandTemplate.TemplateVariables)
                            {
                                _stringToEncrypt.Append(mailFieldMap.Serialise());
                            }
                            _stringToEncrypt.Append("</TemplateVariables>");
                        }
                        _stringToEncrypt.Append("</PelroTecBulkExport>");
                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = varList.Count;
                foreach (GlobalVariable variable in varList)
                {
                    progressBar1.Increment(1);
                    progressBar1.Refresh();

                    if (txtFile.Text.EndsWith(".sce"))
                    {
                        filename = txtFile.Text.Replace(".sce", "_GV_" + variable.Name + ".sce");
                    }
                    else
                    {
                        filename = txtFile.Text + "_GV_" + variable.Name + ".sce";
                    }

                    using (StreamWriter writer = new StreamWriter(filename))
                    {
                        _stringToEncrypt = new StringBuilder();
                        _stringToEncrypt.Append("<PelroTecBulkExport><UserVariables>");
                        _stringToEncrypt.Append(variable.Serialise());
                        _stringToEncrypt.Append("</UserVariables></PelroTecBulkExport>");

                        writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                    }
                }

                // Default connections are not gathered into a list. Each connector node's subtree
                // is walked, and every checked leaf with a Tag is written to its own file.
                progressBar1.Position = 0;
                progressBar1.Properties.Maximum = _defaultConnectionNode.Nodes.Count;
                foreach (TreeListNode connectorNode in _defaultConnectionNode.Nodes)
                {
                    ExportDefaultConnectionsMultiFile(connectorNode);
                }
            }
            else
            {
                // create one file
                if (txtFile.Text.EndsWith(".sce"))
                {
                    // Combined mode writes one file: the chosen path as is, or with .sce added
                    // when it does not already end with it.
                    filename = txtFile.Text;
                }
                else
                {
                    filename = txtFile.Text + ".sce";
                }

                // A single buffer collects every section. The file is created when the writer
                // opens, but it receives its content only once, after all sections are built and
                // encrypted.
                _stringToEncrypt = new StringBuilder();

                using (StreamWriter writer = new StreamWriter(filename))
                {
                    _stringToEncrypt.Append("<PelroTecBulkExport>");

                    // A group element is written only when its list is non-empty. The fixed order
                    // is maps, connector objects, constants, data sources, translation tables, the
                    // three template kinds, the shared template variables, user variables, then
                    // default connections.
                    if (mapList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = mapList.Count;
                        _stringToEncrypt.Append("<Maps>");
                        foreach (Map map in mapList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            _stringToEncrypt.Append(map.Serialise());
                        }
                        _stringToEncrypt.Append("</Maps>");
                    }

                    if (connectorList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = connectorList.Count;
                        _stringToEncrypt.Append("<ConnectorObjects>");
                        foreach (KeyValuePair<string, object> keyValuePair in connectorList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();
                            
                            EntityBase entity = keyValuePair.Value as EntityBase;
                            // Entries whose Tag was not an EntityBase are skipped, so the element
                            // holds only the entities that could be serialised.
                            if (entity != null)
                            {
                                _stringToEncrypt.Append(entity.Serialise());
                            }
                        }
                        _stringToEncrypt.Append("</ConnectorObjects>");
                    }

                    if (constantList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = constantList.Count;
                        _stringToEncrypt.Append("<Constants>");
                        foreach (Constant constant in constantList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            _stringToEncrypt.Append(constant.Serialise());
                        }
                        _stringToEncrypt.Append("</Constants>");
                    }

                    if (dataSourceList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = dataSourceList.Count;
                        _stringToEncrypt.Append("<RealTimeDataSources>");
                        foreach (RealTimeDataSourceBase dataSource in dataSourceList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            _stringToEncrypt.Append(dataSource.Serialise());
                        }
                        _stringToEncrypt.Append("</RealTimeDataSources>");
                    }

                    if (translationList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = translationList.Count;
                        _stringToEncrypt.Append("<TranslationTables>");
                        foreach (TranslationTable translation in translationList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            _stringToEncrypt.Append(translation.Serialise());
                        }
                        _stringToEncrypt.Append("</TranslationTables>");
                    }

                    if (scriptTemplateList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = scriptTemplateList.Count;
                        _stringToEncrypt.Append("<ScriptTemplates>");
                        foreach (ScriptTemplate scriptTemplate in scriptTemplateList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            _stringToEncrypt.Append(scriptTemplate.Serialise());
                        }
                        _stringToEncrypt.Append("</ScriptTemplates>");
                    }

                    if (mailTemplateList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = mailTemplateList.Count;
                        _stringToEncrypt.Append("<MailTemplates>");
                        foreach (TaskSendMailTemplate mailTemplate in mailTemplateList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            _stringToEncrypt.Append(mailTemplate.Serialise());
                        }
                        _stringToEncrypt.Append("</MailTemplates>");
                    }

                    if (commandTemplateList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = commandTemplateList.Count;
                        _stringToEncrypt.Append("<MssqlCommandTemplates>");
                        foreach (MssqlCommandTemplate commandTemplate in commandTemplateList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();
                            _stringToEncrypt.Append(commandTemplate.Serialise());

                        }
                        _stringToEncrypt.Append("</MssqlCommandTemplates>");
                    }

                    // All collected template variables go into one shared element after every
                    // template group, not beside each template as in separate-file mode.
                    if (templateVariables.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = templateVariables.Count;
                        _stringToEncrypt.Append("<TemplateVariables>");
                        foreach (TemplateVariable tempFieldMap in templateVariables)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            _stringToEncrypt.Append(tempFieldMap.Serialise());
                        }
                        _stringToEncrypt.Append("</TemplateVariables>");
                    }

                    if (varList.Count > 0)
                    {
                        progressBar1.Position = 0;
                        progressBar1.Properties.Maximum = varList.Count;
                        _stringToEncrypt.Append("<UserVariables>");
                        foreach (GlobalVariable variable in varList)
                        {
                            progressBar1.Increment(1);
                            progressBar1.Refresh();

                            _stringToEncrypt.Append(variable.Serialise());
                        }
                        _stringToEncrypt.Append("</UserVariables>");
                    }

                    // For each connector node, the helper opens the DefaultConnections and group
                    // elements as needed. This loop then closes the last open group and
                    // DefaultConnections, and clears _connectionType so the next connector node
                    // starts a fresh DefaultConnections element. A connector node with no checked
                    // leaves adds nothing, because _connectionType stays empty.
                    foreach (TreeListNode connectorNode in _defaultConnectionNode.Nodes)
                    {
                        ExportDefaultConnectionsSingleFile(connectorNode, writer);
                        if (_connectionType != string.Empty)
                        {
                            _stringToEncrypt.AppendFormat("</{0}></DefaultConnections>",_connectionType);
                        }

                        _connectionType = string.Empty;
                    }

                    // The root is closed only after every section is appended, and the whole text
                    // is encrypted in one call.
                    _stringToEncrypt.Append("</PelroTecBulkExport>");
                    writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                }
            }

            // The success message follows either branch; an exception from serialising, encrypting
            // or file access leaves the handler before reaching it.
            MessageHelper.Show(MessageHelper.MessageInformationCode.ExportCompletedSuccessfully, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void chkMultiple_CheckedChanged(object sender, EventArgs e)
        {
        }   

        /// <summary>
        /// Walks the subtree depth first, children before the node itself, and writes a file only
        /// for a childless, checked node that carries a Tag. Both the file name and the wrapping
        /// group element use the parent's caption with spaces removed. For a parent captioned Main
        /// Link and a leaf captioned Prod, export.sce gives export_DEF_MainLink_Prod.sce,
        /// containing DefaultConnections and MainLink elements around the leaf's Tag text.
        /// </summary>
        private void ExportDefaultConnectionsMultiFile(TreeListNode node)
        {
            foreach (TreeListNode childNode in node.Nodes)
            {
                ExportDefaultConnectionsMultiFile(childNode);
            }

            if (node.Nodes.Count == 0 && node.Checked && node.Tag != null)
            {
                string fileName;
                if (txtFile.Text.EndsWith(".sce"))
                {
                    fileName = txtFile.Text.Replace(".sce", "_DEF_" + node.ParentNode.GetValue(treeListColumn1).ToString().Replace(" ", "") + "_" + node.GetValue(treeListColumn1) + ".sce");
                }
                else
                {
                    fileName = txtFile.Text + "_DEF_" + node.ParentNode.GetValue(treeListColumn1).ToString().Replace(" ", "") + "_" + node.GetValue(treeListColumn1) + ".sce";
                }

                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    _stringToEncrypt = new StringBuilder();
                    _stringToEncrypt.AppendFormat("<PelroTecBulkExport><DefaultConnections><{0}>", node.ParentNode.GetValue(treeListColumn1).ToString().Replace(" ", ""));
                    // The Tag's ToString text is inserted unchanged between the group tags.
                    _stringToEncrypt.Append(node.Tag.ToString());
                    _stringToEncrypt.AppendFormat("</{0}></DefaultConnections></PelroTecBulkExport>", node.ParentNode.GetValue(treeListColumn1).ToString().Replace(" ", ""));

                    writer.Write(EncryptionHelper.EncryptStringAES(_stringToEncrypt.ToString()));
                }
            }
        }

        /// <summary>
        /// Appends the subtree's checked leaves to _stringToEncrypt in pre-order, grouped by their
        /// parent's caption with spaces removed. When that caption differs from _connectionType,
        /// the open group is closed, or DefaultConnections is opened if nothing is open yet, and a
        /// new group element starts. Consecutive leaves under the same parent share one group. The
        /// caller must close the last group and DefaultConnections and then reset _connectionType.
        /// </summary>
        private void ExportDefaultConnectionsSingleFile(TreeListNode node, StreamWriter writer)
        {
            if (node.Checked && node.Nodes.Count == 0 && node.Tag != null)
            {
                // With checked leaves under parents Main Link, Main Link and Backup in that order,
                // the buffer gets DefaultConnections, MainLink, leaf, leaf, closing MainLink,
                // Backup, leaf. The caller then adds the closing Backup and DefaultConnections
                // tags.
                if (_connectionType != node.ParentNode.GetValue(this.treeListColumn1).ToString().Replace(" ", ""))
                {
                    if (_connectionType != string.Empty)
                    {
                        _stringToEncrypt.AppendFormat("</{0}>", _connectionType);
                    }
                    else
                    {
                        _stringToEncrypt.Append("<DefaultConnections>");
                    }
                    _stringToEncrypt.AppendFormat("<{0}>", node.ParentNode.GetValue(this.treeListColumn1).ToString().Replace(" ", ""));
                    _connectionType = node.ParentNode.GetValue(this.treeListColumn1).ToString().Replace(" ", "");
                }

                _stringToEncrypt.Append(node.Tag.ToString());
            }

            foreach (TreeListNode childNode in node.Nodes)
            {
                ExportDefaultConnectionsSingleFile(childNode, writer);
            }
        }

        /// <summary>
        /// Checking or clearing a node copies its state to every descendant: direct children here,
        /// deeper levels through MarkUnMarkNodes. A parent's own check state is not changed when
        /// its children change.
        /// </summary>
        private void treeExport1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (e.Node.Nodes != null && e.Node.Nodes.Count > 0)
            {
                foreach (TreeListNode childItem in e.Node.Nodes)
                {
                    // Children are set before MarkUnMarkNodes runs on them, so the whole branch
                    // ends with the clicked node's state.
                    childItem.Checked = e.Node.Checked;
                    if (childItem.Nodes.Count > 0)
                    {
                        MarkUnMarkNodes(childItem, e.Node.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// The path box is read-only, so this dialog is the only way to set the path. With
        /// CheckFileExists off, the OpenFileDialog accepts a new file name; the filter lists only
        /// .sce files, and the export adds the extension itself when it is missing.
        /// </summary>
        private void txtFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog saveFile = new OpenFileDialog();
            try
            {
                if (!string.IsNullOrEmpty(txtFile.Text))
                {
                    // Opens the dialog in the folder of the current path. A path with no backslash
                    // makes LastIndexOf return -1, Substring then throws, and the empty catch
                    // ignores it so the dialog opens in its default folder.
                    saveFile.InitialDirectory = txtFile.Text.Substring(0, txtFile.Text.LastIndexOf("\\" ,StringComparison.InvariantCulture));
                }
            }
            catch
            {
            }
            saveFile.AutoUpgradeEnabled = false;
            saveFile.CheckFileExists = false;
            saveFile.Title = "Export to File.";
            saveFile.Filter = "PelroTec Export Files|*.sce";
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = saveFile.FileName;
            }
        }

        /// <summary>
        /// Runs once the animator's loop ends, which happens after _worker stops being busy; hiding
        /// panel1 reveals the loaded tree.
        /// </summary>
        private void update_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panel1.Visible = false;
        }   

        /// <summary>
        /// Raised on the UI thread for every tick. The bar steps by 5 and returns to 0 after
        /// reaching 100, giving a looping animation: 95, 100, then 0 and 5.
        /// </summary>
        private void update_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (progressBar2.Position == 100)
            {
                progressBar2.Position = 0;
            }
            progressBar2.Increment(5);
            Refresh();
        }

        /// <summary>
        /// Polls the loader every 500 ms and reports a tick each time, so the animation keeps
        /// running until _worker.IsBusy turns false.
        /// </summary>
        private void update_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();

            int count = 0;
            while (_worker.IsBusy)
            {
                if (count == 100)
                {
                    count = 0;
                }
                _update.ReportProgress(count);
                Thread.Sleep(500);
                count++;
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the loader's current step text. BackgroundWorker raises this event on the
            // thread that started it, which is the UI thread in FormExport_Load, so the label can
            // be set directly.
            lblCurrent.Text = e.UserState.ToString();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Loads each group in turn and posts a status text before each one. Tree nodes are
            // added only through treeExport.Invoke, which runs the Add methods on the UI thread
            // and waits for them, because the control may not be changed from this thread. Maps
            // and constants swallow exceptions. In the other groups an exception ends DoWork,
            // BackgroundWorker passes it to worker_RunWorkerCompleted, and the later groups stay
            // empty.
            ScLookAndFeelHelper.SetLookAndFeel();

            _worker.ReportProgress(0, "Getting Maps ....");

            // get Maps
            try
            {
                IList<Map> list = lanleRa.PelroTec.Engine.EntityBase.GetList<Map>();
                if (list.Count != 0)
                {
                    foreach (Map item in list)
                    {
                        try
                        {
                            // A map whose data source fails ValidateExportDataSource throws, is
                            // caught, and is left out of the tree, so it cannot be selected for
                            // export.
                            item.DataSource.ValidateExportDataSource();
                            treeExport.Invoke(new AddNodeToTree(AddNode), _mapNode, item.Id, item);
                        }
                        catch(Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            _worker.ReportProgress(0, "Getting Connector Objects");

            // get Connector objects
            foreach (lanleRa.PelroTec.Engine.Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                // Each registered connector supplies a WinForms TreeNode tree, or null when it has
                // nothing to offer. AddConnectorNode copies that tree's text and tags into the
                // TreeList.
                TreeNode children = connector.ExportObject();
                if (children != null)
                {
                    treeExport.Invoke(new AddConnectorNodesToTree(AddConnectorNode), _connectorObjects, children);
                }
            }

            _worker.ReportProgress(0, "Getting Constants ...");

            // Get Constants
            try
            {
                IList<Constant> allConstants = lanleRa.PelroTec.Engine.EntityBase.GetList<Constant>();
                if (allConstants.Count != 0)
                {
                    foreach (Constant constant in allConstants)
                    {
                        treeExport.Invoke(new AddNodeToTree(AddNode), _constantNode, constant.Id, constant);
                    }
                }
            }
            catch (Exception)
            {
            }

            _worker.ReportProgress(0, "Getting Real Time Data Sources ...");

            // get RealTime Data Sources
            foreach (lanleRa.PelroTec.Engine.Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                // Real-time data sources come from each connector's ExportNode tree, copied the
                // same way; the export reads up to four levels of it.
                TreeNode children = connector.ExportNode();
                if (children != null)
                {
                    treeExport.Invoke(new AddConnectorNodesToTree(AddConnectorNode), _dataSourceNode, children);
                }
            }

            _worker.ReportProgress(0, "Getting Translation Tables ...");

            // get translation tables
            IList<TranslationTable> allTables = lanleRa.PelroTec.Engine.EntityBase.GetList<TranslationTable>();

            if (allTables.Count > 0)
            {
                foreach (TranslationTable table in allTables)
                {
                    treeExport.Invoke(new AddNodeToTree(AddNode), _translationNode, table.Id, table);
                }
            }
            
            _worker.ReportProgress(0, "Getting Templates ...");

            // get templates
            IList<ScriptTemplate> allScriptTemplates = lanleRa.PelroTec.Engine.EntityBase.GetList<ScriptTemplate>();
            IList<TaskSendMailTemplate> allMailTemplates = lanleRa.PelroTec.Engine.EntityBase.GetList<TaskSendMailTemplate>();
            IList<MssqlCommandTemplate> allSqlCommandTemplates = lanleRa.PelroTec.Engine.EntityBase.GetList<MssqlCommandTemplate>();

            // A group node is created only for a template kind with at least one template, so the
            // Templates root holds between zero and three group nodes. Their captions are matched
            // by text in btnExport_ItemClick.
            if (allScriptTemplates.Count > 0 || allMailTemplates.Count > 0 || allSqlCommandTemplates.Count > 0)
            {
                if (allScriptTemplates.Count > 0)
                {
                    // Control.Invoke returns the delegate's return value as object, so the new
                    // group node is obtained by casting it.
                    TreeListNode scriptTemplateParentScript = treeExport.Invoke(new AddMainNodeToTree(AddMainNode), _templateNode, "Script Templates") as TreeListNode;
                    
                        foreach (ScriptTemplate template in allScriptTemplates)
                        {
                            treeExport.Invoke(new AddNodeToTree(AddNode), scriptTemplateParentScript, template.Name, template);
                        }
                }

                if (allMailTemplates.Count > 0)
                {
                    TreeListNode scriptTemplateParentMail = treeExport.Invoke(new AddMainNodeToTree(AddMainNode), _templateNode, "Mail Templates") as TreeListNode;
                    
                        foreach (TaskSendMailTemplate template in allMailTemplates)
                        {
                            treeExport.Invoke(new AddNodeToTree(AddNode), scriptTemplateParentMail, template.Name, template);
                        }
                }

                if (allSqlCommandTemplates.Count > 0)
                {
                    TreeListNode scriptTemplateParentSql = treeExport.Invoke(new AddMainNodeToTree(AddMainNode), _templateNode, "Sql Command Templates") as TreeListNode;
                    
                        foreach (MssqlCommandTemplate template in allSqlCommandTemplates)
                        {
                            treeExport.Invoke(new AddNodeToTree(AddNode), scriptTemplateParentSql, template.Name, template);
                        }
                }
            }

            _worker.ReportProgress(0, "Getting Variables ...");

            // get variables
            IList<GlobalVariable> allVariables = Enumerable.ToList(EntityBase.GetByQuery<GlobalVariable>("from GlobalVariable where IsUser = 1"));

            if (allVariables.Count > 0)
            {
                foreach (GlobalVariable variable in allVariables)
                {
                    treeExport.Invoke(new AddNodeToTree(AddNode), _variableNode, variable.Name, variable);
                }
            }

            _worker.ReportProgress(0, "Getting Default Connections ...");

            // get Default Connections
            foreach (lanleRa.PelroTec.Engine.Connector connector in SessionFactory.GetConnectors().Connectors)
            {
                TreeNode children = connector.GetDefaultConnectionsForExport();
                if (children != null)
                {
                    treeExport.Invoke(new AddConnectorNodesToTree(AddConnectorNode), _defaultConnectionNode, children);
                }
            }
        }

        /// <summary>
        /// Tells the user and closes the form when they lack the export permission, then returns
        /// false so FormExport_Load stops before building anything.
        /// </summary>
        public bool CheckUser()
        {
            if (!Setup.User.AccessSystem(SystemPermission.SecurityPermission.ImportExport))
            {
                MessageHelper.Show("You do not have access to this window.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets every descendant of node to mark: each child, then each grandchild followed by a
        /// recursive call on that grandchild, so all depths are covered.
        /// </summary>
        private void MarkUnMarkNodes(TreeListNode node, bool mark)
        {
            foreach (TreeListNode childItem in node.Nodes)
            {
                childItem.Checked = mark;

                foreach (TreeListNode item in childItem.Nodes)
                {
                    item.Checked = mark;
                    MarkUnMarkNodes(item, mark);
                }
            }
        }

        /// <summary>
        /// Adds to list every checked childless descendant of mainNode, never mainNode itself. A
        /// node with children is never added, whatever its check state; its subtree is searched
        /// instead.
        /// </summary>
        private void AddFinalNodeToList(IList<TreeListNode> list, TreeListNode mainNode)
        {
            foreach (TreeListNode child in mainNode.Nodes)
            {
                if (child.Nodes.Count == 0)
                {
                    if (child.Checked)
                    {
                        list.Add(child);
                    }
                }
                else
                {
                    AddFinalNodeToList(list, child);
                }
            }
        }

        /// <summary>
        /// Disposes any previous loader, creates one that can report progress, wires its handlers
        /// and starts it at once. The handlers are attached before RunWorkerAsync so DoWork is
        /// present when the worker begins.
        /// </summary>
        private void InitialiseWorker()
        {
            if (_worker != null)
            {
                _worker.Dispose();
                _worker = null;
            }

            _worker = new BackgroundWorker { WorkerReportsProgress = true };
            _worker.DoWork += worker_DoWork;
            _worker.ProgressChanged += worker_ProgressChanged;
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            _worker.RunWorkerAsync();
        }   

        /// <summary>
        /// Runs on the UI thread through Invoke. It appends a one-column node under mainNode and
        /// stores the entity in Tag, which the export later casts back to its type.
        /// </summary>
        private void AddNode(TreeListNode mainNode, string caption, object o)
        {
            TreeListNode selectedNode = treeExport.AppendNode(
                new object[] { caption },
                mainNode);

            selectedNode.Tag = o;
        }

        /// <summary>
        /// Signature used to marshal AddConnectorNode through Control.Invoke.
        /// </summary>
        public delegate void AddConnectorNodesToTree(TreeListNode mainNode, TreeNode node);

        /// <summary>
        /// Copies a WinForms TreeNode tree into the TreeList under mainNode, keeping each node's
        /// Text as the caption and its Tag as the export object; AddChildNodes recurses through the
        /// rest.
        /// </summary>
        private void AddConnectorNode(TreeListNode mainNode, TreeNode node)
        {
            TreeListNode selectedNode = treeExport.AppendNode(
                new object[] { node.Text },
                mainNode);

            selectedNode.Tag = node.Tag;

            foreach (TreeNode child in node.Nodes)
            {
                AddChildNodes(selectedNode, child);
            }
        }

        /// <summary>
        /// Recursively appends node and all its descendants under mainNode, keeping their order,
        /// captions and tags.
        /// </summary>
        private void AddChildNodes(TreeListNode mainNode, TreeNode node)
        {
            TreeListNode selectedNode = treeExport.AppendNode(
                new object[] {node.Text},
                mainNode);

            selectedNode.Tag = node.Tag;

            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    AddChildNodes(selectedNode, childNode);
                }
            }
        }

        /// <summary>
        /// Returns the node it creates, so the worker can get back the template group node through
        /// Invoke and attach templates under it.
        /// </summary>
        public delegate TreeListNode AddMainNodeToTree(TreeListNode mainNode, string caption);

        private TreeListNode AddMainNode(TreeListNode mainNode, string caption)
        {
            TreeListNode selectedNode = treeExport.AppendNode(
                new object[] { caption },
                mainNode);

            return selectedNode;
        }

        /// <summary>
        /// Signature for AddNode calls made through Control.Invoke.
        /// </summary>
        public delegate void AddNodeToTree(TreeListNode mainNode, string caption, object o);

        /// <summary>
        /// Disposes any previous animator, then creates and starts a new one. Its loop depends on
        /// _worker already having been started by InitialiseWorker; otherwise IsBusy is false and
        /// the panel hides at once.
        /// </summary>
        private void InitialiseUpdate()
        {
            if (_update != null)
            {
                _update.Dispose();
                _update = null;
            }
            _update = new BackgroundWorker { WorkerReportsProgress = true };
            _update.DoWork += update_DoWork;
            _update.ProgressChanged += update_ProgressChanged;
            _update.RunWorkerCompleted += update_RunWorkerCompleted;
            _update.RunWorkerAsync();
        }    

        private void txtFile_EditValueChanged(object sender, EventArgs e)
        {

        }   
    }
}
