/*
 * Lets the user pick maps, constants and CRM, GP and Extender real-time data sources from a
 * checkbox tree and write them out as XML. The constructor opens an ODBC connection through
 * GPConnection; Load wraps that connection in a DataHelper and a MessageHelper, then fills the
 * tree from SQL queries and stores in node text and tooltips the keys that the export reads back.
 * On Export, each checked leaf becomes an engine object, and XmlSerializer writes the objects
 * either one file per object or in grouped files, with names built from the chosen path. Checking
 * a node cascades to its children, and closing the form closes the connection and shuts
 * GPConnection down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using Microsoft.Dexterity.Applications;
using System.Data.Odbc;
using Microsoft.Dexterity;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using Globals = Microsoft.Dexterity.Applications.Dynamics.Globals;

namespace lanleRa.PelroTec.UI
{
    public partial class FormExport : PelroTecForm
    {
        /// <summary>
        /// Created and connected in Connect from the constructor, so it exists before Load builds
        /// the DataHelper on it; Map objects take it directly, while the other exports go through
        /// _currentGPCon.
        /// </summary>
        private OdbcConnection _cn;
        /// <summary>
        /// Shared by every query in FillTree and by the data source objects built on export. A
        /// query is run by assigning its text to Execute and then calling FillDataSet, so each new
        /// assignment replaces the previous query.
        /// </summary>
        private DataHelper _currentGPCon;

        /// <summary>
        /// Holds the GPConnection that opened _cn; it is dropped when the form closes.
        /// </summary>
        GPConnection _gPConn;

        /// <summary>
        /// Built in Load on top of _currentGPCon and handed to each MapConstant created on export.
        /// </summary>
        MessageHelper _message;


        /// <summary>
        /// Connect runs here, before Load, because FormExport_Load needs _cn to already exist when
        /// it creates the DataHelper.
        /// </summary>
        public FormExport()
        {
            this.InitializeComponent();
            this.Connect();
        }

        private void FormExport_Load(object sender, EventArgs e)
        {
            // Both helpers are created here rather than in the constructor, so btnExport_Click
            // relies on Load having run before the user can export.
            _currentGPCon = new DataHelper(_cn);
            _message = new MessageHelper(_currentGPCon);

            RoutineHelper.CentreWindowsForm(this);
            this.FillTree();
        }

        /// <summary>
        /// Fills the five root nodes defined in the designer, in the order Maps, Constants, CRM,
        /// GP, Extender; the ExportTree casts are used as indexes into that order. Each branch sits
        /// in its own try block, so if one branch fails, the branches after it are still filled.
        /// What each node's Text and ToolTipText hold matters, because btnExport_Click reads those
        /// values back to build the export objects.
        /// </summary>
        private void FillTree()
        {
            DataSet dstmpMaps;
            DataSet dstmpConstants;
            DataSet dstmpOrgs;
            DataSet dstmpProds;
            DataSet dstmpTables;
            DataSet dstmpColumns;
            DataSet dstmpExtenders;
            DataSet dstmpExtenderID;

            #region Fill tree with Maps
            // An exception in this block is caught without a message, leaving the Maps branch
            // partly filled or empty.
            try
            {
                dstmpMaps = new DataSet();

                // Lists only the maps whose MAPID is linked in SC60600 to the current company
                // (matched through SY01500 on CMPANYID by INTERID) and the current user. Single
                // quotes are doubled so the values stay inside the SQL literals; for example, a
                // user ID of O'Neil is sent as 'O''Neil'.
                _currentGPCon.Execute =
                    "    SELECT MAPID,MAPDESC" +
                    "    FROM SC40100" +
                    "    WHERE MAPID IN ( \t"+
                    "                                   SELECT MAPID FROM DYNAMICS.dbo.SC60600 A\t"+
                    "                                   INNER JOIN DYNAMICS.dbo.SY01500 B\t"+
                    "                                   ON A.CMPANYID = B.CMPANYID\t"+
                    "                                   WHERE INTERID = '" + Globals.IntercompanyId.Value.Replace("'", "''") + "' AND USERID = '" + Globals.UserId.Value.Replace("'", "''") + "'" +
                    "                                     )" +
                    "     ORDER BY MAPID";

                dstmpMaps = _currentGPCon.FillDataSet();
                if (dstmpMaps != null)
                {
                    if (dstmpMaps.Tables.Count > 0)
                    {
                        // Each map becomes a leaf under Maps: its text is the map ID (column 0),
                        // which Export trims and passes to Map, and its tooltip is the trimmed
                        // description (column 1).
                        foreach (DataRow dr in dstmpMaps.Tables[0].Rows)
                        {
                            TreeNode node = new TreeNode(dr[dstmpMaps.Tables[0].Columns[0].ColumnName].ToString());
                            node.ToolTipText = dr[dstmpMaps.Tables[0].Columns[1].ColumnName].ToString().Trim();
                            this.treeExport.Nodes[(int)ExportTree.Map].Nodes.Add(node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            #endregion

            #region Fill tree with Constants
            // As with Maps, an exception here is caught silently and the branch is left as it
            // stands.
            try
            {
                dstmpConstants = new DataSet();

                // The third column, Selected, is returned but never read; only the name and the
                // value are used.
                _currentGPCon.Execute =
                        "select CONNAME as Constant,CONVALUE as Value,'false' as Selected from SC40600";

                dstmpConstants = _currentGPCon.FillDataSet();
                if (dstmpConstants != null)
                {
                    if (dstmpConstants.Tables.Count > 0)
                    {
                        // The leaf text is the constant name, which becomes the MapConstant name
                        // on export; the tooltip shows the constant's value.
                        foreach (DataRow dr in dstmpConstants.Tables[0].Rows)
                        {
                            TreeNode node = new TreeNode(dr[dstmpConstants.Tables[0].Columns[0].ColumnName].ToString());
                            node.ToolTipText = dr[dstmpConstants.Tables[0].Columns[1].ColumnName].ToString().Trim();
                            this.treeExport.Nodes[(int)ExportTree.Constant].Nodes.Add(node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            #endregion

            #region Fill tree with Crm RealTimeDataSource
            // Builds a two-level branch: one node per distinct CRM organisation, with one child
            // per entity of that organisation. An exception here is reported in a message box.
            try
            {
                dstmpOrgs = new DataSet();

                _currentGPCon.Execute =
                    "SELECT DISTINCT CRMORGNAME as Organisation " +
                    " FROM DYNAMICS.dbo.SC40700";

                dstmpOrgs = _currentGPCon.FillDataSet();
                if (dstmpOrgs != null)
                {
                    if (dstmpOrgs.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dstmpOrgs.Tables[0].Rows)
                        {
                            // The trimmed organisation name is both text and tooltip, and Export
                            // passes this text to MsCrmRealTimeDataSource as the organisation.
                            TreeNode nodeOrg = new TreeNode(dr[dstmpOrgs.Tables[0].Columns[0].ColumnName].ToString().Trim());
                            nodeOrg.ToolTipText = dr[dstmpOrgs.Tables[0].Columns[0].ColumnName].ToString().Trim();
                            // Add returns the index of the new node, which is used below to reach
                            // that same node when its children are added.
                            int pos = this.treeExport.Nodes[(int)ExportTree.Crm].Nodes.Add(nodeOrg);

                            // This runs a second query while the organisation rows are being
                            // looped. That is possible because dstmpOrgs was already filled before
                            // Execute was overwritten.
                            dstmpProds = new DataSet();

                            _currentGPCon.Execute =
                                "SELECT CRMENTCNM as EntityName," +
                                "CRMENDSNM as DisplayName " +
                                " FROM DYNAMICS.dbo.SC40700 where CRMORGNAME = '" + dr[dstmpOrgs.Tables[0].Columns[0].ColumnName].ToString().Trim().Replace("'", "''") + "'";

                            dstmpProds = _currentGPCon.FillDataSet();
                            if (dstmpProds != null)
                            {
                                if (dstmpProds.Tables.Count > 0)
                                {
                                    // Each leaf's text is the entity name, which Export passes on,
                                    // and its tooltip is the display name.
                                    foreach (DataRow dstmp in dstmpProds.Tables[0].Rows)
                                    {
                                        TreeNode node = new TreeNode(dstmp[dstmpProds.Tables[0].Columns[0].ColumnName].ToString());
                                        node.ToolTipText = dstmp[dstmpProds.Tables[0].Columns[1].ColumnName].ToString().Trim();
                                        this.treeExport.Nodes[(int)ExportTree.Crm].Nodes[pos].Nodes.Add(node);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            #endregion

            #region Fill tree with GP RealTimeDataSource
            // Builds three levels: product (tooltip holds its product ID), series (tooltip holds
            // the series number), then tables (tooltip holds the physical table name). An
            // exception, including a non-numeric ID in Convert.ToInt32, is reported in a message
            // box.
            try
            {
                dstmpProds = new DataSet();

                _currentGPCon.Execute =
                    "SELECT DISTINCT PRODNAME as ProductName,PRODID as ProductID" +
                    " FROM DYNAMICS.dbo.SC30100";

                dstmpProds = _currentGPCon.FillDataSet();
                if (dstmpProds != null)
                {
                    if (dstmpProds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dstmpProds.Tables[0].Rows)
                        {
                            TreeNode nodeProd = new TreeNode(dr[dstmpProds.Tables[0].Columns[0].ColumnName].ToString().Trim());
                            nodeProd.ToolTipText = dr[dstmpProds.Tables[0].Columns[1].ColumnName].ToString().Trim();
                            int posProd = this.treeExport.Nodes[(int)ExportTree.GP].Nodes.Add(nodeProd);

                            dstmpTables = new DataSet();

                            // The product ID is converted to an integer and placed into the SQL
                            // without quotes, which keeps the text to digits only.
                            _currentGPCon.Execute =
                                "SELECT DISTINCT SERIES,Series_Name" +
                                " FROM DYNAMICS.dbo.SC30100 WHERE PRODID = " + Convert.ToInt32(dr[dstmpProds.Tables[0].Columns[1].ColumnName].ToString().Trim());

                            dstmpTables = _currentGPCon.FillDataSet();
                            if (dstmpTables != null)
                            {
                                if (dstmpTables.Tables.Count > 0)
                                {
                                    foreach (DataRow drTable in dstmpTables.Tables[0].Rows)
                                    {
                                        // The node shows Series_Name (column 1), and the numeric
                                        // SERIES (column 0) goes in the tooltip, which the next
                                        // query reads back.
                                        TreeNode nodeTable = new TreeNode(drTable[dstmpTables.Tables[0].Columns[1].ColumnName].ToString());
                                        nodeTable.ToolTipText = drTable[dstmpTables.Tables[0].Columns[0].ColumnName].ToString().Trim();
                                        int posTable = this.treeExport.Nodes[(int)ExportTree.GP].Nodes[posProd].Nodes.Add(nodeTable);

                                        dstmpColumns = new DataSet();

                                        // Selects the tables for this product and series
                                        // combination; for example, product 0 with series 2 runs
                                        // WHERE PRODID = 0 and SERIES = 2.
                                        _currentGPCon.Execute =
                                            "SELECT TABLDESC,TBLPHYSNM FROM DYNAMICS.dbo.SC30100 " +
                                            "WHERE PRODID = " + Convert.ToInt32(dr[dstmpProds.Tables[0].Columns[1].ColumnName].ToString().Trim()) + " and SERIES = " + Convert.ToInt32(drTable[dstmpTables.Tables[0].Columns[0].ColumnName].ToString().Trim());

                                        dstmpColumns = _currentGPCon.FillDataSet();
                                        if (dstmpColumns != null)
                                        {
                                            if (dstmpColumns.Tables.Count > 0)
                                            {
                                                foreach (DataRow drColumn in dstmpColumns.Tables[0].Rows)
                                                {
                                                    // The leaf shows the table description, but its
                                                    // tooltip holds the physical table name, and that
                                                    // tooltip is the value Export passes to
                                                    // MsGpRealTimeDataSource.
                                                    TreeNode node = new TreeNode(drColumn[dstmpColumns.Tables[0].Columns[0].ColumnName].ToString());
                                                    node.ToolTipText = drColumn[dstmpColumns.Tables[0].Columns[1].ColumnName].ToString().Trim();
                                                    this.treeExport.Nodes[(int)ExportTree.GP].Nodes[posProd].Nodes[posTable].Nodes.Add(node);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            #endregion

            #region Fill tree with Extender RealTimeDataSource
            // Builds one node per distinct Extender type, labelled by ExtenderHelper, with one
            // child per Extender ID. An exception here is caught without a message.
            try
            {
                dstmpExtenders = new DataSet();

                _currentGPCon.Execute =
                    "SELECT DISTINCT Extender_Type as ExtenderType" +
                    " FROM SC20100";

                dstmpExtenders = _currentGPCon.FillDataSet();
                if (dstmpExtenders != null)
                {
                    if (dstmpExtenders.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dstmpExtenders.Tables[0].Rows)
                        {
                            // The label comes from the type number through ExtenderHelper, while
                            // the tooltip keeps the raw number; Export converts that tooltip back
                            // to an integer, so the tooltip must stay numeric.
                            TreeNode nodeProd =
                                new TreeNode(ExtenderHelper.GetExtenderTypeName(Convert.ToInt32(dr[dstmpExtenders.Tables[0].Columns[0].ColumnName].ToString().Trim())));
                            nodeProd.ToolTipText = dr[dstmpExtenders.Tables[0].Columns[0].ColumnName].ToString().Trim();
                            int posProd = this.treeExport.Nodes[(int)ExportTree.Extender].Nodes.Add(nodeProd);

                            dstmpExtenderID = new DataSet();

                            _currentGPCon.Execute =
                                "SELECT Extender_ID as ExtenderID" +
                                " FROM SC20100 WHERE Extender_Type = " + Convert.ToInt32(dr[dstmpExtenders.Tables[0].Columns[0].ColumnName].ToString().Trim());

                            dstmpExtenderID = _currentGPCon.FillDataSet();
                            if (dstmpExtenderID != null)
                            {
                                if (dstmpExtenderID.Tables.Count > 0)
                                {
                                    foreach (DataRow drID in dstmpExtenderID.Tables[0].Rows)
                                    {
                                        // The leaf text is the Extender ID, which Export trims and
                                        // passes on; the tooltip holds the table name for the
                                        // parent's type, so every ID under one type shows the same
                                        // tooltip.
                                        TreeNode node = new TreeNode(drID[dstmpExtenderID.Tables[0].Columns[0].ColumnName].ToString());
                                        node.ToolTipText = ExtenderHelper.GetExtenderTableName(Convert.ToInt32(dr[dstmpExtenders.Tables[0].Columns[0].ColumnName].ToString().Trim()));
                                        this.treeExport.Nodes[(int)ExportTree.Extender].Nodes[posProd].Nodes.Add(node);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            #endregion
        }

        /// <summary>
        /// Opens the ODBC connection used by the whole form. GPConnection.Startup is matched by
        /// GPConnection.Shutdown in FormExport_FormClosed.
        /// </summary>
        private void Connect()
        {
            _cn = new OdbcConnection();
            GPConnection.Startup();

            _gPConn = new GPConnection();
            _gPConn.Init("Fabricam", "<registration-key>");

            // The connection string sets only the database, to the current intercompany ID; the
            // data source name, user and password are passed separately to Connect below.
            _cn.ConnectionString =
                "DATABASE=" + Globals.IntercompanyId.Value;
            _gPConn.Connect(_cn, Globals.SqlDataSourceName.Value,
                Globals.UserId.Value, Globals.SqlPassword.Value);
        }

        /// <summary>
        /// Undoes Connect: the connection is closed only if it is open, both references are
        /// released, and then GPConnection is shut down.
        /// </summary>
        private void FormExport_FormClosed(object sender, FormClosedEventArgs e)
        {
            _gPConn = null;

            if (_cn.State == ConnectionState.Open)
            {
                _cn.Close();
            }
            _cn = null;
            GPConnection.Shutdown();
        }

        /// <summary>
        /// Setting Checked on a child from code raises AfterCheck again for that child, so this
        /// handler cascades one check or uncheck down through every level below the clicked node.
        /// </summary>
        private void treeExport_AfterCheck(object sender, TreeViewEventArgs e)
        {
            MarkUnmarkAllNodesInNode(e.Node);
        }

        /// <summary>
        /// Copies the master's checked state to its direct children only; deeper levels are reached
        /// through the AfterCheck events those assignments raise.
        /// </summary>
        private void MarkUnmarkAllNodesInNode(TreeNode nodeMaster)
        {
            foreach (TreeNode n in nodeMaster.Nodes)
            {
                n.Checked = nodeMaster.Checked;
            }
        }

        /// <summary>
        /// Builds one engine object for each checked leaf, walking the five branches in order, then
        /// serializes the objects according to chkMultiple. If no path has been chosen, nothing
        /// happens. Because txtFile is disabled, its text can only come from the browse button.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.txtFile.Text == string.Empty)
            {
                return;
            }

            List<Map> listMaps = new System.Collections.Generic.List<Map>();
            List<MapConstant> listConstans = new System.Collections.Generic.List<MapConstant>();
            List<MsCrmRealTimeDataSource> listCrmSource = new System.Collections.Generic.List<MsCrmRealTimeDataSource>();
            List<List<MsCrmRealTimeDataSource>> listListCrmSource = new System.Collections.Generic.List<System.Collections.Generic.List<MsCrmRealTimeDataSource>>();
            List<MsGpRealTimeDataSource> listGpSource = new System.Collections.Generic.List<MsGpRealTimeDataSource>();
            List<ExtenderRealTimeDataSource> listExtenderSource = new System.Collections.Generic.List<ExtenderRealTimeDataSource>();

            #region Maps export
            // The bar's Value starts at 0 here. Each later section first sets Maximum to 0,
            // because ProgressBar lowers Value when Maximum drops below it, which restarts the bar
            // at empty.
            progressBar1.Maximum = this.treeExport.Nodes[(int)ExportTree.Map].Nodes.Count;
            foreach (TreeNode n in this.treeExport.Nodes[(int)ExportTree.Map].Nodes)
            {
                progressBar1.Increment(1);

                if (n.Checked == true)
                {
                    // The map ID is the trimmed node text. This constructor takes the raw ODBC
                    // connection plus the language, user and intercompany IDs from Globals.
                    Map map = new Map(
                        n.Text.Trim(),
                        true,
                        false,
                        _cn,
                        (short)Globals.LanguageId,
                        (string)Globals.UserId,
                        (string)Globals.IntercompanyId);
                    listMaps.Add(map);
                }
            }
            #endregion

            #region Constants export
            progressBar1.Maximum = 0;
            progressBar1.Maximum = this.treeExport.Nodes[(int)ExportTree.Constant].Nodes.Count;
            foreach (TreeNode n in this.treeExport.Nodes[(int)ExportTree.Constant].Nodes)
            {
                progressBar1.Increment(1);

                if (n.Checked == true)
                {
                    // Depends on _currentGPCon and _message, which are created in FormExport_Load.
                    MapConstant mapCon = new MapConstant(n.Text.Trim(), _currentGPCon, _message);

                    listConstans.Add(mapCon);
                }
            }
            #endregion

            #region Crm Sources export
            progressBar1.Maximum = 0;
            progressBar1.Maximum = this.treeExport.Nodes[(int)ExportTree.Crm].Nodes.Count;
            // Each organisation adds its own inner list to listListCrmSource, even when none of
            // its entities are checked; the save step later uses this grouping to write one file
            // per organisation.
            foreach (TreeNode nOrg in this.treeExport.Nodes[(int)ExportTree.Crm].Nodes)
            {
                progressBar1.Maximum = 0;
                progressBar1.Maximum = nOrg.Nodes.Count;

                List<MsCrmRealTimeDataSource> tmpList = new List<MsCrmRealTimeDataSource>();

                foreach (TreeNode n in nOrg.Nodes)
                {
                    progressBar1.Increment(1);

                    if (n.Checked == true)
                    {
                        // The organisation is the parent node's text and the entity is the leaf
                        // text, both as FillTree stored them.
                        MsCrmRealTimeDataSource crm =
                            new MsCrmRealTimeDataSource(
                            nOrg.Text,
                            n.Text,
                            _currentGPCon,
                            (short)Globals.LanguageId);

                        tmpList.Add(crm);
                    }
                }

                listListCrmSource.Add(tmpList);
            }
            #endregion

            #region Gp Sources export
            progressBar1.Maximum = 0;
            progressBar1.Maximum = this.treeExport.Nodes[(int)ExportTree.GP].Nodes.Count;
            foreach (TreeNode nProd in this.treeExport.Nodes[(int)ExportTree.GP].Nodes)
            {
                progressBar1.Maximum = 0;
                progressBar1.Maximum = nProd.Nodes.Count;

                // The bar advances once per series node rather than once per table leaf.
                foreach (TreeNode nTable in nProd.Nodes)
                {
                    progressBar1.Increment(1);

                    foreach (TreeNode n in nTable.Nodes)
                    {
                        if (n.Checked == true)
                        {
                            // This takes the tooltip, which holds the physical table name, and not
                            // the node text, which holds the description.
                            MsGpRealTimeDataSource gp =
                                new MsGpRealTimeDataSource(
                                n.ToolTipText.Trim(),
                                _currentGPCon,
                                (short)Globals.LanguageId);

                            listGpSource.Add(gp);
                        }
                    }
                }
            }
            #endregion

            #region Extender Sources export
            progressBar1.Maximum = 0;
            progressBar1.Maximum = this.treeExport.Nodes[(int)ExportTree.Extender].Nodes.Count;
            foreach (TreeNode nProd in this.treeExport.Nodes[(int)ExportTree.Extender].Nodes)
            {
                progressBar1.Maximum = 0;
                progressBar1.Maximum = nProd.Nodes.Count;
                foreach (TreeNode n in nProd.Nodes)
                {
                    progressBar1.Increment(1);

                    if (n.Checked == true)
                    {
                        // The Extender ID comes from the leaf text, and the type number comes from
                        // the parent's tooltip, which FillTree filled with the raw Extender_Type
                        // value.
                        ExtenderRealTimeDataSource extender =
                            new ExtenderRealTimeDataSource(
                            n.Text.ToString().Trim(),
                            Convert.ToInt32(nProd.ToolTipText.ToString().Trim()),
                            _currentGPCon,
                            (short)Globals.LanguageId);

                        listExtenderSource.Add(extender);
                    }
                }
            }
            #endregion

            //Serialize to xml and save file
            #region Save in separate xml files
            if (this.chkMultiple.Checked)
            {
                progressBar1.Maximum = 0;
                progressBar1.Maximum = listMaps.Count;
                // One serializer per type is built once and reused for every file of that type.
                XmlSerializer devSerializer = new XmlSerializer(typeof(Map));
                foreach (Map map in listMaps)
                {
                    progressBar1.Increment(1);

                    // The extension of the chosen path, in any case or absent, is dropped and the
                    // suffix added. For example, C:\out\export.xml with map ABC becomes
                    // C:\out\export_MAP_ABC.xml.
                    string fileName = Path.ChangeExtension(txtFile.Text, null) + "_MAP_" + map.MapID.Trim() + ".xml";
                    using (StreamWriter writer = new
                         StreamWriter(fileName))
                    {
                        devSerializer.Serialize(writer, map);
                    }
                }

                progressBar1.Maximum = 0;
                progressBar1.Maximum = listConstans.Count;
                XmlSerializer conSerializer = new XmlSerializer(typeof(MapConstant));
                foreach (MapConstant con in listConstans)
                {
                    progressBar1.Increment(1);

                    // For example, C:\out\export.xml with the constant RATE becomes
                    // C:\out\export_CON_RATE.xml.
                    string fileName = Path.ChangeExtension(txtFile.Text, null) + "_CON_" + con.Name.Trim() + ".xml";
                    using (StreamWriter writer = new
                         StreamWriter(fileName))
                    {
                        conSerializer.Serialize(writer, con);
                    }
                }

                // The bar is reset for each organisation list, so it shows progress within one
                // organisation at a time.
                XmlSerializer crmSerializer = new XmlSerializer(typeof(MsCrmRealTimeDataSource));
                foreach (List<MsCrmRealTimeDataSource> crmL in listListCrmSource)
                {

                    progressBar1.Maximum = 0;
                    progressBar1.Maximum = crmL.Count;
                    foreach (MsCrmRealTimeDataSource crm in crmL)
                    {
                        progressBar1.Increment(1);

                        // For example, C:\out\export.xml with organisation ORG1 and entity account
                        // becomes C:\out\export_CRMSource_ORG1_account.xml.
                        string fileName = Path.ChangeExtension(txtFile.Text, null) + "_CRMSource_" + crm.OrganisationName.Trim() + "_" + crm.EntityTechnicalName.Trim() + ".xml";
                        using (StreamWriter writer = new
                             StreamWriter(fileName))
                        {
                            crmSerializer.Serialize(writer, crm);
                        }
                    }
                }

                progressBar1.Maximum = 0;
                progressBar1.Maximum = listGpSource.Count;
                XmlSerializer gpSerializer = new XmlSerializer(typeof(MsGpRealTimeDataSource));
                foreach (MsGpRealTimeDataSource gp in listGpSource)
                {
                    progressBar1.Increment(1);

                    // Unlike the names above, the physical table name is used without trimming.
                    string fileName = Path.ChangeExtension(txtFile.Text, null) + "_GPSource_" + gp.TablePhysicalName + ".xml";
                    using (StreamWriter writer = new
                         StreamWriter(fileName))
                    {
                        gpSerializer.Serialize(writer, gp);
                    }
                }

                progressBar1.Maximum = 0;
                progressBar1.Maximum = listExtenderSource.Count;
                XmlSerializer extenderSerializer = new XmlSerializer(typeof(ExtenderRealTimeDataSource));
                foreach (ExtenderRealTimeDataSource extender in listExtenderSource)
                {
                    progressBar1.Increment(1);

                    // The name combines the table name and the Extender ID, so IDs that share a
                    // table still get separate files.
                    string fileName = Path.ChangeExtension(txtFile.Text, null) + "_ExtenderSource_" + extender.TablePhysicalName + "_" + extender.ExtenderID + ".xml";
                    using (StreamWriter writer = new
                         StreamWriter(fileName))
                    {
                        extenderSerializer.Serialize(writer, extender);
                    }
                }
            }
            #endregion
            #region Save entire objects to one big xml file
            else
            {
                // In this branch each kind is written as a single list, and a file is created only
                // when its list has at least one object.
                string fileName = string.Empty;

                if (listMaps.Count > 0)
                {
                    //Save Maps
                    XmlSerializer devSerializer = new XmlSerializer(typeof(List<Map>));
                    // The file name comes from text replacement of .xml; for example,
                    // C:\out\export.xml becomes C:\out\export_MAPS.xml.
                    fileName = txtFile.Text.Replace(".xml", "_MAPS.xml");
                    TextWriter writer = new StreamWriter(fileName);

                    devSerializer.Serialize(writer, listMaps);
                    writer.Close();
                }

                if (listConstans.Count > 0)
                {
                    //Save Constants
                    XmlSerializer conSerializer = new XmlSerializer(typeof(List<MapConstant>));
                    fileName = txtFile.Text.Replace(".xml", "_CONS.xml");

                    TextWriter writer2 = new StreamWriter(fileName);

                    conSerializer.Serialize(writer2, listConstans);
                    writer2.Close();
                }

                // This is true whenever the CRM branch has any organisation nodes, because every
                // organisation adds a list; the Count check inside skips organisations with no
                // checked entities.
                if (listListCrmSource.Count > 0)
                {
                    //Save Crm RealTimeDataSources
                    XmlSerializer crmSerializer = new XmlSerializer(typeof(List<MsCrmRealTimeDataSource>));
                    foreach (List<MsCrmRealTimeDataSource> crmL in listListCrmSource)
                    {
                        if (crmL.Count != 0)
                        {
                            // Every object in one inner list has the same organisation, so the
                            // first item names the file; for example, C:\out\export.xml with ORG1
                            // becomes C:\out\export_CrmDataSource_ORG1.xml.
                            fileName = txtFile.Text.Replace(".xml", "_CrmDataSource_" + crmL[0].OrganisationName.Trim() + ".xml");

                            TextWriter writer3 = new StreamWriter(fileName);

                            crmSerializer.Serialize(writer3, crmL);
                            writer3.Close();
                        }
                    }
                }

                if (listGpSource.Count > 0)
                {
                    //Save Gp RealTimeDataSources
                    XmlSerializer gpSerializer = new XmlSerializer(typeof(List<MsGpRealTimeDataSource>));
                    // All checked GP tables, across every product and series, go into this one
                    // file.
                    fileName = txtFile.Text.Replace(".xml", "_GpDataSource.xml");

                    TextWriter writer4 = new StreamWriter(fileName);

                    gpSerializer.Serialize(writer4, listGpSource);
                    writer4.Close();
                }

                if (listExtenderSource.Count > 0)
                {
                    //Save Extender RealTimeDataSources
                    XmlSerializer extenderSerializer = new XmlSerializer(typeof(List<ExtenderRealTimeDataSource>));
                    // All checked Extender IDs, across every type, go into this one file.
                    fileName = txtFile.Text.Replace(".xml", "_ExtenderDataSource.xml");

                    TextWriter writer5 = new StreamWriter(fileName);

                    extenderSerializer.Serialize(writer5, listExtenderSource);
                    writer5.Close();
                }
            }
            #endregion

            // The loop covers the five root nodes created in the designer. Unchecking a root
            // raises AfterCheck, which clears every checked node below it, so the next export
            // starts with nothing selected.
            for (int i = 0; i < 5; i++)
            {
                treeExport.Nodes[i].Checked = false;
                treeExport.Nodes[i].Collapse();
            }

            // Leaves the bar empty once the export is finished.
            progressBar1.Maximum = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// CheckFileExists is off, so the user can type the name of a file that does not exist yet;
        /// the chosen path becomes the base name for every file the export writes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.CheckFileExists = false;
            of.Title = "Export to File.";
            of.Filter = "Xml Files|*.xml";
            if (of.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = of.FileName;
            }
        }

        private void chkMultiple_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
