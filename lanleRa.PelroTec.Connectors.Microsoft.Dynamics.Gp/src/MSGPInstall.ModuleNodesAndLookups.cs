/*
 * Registers import operations as nodes, each followed by its numbered fields and, for list and
 * checkbox fields, the items a user can pick from, and then offers linear lookups over the shared
 * _groups, _nodeTypes, _nodes and _fields collections and over each node's Fields. Each install
 * section calls CreateNode first, then CreateField for each parameter, and only then
 * CreateFieldListItem. That order matters because each list item finds its field through
 * GetNodeById and GetFieldnNode, which can only find what has already been registered. The account
 * node's fields refer back to it by the same number given to CreateNode, while the other nodes'
 * fields name their node by its id string. Every lookup returns the first match in list order, or
 * null when nothing matches.
 */

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public static partial class MSGPInstall
    {
        #region Fixed Assets

        /// <summary>
        /// Installs the fixed asset nodes.
        /// </summary>
        private static void InstallFixedAssetNodes()
        {
        }
        #endregion
      
        #region General Ledger Nodes

        /// <summary>
        /// Installs the general ledger nodes.
        /// </summary>
        private static void InstallGeneralLedgerNodes()
        {
            // A bare throw rethrows any exception from the creation calls unchanged, with its
            // original stack trace, and nothing here undoes the node or fields that were already
            // created before the failure.
            try
            {
                #region Create/update account
                // Unlike the later sections, this node's fields pass their type as a plain number
                // and name their node by the same 63 given here rather than by an id string, so
                // this number and the last argument of every CreateField below have to stay in
                // step.
                CreateNode("taUpdateCreateAccountRcd", "Create/update account", 63, false, true);
                // The first argument is the ParameterNumber that GetFieldByNodeAndNumber matches
                // on, and each of the numbers 1 to 26 is used once within this node; every field
                // here is passed false for the required flag.
                CreateField(1, "ACTNUMST", "Account Number", 1, false, 63);
                CreateField(2, "ACTALIAS", "Account alias", 1, false, 63);
                CreateField(3, "ACCTTYPE", "Account type", 6, false, 63);
                CreateField(4, "ACTDESCR", "Account description", 1, false, 63);
                CreateField(5, "PSTNGTYP", "Posting type", 6, false, 63);
                CreateField(6, "CATEGORY", "Account category", 1, false, 63);
                CreateField(7, "ACTIVE", "Active", 3, false, 63);
                CreateField(8, "TPCLBLNC", "Typical balance", 6, false, 63);
                CreateField(9, "DECPLACS", "Decimal Places", 4, false, 63);
                CreateField(10, "FXDORVAR", "Allocation Type", 6, false, 63);
                CreateField(11, "BALFRCLC", "Based on flag", 6, false, 63);
                CreateField(12, "USERDEF1", "User defined 1", 1, false, 63);
                CreateField(13, "USERDEF2", "User defined 2", 1, false, 63);
                CreateField(14, "PostSlsIn", "Post sales in", 6, false, 63);
                CreateField(15, "PostIvIn", "Post inventory in", 6, false, 63);
                CreateField(16, "PostPurchIn", "Post purchasing in", 6, false, 63);
                CreateField(17, "PostPRIn", "Post payroll in", 6, false, 63);
                CreateField(18, "ACCTENTR", "Allow account entry", 1, false, 63);
                CreateField(19, "USRDEFS1", "User defined string 1", 1, false, 63);
                CreateField(20, "USRDEFS2", "User defined string 2", 1, false, 63);
                CreateField(21, "NOTETEXT", "Notes field", 1, false, 63);
                CreateField(22, "UpdateIfExists", "Update if exists", 99, false, 63);
                CreateField(23, "DSPLKUPSIV", "Include in Lookup for Invemtory", 1, false, 63);
                CreateField(24, "DSPLKUPSPR", "Include in Lookup for Payroll", 1, false, 63);
                CreateField(25, "DSPLKUPSPURCH", "Include in Lookup for Purchasing", 1, false, 63);
                CreateField(26, "DSPLKUPSSALES", "Include in Lookup for Sales", 1, false, 63);

                #endregion
            }
            catch
            {
                throw;
            }
        }
        #endregion
	#region Human Resources

        /// <summary>
        /// Installs the human resources nodes.
        /// </summary>
        private static void InstallHumanResourcesNodes()
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Inventory
        /// <summary>
        /// Installs the inventory nodes.
        /// </summary>
        private static void InstallInventoryNodes()
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Lockbox
        /// <summary>
        /// Installs the lockbox nodes.
        /// </summary>
        private static void InstallLockboxNodes()
        {
            // Both lockbox nodes are registered inside this one try, so an exception while
            // building taCreateLockbox is rethrown before taCreateLockboxBankDetails is ever
            // created.
            try
            {
                #region Create lockbox
                // The node is created before any of its fields, so that GetNodeById in the list
                // item calls below can find it; from here on, fields name their node by this id
                // string.
                CreateNode("taCreateLockbox", "Create lockbox", 97, false, true);
                // The first four fields, parameters 1 to 4, are passed true for the required flag
                // and every later field in this node is passed false.
                CreateField(1, "LockBoxID", "Lockbox ID", Field.FieldTypes.String, true, "taCreateLockbox");
                CreateField(2, "LockboxDescription", "Lockbox description", Field.FieldTypes.String, true, "taCreateLockbox");
                CreateField(3, "CHEKBKID", "Checkbook ID", Field.FieldTypes.String, true, "taCreateLockbox");
                CreateField(4, "STRGA255", "Location of lockbox file", Field.FieldTypes.String, true, "taCreateLockbox");
                CreateField(5, "paLockboxFormatType", "Lockbox format type", Field.FieldTypes.List, false, "taCreateLockbox");
                // Each list item call makes two linear scans, GetNodeById over all nodes and then
                // GetFieldnNode over this node's fields. If the id is not found, the null node
                // makes GetFieldnNode throw NullReferenceException when it reads Fields. If the
                // technical name is not found, a null field is handed on to CreateFieldListItem.
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateLockbox"), "paLockboxFormatType"), "Single Line", "1", true);
                // The last argument is true only for the first item of this list and of the
                // XPRTFTYP list; every other item is passed false.
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateLockbox"), "paLockboxFormatType"), "Multiple Line", "2", false);
                // XPRTFTYP is created on this line before its three items because GetFieldnNode
                // searches node.Fields, so the field has to be in that collection by the time the
                // items are attached.
                CreateField(6, "XPRTFTYP", "File format type", Field.FieldTypes.List, false, "taCreateLockbox");
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateLockbox"), "XPRTFTYP"), "Fixed Length", "1", true);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateLockbox"), "XPRTFTYP"), "Tab Delimited", "2", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateLockbox"), "XPRTFTYP"), "Comma Delimited", "3", false);
                CreateField(7, "DECPLCUR", "Decimal places", Field.FieldTypes.Number, false, "taCreateLockbox");
                CreateField(8, "PaApplyMethod", "Lockbox apply method", Field.FieldTypes.List, false, "taCreateLockbox");
                CreateField(9, "OmitStartRecords", "Omit start records", Field.FieldTypes.Number, false, "taCreateLockbox");
                CreateField(10, "OmitLastRecords", "Omit last records", Field.FieldTypes.Number, false, "taCreateLockbox");
                CreateField(11, "paHeaderRowIndicator", "Header row indicator", Field.FieldTypes.String, false, "taCreateLockbox");
                CreateField(12, "paDeailRowIndicator", "Detail row indicator", Field.FieldTypes.String, false, "taCreateLockbox");
                CreateField(13, "CREATDDT", "Create date", Field.FieldTypes.Date, false, "taCreateLockbox");
                CreateField(14, "MODIFDT", "Modified date", Field.FieldTypes.Date, false, "taCreateLockbox");
                #endregion

                #region Create lockbox bank details
                // The bank details node gets its own id and its own number, so its fields,
                // numbered from 1 again, don't clash with the lockbox node's parameter numbers in
                // GetFieldByNodeAndNumber.
                CreateNode("taCreateLockboxBankDetails", "Create lockbox bank details", 98, false, true);
                // CUSTNMBR is the only field of this node passed true for the required flag.
                CreateField(1, "CUSTNMBR", "Customer number", Field.FieldTypes.String, true, "taCreateLockboxBankDetails");
                CreateField(2, "BANKNAME", "Bank name", Field.FieldTypes.String, false, "taCreateLockboxBankDetails");
                CreateField(3, "BNKBRNCH", "Bank branch", Field.FieldTypes.String, false, "taCreateLockboxBankDetails");
                #endregion
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region Payroll
        /// <summary>
        /// Installs the payroll nodes.
        /// </summary>
        private static void InstallPayrollNodes()
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Project Accounting
        /// <summary>
        /// Installs the project accounting nodes.
        /// </summary>
        private static void InstallProjectAccountingNodes()
        {
            try
            {
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region Purchase Order Processing
        /// <summary>
        /// Installs the purchase order processing nodes.
        /// </summary>
        private static void InstallPurchaseOrderProcessingNodes()
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Purchasing
        /// <summary>
        /// Installs the purchasing nodes.
        /// </summary>
        private static void InstallPurchasingNodes()
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Receivables

        /// <summary>
        /// Installs the receivables nodes.
        /// </summary>
        private static void InstallReceivablesNodes()
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Sales Order Processing
        /// <summary>
        /// Installs the sales order processing nodes.
        /// </summary>
        private static void InstallSalesOrderProcessingNodes()
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Shared Master
        /// <summary>
        /// Installs the shared master nodes.
        /// </summary>
        private static void InstallSharedMasterNodes()
        {
            // The MDA node is registered before the batch header node, so an exception while
            // building it is rethrown before the batch header node is created.
            try
            {
                #region Update MDA
                CreateNode("taMdaUpdate", "Update MDA", 27, false, true);
                // Every field of this node except POSTDESC is passed true for the required flag.
                // The DTASERIES values are not consecutive (1, 2, 3, 4, 12), so each item passes
                // its value string explicitly rather than relying on its position in the list.
                CreateField(1, "DTASERIES", "Data series", Field.FieldTypes.List, true, "taMdaUpdate");
                CreateFieldListItem(GetFieldnNode(GetNodeById("taMdaUpdate"), "DTASERIES"), "SOP", "1", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taMdaUpdate"), "DTASERIES"), "GL", "2", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taMdaUpdate"), "DTASERIES"), "RM", "3", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taMdaUpdate"), "DTASERIES"), "PM", "4", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taMdaUpdate"), "DTASERIES"), "POP", "12", false);
                CreateField(2, "ACTINDX", "Account Index", Field.FieldTypes.Number, true, "taMdaUpdate");
                CreateField(3, "SEQNUMBR", "Sequence number", Field.FieldTypes.Number, true, "taMdaUpdate");
                CreateField(4, "DTAREF", "Data reference", Field.FieldTypes.String, true, "taMdaUpdate");
                CreateField(5, "DTAQNTY", "Data quantity", Field.FieldTypes.Number, true, "taMdaUpdate");
                CreateField(6, "GROUPID", "Group ID", Field.FieldTypes.String, true, "taMdaUpdate");
                CreateField(7, "CODEID", "Code ID", Field.FieldTypes.Number, true, "taMdaUpdate");
                CreateField(8, "POSTDESC", "Posting description override", Field.FieldTypes.String, false, "taMdaUpdate");
                #endregion

                #region Creates or updates a batch header
                // Fields of this node repeat its id string on every call, and every list item call
                // looks the node up again by that id, so the id here must match the last argument
                // used below character for character.
                CreateNode("taCreateUpdateBatchHeaderRcd", "Creates or updates a batch header", 0, false, true);
                CreateField(1, "BACHNUMB", "Batch number", Field.FieldTypes.String, true, "taCreateUpdateBatchHeaderRcd");
                CreateField(2, "BCHCOMNT", "Comment", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(3, "SERIES", "Series", Field.FieldTypes.List, true, "taCreateUpdateBatchHeaderRcd");
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "SERIES"), "All", "1", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "SERIES"), "Financial", "2", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "SERIES"), "Sales", "3", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "SERIES"), "Purchasing", "4", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "SERIES"), "Inventory", "5", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "SERIES"), "Payroll", "6", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "SERIES"), "Project", "7", false);
                CreateField(4, "GLPOSTDT", "General ledger post date", Field.FieldTypes.Date, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(5, "BCHSOURC", "Source", Field.FieldTypes.String, true, "taCreateUpdateBatchHeaderRcd");
                CreateField(6, "DOCAMT", "Batch total", Field.FieldTypes.Number, true, "taCreateUpdateBatchHeaderRcd");
                CreateField(7, "ORIGIN", "Origin", Field.FieldTypes.List, true, "taCreateUpdateBatchHeaderRcd");
                // Several ORIGIN items share the value string "1" (GL, IV, PM, RM and SOP
                // entries), and "2" also appears more than once. Only the description tells them
                // apart, which is the key GetListInField matches on; a lookup by value "1" could
                // not single out "RM - Transaction Entry".
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "GL - General Entry", "1", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "IV - Transaction Entry", "1", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "IV - Transfer Entry", "2", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "PM - Transaction Entry", "1", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "PM - Computer Check", "2", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "PM - Manual Payment", "3", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "RM - Transaction Entry", "1", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "RM - Cash Receipts Entry", "2", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "ORIGIN"), "SOP - Sales Transaction", "1", false);
                CreateField(8, "NUMOFTRX", "Number of transactions", Field.FieldTypes.Number, true, "taCreateUpdateBatchHeaderRcd");
                // CHEKBKID is also a technical name in taCreateLockbox, so a lookup by name has to
                // be limited to one node, as GetFieldnNode and GetFieldByNodeAndName both are.
                CreateField(9, "CHEKBKID", "Checkbook ID", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(10, "CNTRLTOT", "Expected total", Field.FieldTypes.Number, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(11, "CNTRLTRX", "Expected transaction count", Field.FieldTypes.Number, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(12, "PmtMethod", "Payment method", Field.FieldTypes.Number, false, "taCreateUpdateBatchHeaderRcd");
                // Checkbox fields are also given list items, an explicit False/"0" and True/"1"
                // pair, with true passed as the last argument for the False item only.
                CreateField(13, "POSTTOGL", "Post to general ledger", Field.FieldTypes.Checkbox, false, "taCreateUpdateBatchHeaderRcd");
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "POSTTOGL"), "False", "0", true);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "POSTTOGL"), "True", "1", false);
                CreateField(14, "EFTFileFormat", "EFT file format", Field.FieldTypes.Number, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(16, "BRKDNALL", "Breakdown allocation", Field.FieldTypes.Number, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(17, "USERID", "User ID", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                // The eight BACHFREQ items take the values "1" to "8" in the order they are added,
                // and only Single Use is passed true as the last argument.
                CreateField(18, "BACHFREQ", "Batch frequency", Field.FieldTypes.List, false, "taCreateUpdateBatchHeaderRcd");
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "BACHFREQ"), "Single Use", "1", true);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "BACHFREQ"), "Weekly", "2", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "BACHFREQ"), "Biweekly", "3", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "BACHFREQ"), "Semimonthly", "4", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "BACHFREQ"), "Monthly", "5", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "BACHFREQ"), "Bimonthly", "6", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "BACHFREQ"), "Quarterly", "7", false);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "BACHFREQ"), "Miscellaneous", "8", false);
                CreateField(19, "RECPSTGS", "Recurring posting", Field.FieldTypes.Number, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(20, "MSCBDINC", "Increment days for miscellaneous batch", Field.FieldTypes.Number, false, "taCreateUpdateBatchHeaderRcd");
                // APPROVL follows the same False/"0", True/"1" pattern as POSTTOGL, with true
                // passed for False only.
                CreateField(21, "APPROVL", "Batch Approval", Field.FieldTypes.Checkbox, false, "taCreateUpdateBatchHeaderRcd");
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "APPROVL"), "False", "0", true);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taCreateUpdateBatchHeaderRcd"), "APPROVL"), "True", "1", false);
                CreateField(22, "APPRVLDT", "Batch approval date", Field.FieldTypes.Date, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(23, "APRVLUSERID", "Batch approval user ID", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(24, "TRXSOURC", "Transaction Source", Field.FieldTypes.String, true, "taCreateUpdateBatchHeaderRcd");
                // USRDEFND1 to USRDEFND5 share one description, so only their technical names and
                // parameter numbers (25 to 29) tell them apart. The field lookups match on exactly
                // those two and never on the description.
                CreateField(25, "USRDEFND1", "User-defined field", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(26, "USRDEFND2", "User-defined field", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(27, "USRDEFND3", "User-defined field", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(28, "USRDEFND4", "User-defined field", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                CreateField(29, "USRDEFND5", "User-defined field", Field.FieldTypes.String, false, "taCreateUpdateBatchHeaderRcd");
                #endregion
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region Gets
        /// <summary>
        /// Gets the group from the list by the number ID
        /// </summary>
        /// <param name="number">The group id</param>
        /// <returns>
        /// A group if it exists in our list
        /// Or null if it does not exisit in our list
        /// </returns>
        private static Group GetByGroupNumber(Group.GroupId number)
        {
            // Convert.ToInt32 turns the enum member into its underlying integer, so a GroupId
            // member whose value is 3 matches the first group in _groups whose GroupNumber is 3.
            // Later groups with the same number are never returned.
            foreach (var obj in _groups)
            {
                if (obj.GroupNumber == System.Convert.ToInt32(number))
                {
                    return obj;
                }
            }

            // Reached when _groups is empty or when no group carries the converted number; callers
            // get null rather than an exception.
            return null;
        }

        /// <summary>
        /// Gets a node type by node type number.
        /// </summary>
        /// <param name="nodeTypeNumber">The node number.</param>
        /// <returns>
        /// A node type from the list if found
        /// Otherwise, it returns null.
        /// </returns>
        private static NodeType GetNodeTypeByNumber(int nodeTypeNumber)
        {
            // Starts as null, so an empty _nodeTypes or a number with no match returns null
            // without any extra check.
            NodeType nt = null;

            foreach (var obj in _nodeTypes)
            {
                if (nodeTypeNumber == obj.NodeTypeNumber)
                {
                    nt = obj;
                    // break keeps the first match, so if two node types share a NodeTypeNumber,
                    // only the one earlier in _nodeTypes is ever returned.
                    break;
                }
            }

            return nt;
        }

        /// <summary>
        /// Gets a node from the list by node number, else returns null.
        /// </summary>
        /// <param name="nodeNumber">The Node number.</param>
        /// <returns></returns>
        private static Node GetNodeByNumber(int nodeNumber)
        {
            Node n = null;

            // Same first-match scan over _nodes. A node whose NodeNumber repeats an earlier one
            // can't be reached by number and has to be fetched by id.
            foreach (var obj in _nodes)
            {
                if (nodeNumber == obj.NodeNumber)
                {
                    n = obj;
                    break;
                }
            }

            return n;
        }

        /// <summary>
        /// Gets a node from the list by id, else returns null.
        /// </summary>
        /// <param name="id">The node id.</param>
        /// <returns>Node if it exists in our list, else null if it does not exist in our list.</returns>
        private static Node GetNodeById(string id)
        {
            foreach (Node n in _nodes)
            {
                // String == compares ordinally and is case-sensitive, so "tacreatelockbox" would
                // not find "taCreateLockbox". Every CreateFieldListItem call above depends on this
                // returning a node rather than null.
                if (n.Id == id)
                {
                    return n;
                }
            }

            return null;
        }
        #endregion

        #region Gets for Fields

        /// <summary>
        /// Gets the field in a node by technical name (if it exists), else returns null.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="fieldTechnicalName">Name of the field technical.</param>
        /// <returns></returns>
        private static Field GetFieldnNode(Node node, string fieldTechnicalName)
        {
            // node must not be null; a null from GetNodeById that reaches here throws
            // NullReferenceException when Fields is read. Matching on TechnicalName is exact and
            // case-sensitive, and only this node's own Fields collection is searched.
            foreach (Field f in node.Fields)
            {
                if (f.TechnicalName == fieldTechnicalName)
                {
                    return f;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the field by node and number.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        private static Field GetFieldByNodeAndNumber(Node node, int number)
        {
            Field f = null;
            foreach (Field field in node.Fields)
            {
                // Both the parameter number and the field's own Node have to agree, so an entry in
                // node.Fields whose Node refers elsewhere is skipped. For example, asking
                // taCreateLockbox for 6 looks for the field registered above as XPRTFTYP.
                if (field.ParameterNumber == number && field.Node == node)
                {
                    f = field;
                    break;
                }
            }

            // Null when the node has no field with that number. The batch header node, for
            // instance, passes no 15 to any of its CreateField calls, so asking it for 15 returns
            // null.
            return f;
        }

        /// <summary>
        /// Gets the field by node and name.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        private static Field GetFieldByNodeAndName(Node node, string fieldName)
        {
            Field f = null;
            // Unlike GetFieldnNode, this scans the shared _fields list across all nodes, so the
            // Node comparison is what limits the result to the given node. With CHEKBKID held
            // under both taCreateLockbox and taCreateUpdateBatchHeaderRcd, only the one whose Node
            // is the node asked for can match.
            foreach (Field field in _fields)
            {
                if (field.TechnicalName == fieldName && field.Node == node)
                {
                    f = field;
                    break;
                }
            }

            return f;
        }
        #endregion
        
        #region Gets for Field Lists

        /// <summary>
        /// Gets the list in field.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="listDescription">The list description.</param>
        /// <returns></returns>
        private static FieldListItem GetListInField(Field field, string listDescription)
        {
            // Matches on Description, exactly and case-sensitively, and returns the first item
            // that matches. For ORIGIN, the description is the only key that separates items
            // sharing the value "1". A null field throws NullReferenceException when FieldListItem
            // is read, and null is returned when no item has that description.
            foreach (FieldListItem l in field.FieldListItem)
            {
                if (l.Description == listDescription)
                {
                    return l;
                }
            }

            return null;
        }
        #endregion
    }
}
