/*
 * Builds one XML import document per map run and hands it to the ERP import component that matches
 * the installed version. HandleMapBegin creates a skeleton document with a process-info block and
 * a connection-string placeholder. The line and parameter handlers then add one element per map
 * line, and one child element per mapped field, into shared document fields. Send fills in the
 * target company's connection string and passes the finished document to HandleSend in the derived
 * class. The catalog queries supply the lists of nodes, fields, option values and tenants used at
 * design time, and ValidateImportDestination re-links imported lines to catalog entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>Microsoft Dynamics destination for easy interface with the destination</summary>
    [DataContract(IsReference = true)]
    public abstract class MsGpDestinationBase : DestinationBase
    {
        #region Destination Version Info

        /// <summary>
        /// Group number; HandleDerivedSetup sets it to -1 to mean "not chosen", which CheckRequired
        /// and ValidateImportDestination test for.
        /// </summary>
        private int _groupNumber;
        /// <summary>Dynamics GP's Group Number</summary>
        [DataMember]
        public virtual int GroupNumber
        {
            get { return _groupNumber; }
            set { _groupNumber = value; }
        }


        private string _groupName;
        /// <summary>Dynamics GP's Group Name</summary>
        [DataMember]
        public virtual string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }


        /// <summary>
        /// Node type number; -1 after HandleDerivedSetup. The node type name, not this number, is
        /// what the queries and the document's second-level element use.
        /// </summary>
        private int _nodeType;
        /// <summary>Dynamics GP's Node Type</summary>
        [DataMember]
        public virtual int NodeType
        {
            get { return _nodeType; }
            set { _nodeType = value; }
        }

        private string _nodeTypeName;
        /// <summary>Dynamics GP's Node Type Name</summary>
        [DataMember]
        public virtual string NodeTypeName
        {
            get { return _nodeTypeName; }
            set { _nodeTypeName = value; }
        }

        /// <summary>
        /// Has no DataMember attribute, so data-contract serialization leaves it out and a
        /// deserialized copy starts as false.
        /// </summary>
        private bool _comError;
        /// <summary>Com Error</summary>
        public virtual bool ComError
        {
            get { return _comError; }
            set { _comError = value; }
        }

        #endregion Destination Version Info

        /// <summary>
        /// Rebuilt by Send for each tenant before the document is sent; it is not taken from the
        /// persisted value.
        /// </summary>
        private string _connectionString;
        /// <summary>eConnect Database connection string</summary>
        [DataMember]
        public virtual string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }


        /// <summary>
        /// Overwritten by Send on every call with a name made from server, company, map id and
        /// Count.
        /// </summary>
        private string _name;
        /// <summary>Dynamics GP Company Name</summary>
        [DataMember]
        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Created empty by HandleDerivedSetup; Copy, HandleGetDefaultDestinationLines and
        /// ValidateImportDestination expect it to be non-null.
        /// </summary>
        private IList<MsGpExtenderObject> _extenderObjects;
        /// <summary>Dynamics GP Extender Object</summary>
        [DataMember]
        public virtual IList<MsGpExtenderObject> ExtenderObjects
        {
            get { return _extenderObjects; }
            set { _extenderObjects = value; }
        }

        /// <summary>
        /// Element and parameter name shared by HandleLineParametersBegin,
        /// HandleParamterColumnValue, HandleGetParameterOptions and HandleSetUpdateIfExits, which
        /// must agree on it.
        /// </summary>
        public const string UPDATE_IF_EXISTS_PARAMETER_NAME = "UpdateIfExists";

        #region XML CONSTANTS

        private const string PELROTEC_SOURCE = "PelroTeceConnect";
        /// <summary>
        /// The suffix appended to tables containing multiple rows
        /// </summary>
        private const string ITEMS_ELEMENT_SUFFIX = "_Items";

        /// <summary>
        /// The Xml Document
        /// </summary>
        private XmlDocument _xmlDoc;

        /// <summary>
        /// The Xml Element Node
        /// </summary>
        private XmlElement _xmlElementNode;

        /// <summary>
        /// The Xml Element Node Array
        /// </summary>
        private XmlElement _xmlElementNodeArray;

        /// <summary>
        /// The Xml Element eConnect
        /// </summary>
        private XmlElement _xmlElementeConnect;

        /// <summary>
        /// The Xml Element node type
        /// </summary>
        private XmlElement _xmlElementNodeType;

        /// <summary>
        /// The XML Element Parameter
        /// </summary>
        private XmlElement _xmlElementParameter;

        /// <summary>The xml element process information</summary>
        private XmlElement _xmlElementProcessInfo;

        /// <summary>The xml element connection string</summary>
        private XmlElement _xmlElementConnectionString;

        #endregion XML CONSTANTS

        #region ECONNECT CONSTANTS

        /// <summary>
        /// One static slot shared by every version property below. The first property read loads
        /// its assembly, and every later read of any version property returns that same object for
        /// the rest of the process.
        /// </summary>
        private static object _eConnectInstance;

        /// <summary>
        /// Loads the version-specific assembly by name through reflection and creates its import
        /// class without a compile-time reference; a missing assembly throws from Assembly.Load.
        /// </summary>
        public static object EConnectInstance10
        {
            get
            {
                if (_eConnectInstance == null)
                {
                    _eConnectInstance = System.Reflection.Assembly.Load("lanleRa.PelroTec.eConnect10").CreateInstance("lanleRa.PelroTec.eConnect10.eConnect");
                }
                return _eConnectInstance;
            }
        }

        public static object EConnectInstance2010
        {
            get
            {
                if (_eConnectInstance == null)
                {
                    _eConnectInstance = System.Reflection.Assembly.Load("lanleRa.PelroTec.eConnect2010").CreateInstance("lanleRa.PelroTec.eConnect2010.eConnect");
                }
                return _eConnectInstance;
            }
        }

        public static object EConnectInstance2013
        {
            get
            {
                if (_eConnectInstance == null)
                {
                    _eConnectInstance = System.Reflection.Assembly.Load("lanleRa.PelroTec.eConnect2013").CreateInstance("lanleRa.PelroTec.eConnect2013.eConnect");
                }
                return _eConnectInstance;
            }
        }

        public static object EConnectInstance2015
        {
            get
            {
                if (_eConnectInstance == null)
                {
                    _eConnectInstance = System.Reflection.Assembly.Load("lanleRa.PelroTec.eConnect2015").CreateInstance("lanleRa.PelroTec.eConnect2015.eConnect");
                }
                return _eConnectInstance;
            }
        }

        public static object EConnectInstance2016
        {
            get
            {
                if (_eConnectInstance == null)
                {
                    _eConnectInstance = System.Reflection.Assembly.Load("lanleRa.PelroTec.eConnect2016").CreateInstance("lanleRa.PelroTec.eConnect2016.eConnect");
                }
                return _eConnectInstance;
            }
        }

        public static object EConnectInstance2018
        {
            get
            {
                if (_eConnectInstance == null)
                {
                    _eConnectInstance = System.Reflection.Assembly.Load("lanleRa.PelroTec.eConnect2018").CreateInstance("lanleRa.PelroTec.eConnect2018.eConnect");
                }
                return _eConnectInstance;
            }
        }

        /// <summary>
        /// The eConnect Process Info element
        /// </summary>
        private const string ECONNECT_PROCESS_INFO = "eConnectProcessInfo";

        /// <summary>
        /// The Connection String element name
        /// </summary>
        private const string CONNECTION_STRING_ELEMENT_NAME = "ConnectionString";

        /// <summary>
        /// The eConnect Element name
        /// </summary>
        private const string ECONNECT = "eConnect";

        #endregion ECONNECT CONSTANTS

        #region DESTINATION CONSTANTS

        /// <summary>
        /// Filled lazily by the CopyTypes getter; the same list instance is returned to every
        /// caller.
        /// </summary>
        private IList<Type> _copyTypes = new List<Type>();

        public override IList<Type> CopyTypes
        {
            get
            {
                // The check covers a null list as well as the empty list the field starts with, so
                // both get the three destination types.
                if (_copyTypes == null || _copyTypes.Count == 0)
                {
                    _copyTypes = new List<Type>
                        {
                            typeof (MsGpDestination),
                            typeof (MsGpFileDestination),
                            typeof (MsGpMessageQueueDestination)
                        };
                }
                return _copyTypes;
            }
        }

        /// <summary>
        /// Each per-line query returns the destination-wide flag and ignores the line, so every
        /// line has the same setting.
        /// </summary>
        public override bool GetMapLineEnforceGroup(MapLine line)
        {
            return EnforceGroupBy;
        }

        public override bool GetMapLineForDelete(MapLine line)
        {
            return AllowForDelete;
        }

        public override bool GetMapLineUpdateBlankData(MapLine line)
        {
            return AllowUpdateBlanks;
        }

        public override bool GetMapLineUpdateIfExists(MapLine line)
        {
            return AllowUpdateIfExits;
        }

        /// <summary>
        /// Fixed capabilities of this destination: deletes are off, local runs are allowed, and
        /// update-if-exists and blank updates can be chosen per line.
        /// </summary>
        public override bool AllowForDelete
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        public override bool AllowUpdateIfExits
        {
            get { return true; }
        }

        public override bool AllowUpdateBlanks
        {
            get { return true; }
        }

        public override bool EnforceGroupBy
        {
            get { return false; }
        }

        public override bool EnforceUpdateIfExisting
        {
            get { return false; }
        }

        public override bool ImplementCheckRequired
        {
            get { return true; }
        }

        public override string TenantDescriptionPlural
        {
            get { return "Companies"; }
        }

        public override string TenantDescriptionSingular
        {
            get { return "Company"; }
        }

        public override string LineDescriptionPlural
        {
            get { return "Nodes"; }
        }

        public override string LineDescriptionSingular
        {
            get { return "Node"; }
        }

        public override bool AllowTenantAmendmentForValidationTasks
        {
            get { return false; }
        }

        /// <summary>
        /// Only the rolling column type is accepted in addition to whatever the base class allows.
        /// </summary>
        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type>
                    {
                        typeof (MsGpRollingColumn)
                    };
        }

        #endregion DESTINATION CONSTANTS

        #region CTOR

        public MsGpDestinationBase(Map map)
            : base(map)
        {
        }

        public MsGpDestinationBase()
        {
        }

        /// <summary>
        /// -1 and the empty string mark "not set"; CheckRequired rejects a destination whose node
        /// type name is empty or whose group number is still -1.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _groupNumber = -1;
            _groupName = string.Empty;
            _nodeType = -1;
            _nodeTypeName = string.Empty;
            GroupByClause = string.Empty;
            FunctionClause = string.Empty;
            // A fresh list is assigned here, so anything copied in before this call is dropped.
            _extenderObjects = new List<MsGpExtenderObject>();
            base.HandleDerivedSetup();
        }

        #endregion CTOR

        #region PUBLIC HANDLERS

        /// <summary>
        /// Derived classes deliver the finished document. Send calls this after the connection
        /// string has been written into the document, and it does not use the returned bool.
        /// </summary>
        public abstract bool HandleSend(XmlDocument document, SendEventArgs args, long current, Map map, string tenantName);

        /// <summary>
        /// Must run before any line handler: it creates _xmlDoc and the node-type element that all
        /// later handlers append to. The result is
        /// &lt;eConnect&gt;&lt;NodeTypeName&gt;&lt;eConnectProcessInfo&gt;&lt;ConnectionString/&gt;&lt;/eConnectProcessInfo&gt;&lt;/NodeTypeName&gt;&lt;/eConnect&gt;.
        /// </summary>
        public override bool HandleMapBegin()
        {
            _xmlDoc = null;
            _xmlElementNodeType = null;
            _xmlElementeConnect = null;
            _xmlElementNode = null;
            _xmlElementProcessInfo = null;
            _xmlElementConnectionString = null;

            // Starts a new document, so each map run begins with only the skeleton and no elements
            // left over from an earlier run.
            _xmlDoc = new XmlDocument();
            _xmlElementeConnect = _xmlDoc.CreateElement(ECONNECT);
            _xmlDoc.AppendChild(_xmlElementeConnect);

            // The element name is the stored node type name; XmlDocument.CreateElement throws on
            // an empty name, so this method needs a configured node type.
            _xmlElementNodeType = _xmlDoc.CreateElement(_nodeTypeName);

            _xmlElementProcessInfo = _xmlDoc.CreateElement(ECONNECT_PROCESS_INFO);
            _xmlElementConnectionString = _xmlDoc.CreateElement(CONNECTION_STRING_ELEMENT_NAME);
            _xmlElementProcessInfo.AppendChild(_xmlElementConnectionString);


            // Prepending keeps the process-info block as the first child of the node-type element,
            // which the FirstChild path in Send depends on.
            _xmlElementNodeType.PrependChild(_xmlElementProcessInfo);
            _xmlElementeConnect.AppendChild(_xmlElementNodeType);

            return true;
        }

        /// <summary>
        /// For a grouped line whose source gives more than one row, opens a wrapper element named
        /// after the node plus "_Items". Each row's element is then placed inside it by
        /// HandleLineParametersBegin.
        /// </summary>
        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            if (NodeSourceRowCount() > 1)
            {
                var nodeName = mapLine.TechnicalName;

                // Line technical names carry a "___" suffix that links them to a catalog entry.
                // Only the part before it is the XML element name: "Node1___AB12" gives "Node1",
                // and the wrapper element is "Node1_Items".
                if (nodeName.IndexOf("___", StringComparison.Ordinal) != -1)
                {
                    nodeName = nodeName.Substring(0, nodeName.IndexOf("___", StringComparison.Ordinal));
                }
                _xmlElementNodeArray = _xmlDoc.CreateElement(nodeName + ITEMS_ELEMENT_SUFFIX);
                _xmlElementNodeType.AppendChild(_xmlElementNodeArray);

                IsLineArray = true;
            }
            return true;
        }

        /// <summary>
        /// Non-grouped variant: wraps the line in an "_Items" element when it receives several
        /// rows. The taCreateCustomerItems node is wrapped even for a single row.
        /// </summary>
        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            var nodeName = mapLine.TechnicalName;

            if (nodeName.IndexOf("___", StringComparison.Ordinal) != -1)
            {
                nodeName = nodeName.Substring(0, nodeName.IndexOf("___", StringComparison.Ordinal));
            }

            if (rows.Length > 1)
            {
                _xmlElementNodeArray = _xmlDoc.CreateElement(nodeName + ITEMS_ELEMENT_SUFFIX);
                _xmlElementNodeType.AppendChild(_xmlElementNodeArray);
                IsLineArray = true;
            }
            else if (nodeName == "taCreateCustomerItems")
            {
                // This node name is always wrapped in an array element, whatever the row count.
                _xmlElementNodeArray = _xmlDoc.CreateElement(nodeName + ITEMS_ELEMENT_SUFFIX);
                _xmlElementNodeType.AppendChild(_xmlElementNodeArray);
                IsLineArray = true;
            }
            return true;
        }

        /// <summary>
        /// Creates the element for one row of a line and attaches it under the current "_Items"
        /// wrapper or directly under the node-type element. HandleParamterColumnValue then adds
        /// field children to this element.
        /// </summary>
        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            var nodeName = mapLine.TechnicalName;

            if (nodeName.IndexOf("___", StringComparison.Ordinal) != -1)
            {
                nodeName = nodeName.Substring(0, nodeName.IndexOf("___", StringComparison.Ordinal));
            }

            _xmlElementNode = null;
            if (mapLine.Map.LogDebug)
            {
                mapLine.Map.Log.AddDocumentDetail(lineNo, string.Format("Adding Xml Element {0}", mapLine.TechnicalName), string.Empty, true, LogDocumentDetailType.Validation, tenantName, mapLine.Id.ToString());
            }
            _xmlElementNode = _xmlDoc.CreateElement(nodeName);

            // When the line updates existing records, a flag element with value "1" is added
            // first. Its name is UpdateExisting for the taSopHdrIvcInsert node name and
            // UpdateIfExists for any other name.
            if (mapLine.UpdateIfExists)
            {
                _xmlElementParameter = null;
                if (nodeName == "taSopHdrIvcInsert")
                {
                    _xmlElementParameter = _xmlDoc.CreateElement("UpdateExisting");
                    if (mapLine.Map.LogDebug)
                    {
                        mapLine.Map.Log.AddDocumentDetail(lineNo, "Adding UpdateExisting element to xml", string.Empty, true, LogDocumentDetailType.Validation, tenantName, mapLine.Id.ToString());
                    }
                }
                else
                {
                    _xmlElementParameter = _xmlDoc.CreateElement(UPDATE_IF_EXISTS_PARAMETER_NAME);
                    if (mapLine.Map.LogDebug)
                    {
                        mapLine.Map.Log.AddDocumentDetail(lineNo, "Adding UpdateIfExists element to xml", string.Empty, true, LogDocumentDetailType.Validation, tenantName, mapLine.Id.ToString());
                    }
                }

                // The flag is written here as "1". HandleParamterColumnValue later skips a mapped
                // UpdateIfExists value for this node so that the element is not duplicated.
                _xmlElementParameter.InnerText = "1";
                _xmlElementNode.AppendChild(_xmlElementParameter);
            }

            // IsLineArray is set by the two line-begin handlers; while it is true, row elements go
            // into _xmlElementNodeArray, the most recently created wrapper.
            if (IsLineArray)
            {
                _xmlElementNodeArray.AppendChild(_xmlElementNode);
            }
            else
            {
                _xmlElementNodeType.AppendChild(_xmlElementNode);
            }
            return true;
        }

        /// <summary>
        /// Only creates the field element. It is attached to the row element later, in
        /// HandleParamterColumnValue, and only if a value is produced.
        /// </summary>
        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            _xmlElementParameter = null;
            _xmlElementParameter = _xmlDoc.CreateElement(parameter.TechnicalName);
            return true;
        }

        /// <summary>
        /// Resolves the mapped column's value for the current row, converts it for the field type,
        /// and appends the field element to the current row element. The value comes from the
        /// rolling column, the extender conversion or the general conversion, depending on the
        /// column type and the node name.
        /// </summary>
        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            // A null field element means HandleParameterBegin has not prepared one, so nothing is
            // written.
            if (_xmlElementParameter == null)
            {
                return;
            }

            object rowValue;
            // Rolling columns are cast to RollingColumnBase so that their own GetColumnValue is
            // used instead of the general column's.
            if (parameter.ColumnSetting.ColumnTypeName == "GP Rolling Column")
            {
                var rollingColumn = (RollingColumnBase)parameter.ColumnSetting.Column;

                rowValue = CheckColumnType(rollingColumn.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName));
            }
            else if (parameter.MapLine.TechnicalName.StartsWith("taExtender"))
                rowValue = CheckExtenderColumnType(parameter, parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName));
            else
            {
                rowValue = CheckColumnType(parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName));
            }

            // When the line updates blanks, an empty value is replaced with the marker string, and
            // that string becomes the element's text.
            if (string.IsNullOrEmpty(rowValue.ToString()) && parameter.MapLine.UpdateBlanks)
            {
                rowValue = "<![CDATA[ ]]>";
            }

            // The UpdateIfExists flag may already be present from HandleLineParametersBegin. In
            // that case a mapped UpdateIfExists field is not appended a second time.
            var addContent = true;
            if (_xmlElementParameter.Name == UPDATE_IF_EXISTS_PARAMETER_NAME && _xmlElementNode.GetElementsByTagName(_xmlElementParameter.Name).Count > 0)
            {
                addContent = false;
            }

            if (addContent)
            {
            _xmlElementParameter.InnerText = rowValue.ToString();
            _xmlElementNode.AppendChild(_xmlElementParameter);
            }
        }

        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            return true;
        }

        public override void HandleRunEnded()
        {
        }

        /// <summary>
        /// Lists the lines a user can map for the current node type. Catalog nodes come first in
        /// their catalog sequence, and the destination's extender objects follow.
        /// </summary>
        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            var availableNodes = new List<MapLine>();

            var query = string.Empty;

            // Administrators see every node linked to the node type; other users see only nodes
            // enabled in their connector permissions.
            if (SessionFactory.GetSetup().User.CheckIsAdmin())
            {
                query = @"select distinct nnn.DisplayName, n.NodeNumber, n.NodeId, nnn.Sequence, nnn.NodeToNodeTypeAssociationNameId
                    from Node n
                        inner join NodeToNodeTypeAssociation nna on nna.NodeId = n.NodeId
                        inner join NodeToNodeTypeAssociationName nnn on nnn.Node = nna.NodeId and nnn.NodeType = nna.NodeType
	                    inner join NodeType nt on nt.NodeTypeId = nna.NodeTypeId
                    where nt.NodeTypeId = '" + EscapeSqlValue(_nodeTypeName) + "' order by nnn.Sequence";
            }
            else
            {
                // The node type name is escaped with EscapeSqlValue before it is inserted into the
                // query text.
                query = @"
                    select distinct nnn.DisplayName, n.NodeNumber, n.NodeId, nnn.Sequence, nnn.NodeToNodeTypeAssociationNameId
                    from ConnectorPermissionBase cpb
	                    inner join GPConnectorPermission gcp on gcp.GPConnectorPermissionId = cpb.ConnectorPermissionBaseId
	                    inner join NodePermission np on np.GPConnectorPermissionId = gcp.GPConnectorPermissionId and np.Enabled = 1 
                        inner join NodeToNodeTypeAssociation nna on nna.NodeId = np.NodeId
                        inner join NodeToNodeTypeAssociationName nnn on nnn.Node = nna.NodeId and nnn.NodeType = nna.NodeType
	                    inner join NodeType nt on nt.NodeTypeId = nna.NodeTypeId
	                    inner join Node n on n.NodeId = nna.NodeId
                    where UserId ='" + Setup.User.Id + @"'
                        and nt.NodeTypeId = '" + EscapeSqlValue(_nodeTypeName) + "' order by nnn.Sequence";
            }

            var result = EntityBase.ReturnSQLResults(query);

            // Sequence numbers are counted from 0 in query order rather than copied from the
            // catalog's Sequence column.
            var sequenceCount = 0;
            foreach (IList nodeRow in result)
            {
                // Columns are read by position from the select list: 0 display name, 1 node
                // number, 2 node id, 4 association name id. TechnicalName becomes
                // "nodeId___ASSOCIATIONID" in upper case, the form that the "___" stripping
                // elsewhere expects.
                var mapLine = new MapLine(Map)
                {
                    Description = nodeRow[0].ToString(),
                    Grouped = false,
                    LineNumber = Convert.ToInt32(nodeRow[1]),
                    TechnicalName = string.Format("{0}___{1}", nodeRow[2], nodeRow[4].ToString().ToUpper()),
                    Allowed = true,
                    Sequence = Convert.ToInt32(sequenceCount)
                };

                sequenceCount++;
                availableNodes.Add(mapLine);
            }

            if (ExtenderObjects.Count > 0)
            {
                foreach (var extender in ExtenderObjects)
                {
                    // Extender lines carry their ExtenderId in TechnicalValue, which marks them as
                    // extenders for HandleGetDefaultDestinationLineParameters. With 3 catalog
                    // nodes, the first extender gets LineNumber 4 and Sequence 3, and the next
                    // gets LineNumber 5 and Sequence 4.
                    var mapLine = new MapLine(Map)
                    {
                        Description = extender.ExtenderDisplayName,
                        Grouped = false,
                        LineNumber = availableNodes.Count + 1,
                        TechnicalName = string.Format("{0}___{1}", extender.NodeId, extender.Identifier.ToString().ToUpper()),
                        TechnicalValue = extender.ExtenderId,
                        Allowed = true,
                        Sequence = sequenceCount
                    };
                    availableNodes.Add(mapLine);
                    sequenceCount++;
                }
            }

            return availableNodes;
        }

        /// <summary>
        /// Builds the field list for one line from the Field catalog in ParameterNumber order. For
        /// extender lines it then lets ExtenderHelper add or adjust fields.
        /// </summary>
        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            var tkeyFields = new List<MapLineParameter>();
            var nodeName = line.TechnicalName;
            // Fields are stored against the bare node id, so the "___" suffix is removed before
            // the lookup.
            if (nodeName.IndexOf("___") != -1)
            {
                nodeName = nodeName.Substring(0, nodeName.IndexOf("___"));
            }

            var fieldNameQuery = new StringBuilder();

            fieldNameQuery.AppendFormat("select ParameterNumber, TechnicalName, DisplayName, Required, FieldType from Field where Node = '{0}' order by ParameterNumber", EscapeSqlValue(nodeName));

            var result = EntityBase.ReturnSQLResults(fieldNameQuery.ToString());

            foreach (IList nodeRow in result)
            {
                var mapLineParameter = new MapLineParameter(line)
                {
                    Number = Convert.ToInt64(nodeRow[0]),
                    TechnicalName = nodeRow[1].ToString(),
                    Name = nodeRow[2].ToString(),
                    IsRequired = Convert.ToBoolean(nodeRow[3]),
                    TypeString = nodeRow[4].ToString()
                };
                tkeyFields.Add(mapLineParameter);
            }

            // A non-empty TechnicalValue identifies an extender line (see
            // HandleGetDefaultDestinationLines).
            if (line.TechnicalValue != string.Empty)
            {
                var helper = new ExtenderHelper();
                // Tenants are loaded on demand. First then needs at least one selected tenant and
                // throws if there is none.
                if (Map.Tenants.Count == 0)
                    Map.SetTenants();
                helper.Parse2013ExtenderFields(tkeyFields, line, Map.Tenants.First(t => t.Selected).TechnicalName);
            }

            return tkeyFields;
        }

        /// <summary>
        /// Returns the choices for one field, testing in order: extender window ids, extender form
        /// ids, extender list fields, the extender UpdateIfExists flag, and finally the
        /// FieldListItem catalog.
        /// </summary>
        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            // Window and form choices come from the connector's default intercompany id; in each
            // row, column 1 is shown and column 0 is returned.
            if (parameter.TechnicalName == "WindowID" && parameter.MapLine.TechnicalName.StartsWith("taExtender") && string.IsNullOrEmpty(parameter.MapLine.TechnicalValue))
            {
                var extenderHelper = new ExtenderHelper();
                var options2013 = new List<MapLineParameterOption>();
                foreach (DataRow row in extenderHelper.GetExtenderWindows(MsGpConnector.Instance.DefaultInterCompanyId).Rows)
                {
                    var option = new MapLineParameterOption(parameter)
                        {
                            DisplayValue = row[1].ToString(),
                            ReturnValue = row[0].ToString(),
                            IsDefault = false
                        };
                    options2013.Add(option);
                }
                return options2013;
            }

            if (parameter.TechnicalName == "FormID" && parameter.MapLine.TechnicalName.StartsWith("taExtender") && string.IsNullOrEmpty(parameter.MapLine.TechnicalValue))
            {
                var extenderHelper = new ExtenderHelper();
                var options = new List<MapLineParameterOption>();
                foreach (DataRow row in extenderHelper.GetExtenderForms(MsGpConnector.Instance.DefaultInterCompanyId).Rows)
                {
                    var option = new MapLineParameterOption(parameter)
                        {
                            DisplayValue = row[1].ToString(),
                            ReturnValue = row[0].ToString(),
                            IsDefault = false
                        };
                    options.Add(option);
                }

                if (parameter.ColumnSetting == null && parameter.MapLine.TechnicalValue != string.Empty)
                {
                    try
                    {
                        if (options.Any(y => y.ReturnValue == parameter.MapLine.TechnicalValue))
                        {
                            var option = options.First(y => y.ReturnValue == parameter.MapLine.TechnicalValue);
                            var column = new ListColumn
                            {
                                Name = option.DisplayValue,
                                SelectedValue = option.ReturnValue
                            };
                            parameter.MapLine.Map.Columns.Add(column);
                            parameter.ColumnSetting = new ColumnSetting
                            {
                                Column = parameter.MapLine.Map.Columns.First(t => t.Name == option.DisplayValue.Replace(" ", "")),
                                AggregateFunction = ColumnSetting.ColumnFunction.First,
                                Grouped = false,
                                MapLine = parameter.MapLine
                            };
                        }
                    }
                    catch { }
                }

                return options;
            }

            // List-type fields on extender lines get their choices from ExtenderHelper rather than
            // from the catalog.
            if (parameter.MapLine.TechnicalName.StartsWith("taExtender") && parameter.TypeString == "List")
            {
                var helper = new ExtenderHelper();
                return helper.Get2013ExtenderListOptions(parameter);
            }

            // The extender flag has a fixed choice, FALSE ("0", the default) or TRUE ("1").
            // HandleSetUpdateIfExits relies on these display names.
            if (parameter.MapLine.TechnicalName.StartsWith("taExtender") && parameter.TechnicalName == UPDATE_IF_EXISTS_PARAMETER_NAME)
            {
                return new List<MapLineParameterOption>
                {
                    new MapLineParameterOption(parameter){DisplayValue = "FALSE", ReturnValue = "0", IsDefault = true},
                    new MapLineParameterOption(parameter){DisplayValue = "TRUE", ReturnValue = "1", IsDefault = false}
                };
            }

            // Catalog lookup by field name and bare node id. The line's TechnicalName must contain
            // "___" here; without it, IndexOf returns -1 and Substring throws.
            var result = EntityBase.ReturnSQLResults($"  select [Description],\r\n\t                                               Value , IsDefault \r\n                                            from FieldListItem\r\n                                            where FieldTechnicalName = '{EscapeSqlValue(parameter.TechnicalName)}' and NodeId = '{EscapeSqlValue(parameter.MapLine.TechnicalName.Substring(0, parameter.MapLine.TechnicalName.IndexOf("___")))}'");
            List<MapLineParameterOption> options2 = new List<MapLineParameterOption>();

            foreach (IList nodeRow in result)
            {
                var tableParameterOption = new MapLineParameterOption(parameter)
                {
                    DisplayValue = string.Format("{0}", nodeRow[0]),
                    ReturnValue = nodeRow[1].ToString(),
                    IsDefault = Convert.ToBoolean(nodeRow[2])
                };
                options2.Add(tableParameterOption);
            }
            return options2;
        }

        /// <summary>
        /// The destination is complete only when a node type name and a group number have both been
        /// chosen.
        /// </summary>
        public override bool CheckRequired()
        {
            if (_nodeTypeName == string.Empty || _groupNumber == -1)
            {
                return false;
            }

            return true;
        }

        public override bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Copies the group, the node type and new copies of the extender objects, which belong to
        /// this destination. They are appended to this destination's existing list. The connection
        /// string and name are not copied, because Send rebuilds them.
        /// </summary>
        public override void Copy(DestinationBase destination)
        {
            var dynamicsDestination = (MsGpDestinationBase)destination;
            _groupNumber = dynamicsDestination.GroupNumber;
            _groupName = dynamicsDestination.GroupName;
            _nodeType = dynamicsDestination.NodeType;
            _nodeTypeName = dynamicsDestination.NodeTypeName;
            foreach (var extenderObject in dynamicsDestination.ExtenderObjects)
            {
                ExtenderObjects.Add(new MsGpExtenderObject(this)
                {
                    AllCompanies = extenderObject.AllCompanies,
                    ExtenderDisplayName = extenderObject.ExtenderDisplayName,
                    ExtenderId = extenderObject.ExtenderId,
                    ExtenderType = extenderObject.ExtenderType,
                    Identifier = extenderObject.Identifier,
                    NodeId = extenderObject.NodeId,
                    SelectedCompanies = extenderObject.SelectedCompanies
                });
            }
        }

        #endregion PUBLIC HANDLERS

        #region PRIVATE METHODS

        /// <summary>
        /// Calls the Execute method of the version-specific import object through reflection,
        /// passing the XML, connection string and proxy flag in that order.
        /// </summary>
        public static object ExecuteEconnect(string xml, string connectionString, bool useProxy)
        {
            try
            {
                var args = new List<object> { xml, connectionString, useProxy }; //the args will never change

                // Versions are tested from oldest to newest; any version other than GP10 through
                // GP2016 falls through to the 2018 component.
                if (MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP10)
                {
                    return EConnectInstance10.GetType().InvokeMember("Execute",
                        BindingFlags.InvokeMethod, null, EConnectInstance10, args.ToArray());
                }
                if (MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2010)
                {
                    return EConnectInstance2010.GetType().InvokeMember("Execute",
                        BindingFlags.InvokeMethod, null, EConnectInstance2010, args.ToArray());
                }
                if (MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2013)
                {
                    return EConnectInstance2013.GetType().InvokeMember("Execute",
                        BindingFlags.InvokeMethod, null, EConnectInstance2013, args.ToArray());
                }
                if (MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2015)
                {
                    return EConnectInstance2015.GetType().InvokeMember("Execute",
                        BindingFlags.InvokeMethod, null, EConnectInstance2015, args.ToArray());
                }
                if (MsGpConnector.Instance.GpVersion == MsGpConnector.GpVersions.GP2016)
                {
                    return EConnectInstance2016.GetType().InvokeMember("Execute",
                        BindingFlags.InvokeMethod, null, EConnectInstance2016, args.ToArray());
                }

                return EConnectInstance2018.GetType().InvokeMember("Execute",
                    BindingFlags.InvokeMethod, null, EConnectInstance2018, args.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Prepares the per-tenant name and connection string, writes the connection string into
        /// the document built since HandleMapBegin, and passes the document to HandleSend.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var args = new SendEventArgs(tenantBase);
            // Example: server " SRV\SQL", company "TWO", map 7, Count 3 gives "SC-SRVSQL-TWO-7-3";
            // the server name is trimmed and its backslashes are removed.
            _name = $"SC-{tenantBase.ServerName.Trim().Replace("\\", "")}-{tenantBase.TechnicalName}-{Map.Id}-{Count}";

            // Uses Windows integrated security against the company database, with a 10-second
            // connect timeout.
            _connectionString = $"data source={tenantBase.ServerName.Trim()};initial catalog={tenantBase.TechnicalName.Trim()};integrated security=SSPI;persist security info=False;packet size=4096;Connect Timeout=10";

            if (map.LogDebug)
            {
                map.Log.AddDocumentDetail(current, @"Reading connection details", string.Empty, true, LogDocumentDetailType.CloseInstanceConnect, tenantBase.Name ?? "", string.Empty);
            }

            // Path from the root: eConnect, then the node-type element, then its first child
            // eConnectProcessInfo (prepended in HandleMapBegin), then ConnectionString, whose text
            // is set here.
            if (_xmlDoc.DocumentElement != null)
                _xmlDoc.DocumentElement.FirstChild.FirstChild.FirstChild.InnerText = _connectionString;

            HandleSend(_xmlDoc, args, current, map, tenantBase.Name ?? "");
            return args;
        }

        /// <summary>
        /// A named tenant is always placed on the connector's configured server; a null or empty
        /// name is rejected.
        /// </summary>
        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            if (string.IsNullOrEmpty(destination))
            {
                throw new Exception(string.Format("Invalid defined tenant '{0}'", destination));
            }
            return new MsGpTenant
            {
                ServerName = MsGpConnector.Instance.Server,
                TechnicalName = destination
            };
        }

        public override void HandleMappingFinalised(MapLine line)
        {
        }

        public override void HandleSetForDelete(MapLine line)
        {
        }

        /// <summary>
        /// Binds the UpdateIfExists or UpdateExisting field to a list column named "TRUE" or
        /// "FALSE" that matches the line's flag, creating the column if the map does not have it
        /// yet.
        /// </summary>
        public override void HandleSetUpdateIfExits(MapLine line)
        {
            // Example: UpdateIfExists true gives the column name "TRUE" and value "1"; false gives
            // "FALSE" and "0".
            var parameterValue = line.UpdateIfExists.ToString().ToUpper();
            string value;
            if (line.UpdateIfExists)
            {
                value = "1";
            }
            else
            {
                value = "0";
            }

            foreach (var parameter in line.Parameters)
            {
                if (parameter.TechnicalName == UPDATE_IF_EXISTS_PARAMETER_NAME || parameter.TechnicalName == "UpdateExisting")
                {
                    var column = line.Map.FindColumnByName(line.UpdateIfExists.ToString().ToUpper());

                    // No column of that name exists yet, so a new list column is added to the map,
                    // and its setting is added to the line and bound to the field.
                    if (column == null)
                    {
                        var temp = new ListColumn(line.Map)
                        {
                            Name = parameterValue,
                            SelectedValue = value
                        };

                        line.Map.Columns.Add(temp);
                        var setting = new ColumnSetting(line, temp);
                        line.ColumnSettings.Add(setting);
                        parameter.ColumnSetting = setting;
                    }
                    else if (column is ListColumn)
                    {
                        // For a line being set up fresh, the default option's display value
                        // replaces the column name. If that default reads "TRUE", the line's flag
                        // is switched on.
                        if (!line.DisplayingExistingRecord)
                        {
                            foreach (var temp in HandleGetParameterOptions(parameter))
                            {
                                if (temp.IsDefault)
                                    parameterValue = temp.DisplayValue;

                                if (parameterValue == "TRUE" && !line.UpdateIfExists)
                                    line.UpdateIfExists = true;
                            }
                        }

                        // The field is rebound only when the line already has a setting for a
                        // column with the chosen name.
                        var setting = line.FindColumnSettingByColumnName(parameterValue);
                        if (setting != null)
                            parameter.ColumnSetting = setting;
                    }
                }
            }
        }

        /// <summary>
        /// Lists selectable tenants sorted by name. The node type's DatabaseOption decides whether
        /// company databases or the system database are offered.
        /// </summary>
        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            try
            {
                var query = "Select DatabaseOption from NodeType where NodeTypeId = '" + EscapeSqlValue(_nodeTypeName) + "'";

                var results = EntityBase.ReturnSQLResults(query);
                NodeType.DatabaseOptions qo;
                // No row or a null row means Company; the text "Company" also means Company; any
                // other value means Dynamics.
                if (results.Count == 0 || results[0] == null)
                    qo = Gp.NodeType.DatabaseOptions.Company;
                else if (results[0].ToString() == "Company")
                    qo = Gp.NodeType.DatabaseOptions.Company;
                else
                    qo = Gp.NodeType.DatabaseOptions.Dynamics;

                return GPQueryHelper.GetTenants(qo, selectedCount).OrderBy(t => t.Name).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override TenantBase GetTenantType()
        {
            return new MsGpTenant();
        }

        /// <summary>
        /// Renames each map tenant whose technical name is listed as invalid, then reloads its
        /// company name and resets its server. Every map tenant must be an MsGpTenant, or the
        /// foreach cast throws.
        /// </summary>
        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
            foreach (MsGpTenant tenant in Map.Tenants)
            {
                foreach (var invalidTenant in importObject.InvalidTenants)
                {
                    if (tenant.TechnicalName == invalidTenant.TechnicalName)
                    {
                        tenant.TechnicalName = invalidTenant.NewTechnicalName;
                        tenant.Name = GPQueryHelper.GetCompanyName(tenant.TechnicalName);
                        tenant.ServerName = MsGpConnector.Instance.Server;
                    }
                }
            }
        }

        public override bool HandleLineCheckRecords(MapLine line)
        {
            return true;
        }

        /// <summary>
        /// Tenants can be changed unless the node type targets the system database; a destination
        /// without a node type still allows changes.
        /// </summary>
        public override bool AllowTenantModification()
        {
            if (string.IsNullOrEmpty(_nodeTypeName))
                return true;

            if (GetDatabaseOption() == Gp.NodeType.DatabaseOptions.Dynamics)
                return false;

            return true;
        }

        /// <summary>
        /// Same rule as HandleGetDefaultTenants, but any failure, including one from an empty
        /// result, falls back to Company.
        /// </summary>
        private NodeType.DatabaseOptions GetDatabaseOption()
        {
            try
            {
                var query = "Select DatabaseOption from NodeType where NodeTypeId = '" + EscapeSqlValue(_nodeTypeName) + "'";

                var results = EntityBase.ReturnSQLResults(query);
                if (results == null || results[0] == null)
                    return Gp.NodeType.DatabaseOptions.Company;

                if (results[0].ToString() == "Company")
                    return Gp.NodeType.DatabaseOptions.Company;

                return Gp.NodeType.DatabaseOptions.Dynamics;
            }
            catch
            {
                return Gp.NodeType.DatabaseOptions.Company;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: O'Brien becomes
        /// O''Brien. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Summary text: the group id and the node type display name, then a new line, then the
        /// descriptions of mapped lines joined by ", ". Example: "100 | Sales Transactions"
        /// followed by "Header, Lines".
        /// </summary>
        public override string GetDestinationDetails()
        {
            var group = Group.GetByGroupName(GroupName);
            var nodeType = EntityBase.Get<NodeType>(NodeTypeName);

            var builder = new StringBuilder();
            foreach (var line in Map.Lines)
            {
                if (line.Mapped)
                {
                    if (builder.Length == 0)
                    {
                        builder.Append(line.Description);
                    }
                    else builder.Append(", " + line.Description);
                }
            }

            return group.Id + " | " + nodeType.DisplayName + Environment.NewLine + builder.ToString();
        }

        /// <summary>
        /// Formats extender values by field type: Date as a four-digit year, two-digit month and
        /// two-digit day with no separators; Time as the time of day placed on 1 January 1900 in
        /// the current culture's default format; anything else through ToString.
        /// </summary>
        public string CheckExtenderColumnType(MapLineParameter parameter, object rowValue)
        {
            switch (parameter.TypeString)
            {
                case "Date":
                    return Convert.ToDateTime(rowValue).ToString("yyyyMMdd");
                case "Time":
                    try
                    {
                        var dt = Convert.ToDateTime(rowValue);
                        // Only hour, minute and second are kept, so the original date part is
                        // discarded.
                        var temp = new DateTime(1900, 1, 1, dt.Hour, dt.Minute, dt.Second);


                        return temp.ToString();
                    }
                    catch
                    {
                        var dt = Convert.ToDateTime(rowValue);
                        var temp = new DateTime(1900, 1, 1, dt.Hour, dt.Minute, dt.Second);

                        return temp.ToString();
                    }
                default:
                    return rowValue.ToString();
            }
        }

        private int NextSequenceNumber(IList<MapLine> lines)
        {
            var number = 0;
            foreach (var line in lines)
            {
                if (line.Sequence > number)
                    number = line.Sequence;
            }
            number++;
            return number;
        }

        /// <summary>
        /// Re-links imported map lines to this installation's catalog. It restores a missing group
        /// name, strips each line's "___" suffix, and then adds the suffix again from the matching
        /// catalog entry.
        /// </summary>
        public override void ValidateImportDestination()
        {
            // Only a group number was stored, so the name is looked up; any failure becomes one
            // exception with a readable message.
            if (string.IsNullOrEmpty(_groupName) && _groupNumber != -1)
            {
                try
                {
                    _groupName = GPQueryHelper.GetGroupByNumber(_groupNumber).Id;
                }
                catch
                {
                    throw new Exception("PelroTec cannot find the associated group for this Dynamics GP destination");
                }
            }

            // Stripping every suffix first means all lines are matched by bare node id, whatever
            // association ids they carried in the imported map.
            foreach (var line in Map.Lines)
            {
                if (line.TechnicalName.Contains("___"))
                {
                    var nodeName = line.TechnicalName.Substring(0, line.TechnicalName.IndexOf("___", StringComparison.Ordinal));
                    line.TechnicalName = nodeName;
                }
            }

            var errors = new StringBuilder();

            foreach (var line in Map.Lines.OrderBy(x => x.Sequence))
            {
                // Extender lines are matched to extender objects by display name, node id and
                // extender id. Lookup failures are swallowed, so such lines never add to the error
                // list.
                if (line.TechnicalName.ToLower().StartsWith("taextend"))
                {
                    if (ExtenderObjects.Count > 0)
                    {
                        try
                        {
                            var nodeName = line.TechnicalName;

                            var extender = ExtenderObjects.First(t => t.ExtenderDisplayName == line.Description && t.NodeId == nodeName && t.ExtenderId == line.TechnicalValue);

                            if (String.IsNullOrEmpty(extender.Identifier.ToString()))
                            {
                                extender.Identifier = Guid.NewGuid();
                            }

                            line.TechnicalName = string.Format("{0}___{1}", nodeName, extender.Identifier.ToString().ToUpper());
                        }
                        catch
                        {
                        }
                    }

                    continue;
                }

                NodeToNodeTypeAssociation node;

                try
                {
                    // Resolves group, then node type, then the node association for this node id;
                    // a failure anywhere in the chain leaves node null.
                    node = GPQueryHelper.GetGroup(GroupName).NodeTypes.First(t => t.Id == NodeTypeName).NodeTypeAssociations.First(u => u.Node.Id == line.TechnicalName);
                }
                catch
                {
                    node = null;
                }

                bool found = false;
                // First pass: the description and the node name must both match, and the
                // lowest-sequence match wins and sets the line's sequence.
                if (node != null)
                {
                    foreach (var nodeTypeAssociation in node.NodeToNodeTypeAssociationNames.OrderBy(x => x.Sequence))
                    {
                        if (line.Description == nodeTypeAssociation.DisplayName && line.TechnicalName == nodeTypeAssociation.NodeTechnicalName)
                        {
                            line.TechnicalName = string.Format("{0}___{1}", line.TechnicalName, nodeTypeAssociation.Id.ToString().ToUpper());
                            line.Sequence = nodeTypeAssociation.Sequence;
                            found = true;
                            break;
                        }
                    }
                }

                // Fallback pass: matches on node name alone, for lines whose description differs
                // from the catalog's display name.
                if (!found)
                {
                    if (node != null)
                    {
                        foreach (var nodeTypeAssociation in node.NodeToNodeTypeAssociationNames.OrderBy(x => x.Sequence))
                        {
                            if (line.TechnicalName == nodeTypeAssociation.NodeTechnicalName)
                            {
                                line.TechnicalName = string.Format("{0}___{1}", line.TechnicalName, nodeTypeAssociation.Id.ToString().ToUpper());
                                line.Sequence = nodeTypeAssociation.Sequence;
                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        // Lines still unmatched are collected, so that one exception reports all
                        // of them together.
                        errors.AppendFormat("PelroTec can not find the Node for line {0} - '{1}'{2}", line.TechnicalName, line.Description, Environment.NewLine);
                    }
                }
            }

            if (errors.Length > 0)
            {
                throw new Exception(errors.ToString());
            }
        }

        #endregion PRIVATE METHODS
    }
}
