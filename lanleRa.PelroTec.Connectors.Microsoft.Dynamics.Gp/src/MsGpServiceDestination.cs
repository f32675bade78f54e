/*
 * Builds one XML request per map run and sends it to a REST service for each company, then
 * optionally issues a delete. HandleMapBegin creates the DexRequest/Payload/main-node skeleton.
 * The line and parameter callbacks then add elements under it, using _currentLineNode and
 * _currentParameterNode as cursors that carry over between calls. Values of parameters listed in
 * ServiceParameters for the current line are held back as URL keys instead of becoming elements.
 * Send serializes the document and posts it, patches it, or falls back from a failed POST to
 * PATCH, and then sends DELETE when a delete line ran. The setup record holding the service
 * address and credentials is loaded lazily from SbaSetupName and used by the helper and by every
 * call.
 */
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract]
    [DestinationAttribute("Microsoft Dynamics GP - Service", true, true, false, "gp_service_destination.png")]
    public class MsGpServiceDestination : DestinationBase
    {
        #region Private Fields
        /// <summary>
        /// Name of the saved setup record; MsGpSbaSetup loads the record by this name on first
        /// read.
        /// </summary>
        private string _sbaSetupName;
        private string _product;
        private string _category1;
        private string _category2;
        private string _category3;
        private string _category4;
        /// <summary>
        /// Service action path; CheckRequired needs it, Send removes "/Help" from it and appends
        /// the result to the company URL.
        /// </summary>
        private string _actionUrl;
        /// <summary>
        /// The three Allow flags decide the HTTP verb in Send: create means POST, update alone
        /// means PATCH, and delete adds a DELETE call.
        /// </summary>
        private bool _allowCreate;
        private bool _allowUpdate;
        private bool _allowDelete;
        /// <summary>
        /// Element name placed under Payload; every line element of the request hangs beneath it.
        /// </summary>
        private string _mainNodeName;

        /// <summary>
        /// Request document for the current map run, rebuilt from scratch in HandleMapBegin.
        /// </summary>
        private XmlDocument _xmlDoc;
        private XmlNode _dexRequest;
        private XmlNode _payNode;
        /// <summary>
        /// Element named MainNodeName inside Payload; a line without HeaderNames writes its
        /// parameters straight into it.
        /// </summary>
        private XmlNode _xmlElementNodeType;
        /// <summary>
        /// Line element handled last, kept so that a repeated header name can be merged instead of
        /// appended.
        /// </summary>
        private XmlNode _previousLineNode;
        /// <summary>
        /// Element that the current line's parameters are written under; it is not attached until
        /// HandleLineParametersEnd.
        /// </summary>
        private XmlNode _currentLineNode;
        /// <summary>
        /// Cursor where parameter values are appended; it persists between lines, so
        /// HandleParameterBegin moves it back when the line changes.
        /// </summary>
        private XmlNode _currentParameterNode;

        private ServiceHelper _helper;
        private IList<MsGpServiceLine> _serviceLines;
        private IList<MsGpServiceParameter> _serviceParameters;
        /// <summary>
        /// Key values gathered in parameter order for the update URL, e.g. "(A;B)".
        /// </summary>
        private IList<KeyValuePair<string,string>> _parametersForUpdate;
        /// <summary>
        /// Key values gathered for the DELETE URL, in the same format.
        /// </summary>
        private IList<KeyValuePair<string, string>> _parametersForDelete;
        private MsGpServiceLine _currentline;
        /// <summary>
        /// Set to "CREATE" just before the POST so the catch in Send knows the failure came from a
        /// create.
        /// </summary>
        private string _currentSendAction;
        /// <summary>
        /// Stays true for the rest of the run once any line flagged ForDelete begins.
        /// </summary>
        private bool _runDelete;
        private MsGpSbaSetup _msGpSbaSetup;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual string SbaSetupName
        {
            get { return _sbaSetupName; }
            set { _sbaSetupName = value; }
        }

        [DataMember]
        public virtual string Product
        {
            get { return _product; }
            set { _product = value; }
        }

        [DataMember]
        public virtual string Category1
        {
            get { return _category1; }
            set { _category1 = value; }
        }

        [DataMember]
        public virtual string Category2
        {
            get { return _category2; }
            set { _category2 = value; }
        }

        [DataMember]
        public virtual string Category3
        {
            get { return _category3; }
            set { _category3 = value; }
        }

        [DataMember]
        public virtual string Category4
        {
            get { return _category4; }
            set { _category4 = value; }
        }

        [DataMember]
        public virtual string ActionUrl
        {
            get { return _actionUrl; }
            set { _actionUrl = value; }
        }

        [DataMember]
        public virtual bool AllowCreate
        {
            get { return _allowCreate; }
            set { _allowCreate = value; }
        }

        [DataMember]
        public virtual bool AllowUpdate
        {
            get { return _allowUpdate; }
            set { _allowUpdate = value; }
        }

        [DataMember]
        public virtual bool AllowDelete
        {
            get { return _allowDelete; }
            set { _allowDelete = value; }
        }

        [DataMember]
        public virtual string MainNodeName
        {
            get { return _mainNodeName; }
            set { _mainNodeName = value; }
        }

        [DataMember]
        public IList<MsGpServiceLine> ServiceLines
        {
            get { return _serviceLines; }
            set { _serviceLines = value; }
        }

        [DataMember]
        public IList<MsGpServiceParameter> ServiceParameters
        {
            get { return _serviceParameters; }
            set { _serviceParameters = value; }
        }

        /// <summary>
        /// Created on first access with the setup current at that moment; nothing in this class
        /// resets _helper, so later changes to MsGpSbaSetup do not reach it.
        /// </summary>
        public ServiceHelper ServiceHelper
        {
            get
            {
                if (_helper == null)
                {
                    _helper = new ServiceHelper(MsGpSbaSetup, string.Empty);
                }

                return _helper;
            }
        }

        [DataMember]
        public MsGpSbaSetup MsGpSbaSetup
        {
            get
            {
                // Loads by name only when nothing is cached and a name is set; with an empty name
                // and nothing assigned it returns null.
                if (_msGpSbaSetup == null && !string.IsNullOrEmpty(_sbaSetupName))
                {
                    _msGpSbaSetup = Get<MsGpSbaSetup>(_sbaSetupName);
                }
                return _msGpSbaSetup;
            }
            set { _msGpSbaSetup = value; }
        }
        #endregion
        #region Constructors
        public MsGpServiceDestination(Map map)
            : base(map)
        {
        }

        public MsGpServiceDestination()
        {

        }
        #endregion

        #region Overrides
        /// <summary>
        /// Resets every setting to an empty string and empty line and parameter lists before the
        /// base setup runs.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _sbaSetupName = string.Empty;
            _category1 = string.Empty;
            _category2 = string.Empty;
            _category3 = string.Empty;
            _category4 = string.Empty;
            _product = string.Empty;
            _actionUrl = string.Empty;
            _mainNodeName = string.Empty;

            _serviceLines = new List<MsGpServiceLine>();
            _serviceParameters = new List<MsGpServiceParameter>();

            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            // Only the action path is required; the setup name and main node name are not checked
            // here.
            return !string.IsNullOrEmpty(_actionUrl);
        }

        public override bool AllowTasks
        {
            get { return true; }
        }

        public override bool AllowLocal
        {
            get { return false; }
        }

        public override bool GetMapLineForDelete(MapLine line)
        {
            // First throws InvalidOperationException when no service line has this map line's
            // TechnicalName.
            var serviceLine = ServiceLines.First(x => x.TechnicalName == line.TechnicalName);

            if (serviceLine.ServiceLineType == MsGpServiceLine.ServiceLineTypes.Delete)
                return true;

            return false;
        }

        /// <summary>
        /// Only a CreateOrUpdate service line reports update-if-exists; its flag later lets a
        /// failed POST in Send retry as PATCH.
        /// </summary>
        public override bool GetMapLineUpdateIfExists(MapLine line)
        {
            var serviceLine = ServiceLines.First(x => x.TechnicalName == line.TechnicalName);

            if (serviceLine.ServiceLineType == MsGpServiceLine.ServiceLineTypes.CreateOrUpdate)
                return true;

            return false;
        }

        public override bool AllowForDelete
        {
            get
            {
                if (AllowDelete)
                    return true;

                return false;
            }
        }

        public override bool EnforceGroupBy
        {
            get { return false; }
        }

        public override bool EnforceUpdateIfExisting
        {
            get { return false; }
        }

        /// <summary>
        /// Offered only when both create and update are allowed, since the fallback needs both
        /// verbs.
        /// </summary>
        public override bool AllowUpdateIfExits
        {
            get
            {
                if (AllowCreate && AllowUpdate)
                    return true;

                return false;
            }
        }

        public override bool AllowUpdateBlanks
        {
            get { return true; }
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
            get { return "Processes"; }
        }

        public override string LineDescriptionSingular
        {
            get { return "Process"; }
        }

        public override IList<Type> CopyTypes
        {
            // A new empty list on every call; nothing is copied for this destination.
            get { return new List<Type>(); }
        }

        public override IList<string> OutXmlStrings
        {
            get { return new List<string>(); }
        }

        /// <summary>
        /// Defines whether to allow a tenant to be given an amendment mapping for validation tasks. TRUE = Allow. FALSE = Do not allow
        /// If the function returns FALSE, the amend button will be disabled on the tenants screen
        /// </summary>
        public override bool AllowTenantAmendmentForValidationTasks
        {
            get { return false; }
        }

        /// <summary>
        /// Builds
        /// &lt;DexRequest&gt;&lt;Payload&gt;&lt;MainNodeName/&gt;&lt;/Payload&gt;&lt;/DexRequest&gt;
        /// in a new document and clears all cursors and key lists, so nothing from an earlier run
        /// reaches this run's request or URLs.
        /// </summary>
        public override bool HandleMapBegin()
        {
            _parametersForUpdate = new List<KeyValuePair<string, string>>();
            _parametersForDelete = new List<KeyValuePair<string, string>>();

            //Set up structure
            _xmlDoc = null;
            _dexRequest = null;
            _payNode = null;
            _xmlElementNodeType = null;
            _previousLineNode = null;
            _currentLineNode = null;
            _currentParameterNode = null;
            _runDelete = false;

            _xmlDoc = new XmlDocument();
            _dexRequest = _xmlDoc.CreateNode(XmlNodeType.Element, "DexRequest", string.Empty);
            _payNode = _xmlDoc.CreateNode(XmlNodeType.Element, "Payload", string.Empty);
            _xmlElementNodeType = _xmlDoc.CreateNode(XmlNodeType.Element, MainNodeName, string.Empty);

            _payNode.AppendChild(_xmlElementNodeType);
            _dexRequest.AppendChild(_payNode);

            _xmlDoc.AppendChild(_dexRequest);

            return true;
        }

        /// <summary>
        /// Selects the service line that later callbacks use, sets the delete flag, and marks the
        /// line as an array when more than one source row feeds it.
        /// </summary>
        public override bool HandleLineBegin(Engine.MapLine mapLine, DataRow[] rows)
        {
            _currentline = ServiceLines.First(x => x.TechnicalName == mapLine.TechnicalName);

            if (mapLine.ForDelete)
            {
                _runDelete = true;
            }

            if (rows.Length > 1)
            {
                IsLineArray = true;
            }

            return true;
        }

        /// <summary>
        /// Same as HandleLineBegin, but without the row count, so IsLineArray is left untouched.
        /// </summary>
        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            _currentline = ServiceLines.First(x => x.TechnicalName == mapLine.TechnicalName);
            if (mapLine.ForDelete)
            {
                _runDelete = true;
            }

            return true;
        }

        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {

            // A line with HeaderNames gets its own new detached element; otherwise its parameters
            // go directly into the main node.
            if (_xmlDoc != null)
            {
                if (!string.IsNullOrEmpty(_currentline.HeaderNames))
                {
                    _currentLineNode = _xmlDoc.CreateNode(XmlNodeType.Element, _currentline.HeaderNames, string.Empty);
                }
                else
                {
                    _currentLineNode = _xmlElementNodeType;
                }
            }

            return true;
        }

        /// <summary>
        /// Attaches the finished line element. The first line is appended unless it is the main
        /// node itself. A later line with the same name as the previous one is merged through
        /// AddNodeToNodeType; any other name is appended. For example, two consecutive "Line"
        /// elements are compared field by field rather than simply added twice.
        /// </summary>
        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            if (_previousLineNode == null)
            {
                if (_currentLineNode.Name != _xmlElementNodeType.Name)
                {
                    _xmlElementNodeType.AppendChild(_currentLineNode);
                }

                _previousLineNode = _currentLineNode;
                return true;
            }

            // When the current line is the main node, its values are already in place and nothing
            // is attached.
            if (_currentLineNode.Name != _xmlElementNodeType.Name)
            {
                if (_previousLineNode.Name == _currentLineNode.Name)
                {
                    // Clones are passed, so the merge appends copies; _previousLineNode is then
                    // set to the detached original, and later comparisons still work because they
                    // go by name.
                    AddNodeToNodeType(_xmlElementNodeType, _previousLineNode.Clone(), _currentLineNode.Clone());
                }
                else
                {
                    _xmlElementNodeType.AppendChild(_currentLineNode);
                }
            }

            _previousLineNode = _currentLineNode;

            return true;
        }

        /// <summary>
        /// Merges a repeated line element. If any leaf child of the previous line has a different
        /// text from the element of the same name found in the current one, the whole current
        /// element is appended as a new sibling. Otherwise the method recurses into each nested
        /// child. Example: previous &lt;Line&gt;&lt;Id&gt;1&lt;/Id&gt;&lt;Item/&gt;&lt;/Line&gt;
        /// and current &lt;Line&gt;&lt;Id&gt;2&lt;/Id&gt;…&lt;/Line&gt; differ on Id, so the
        /// current Line is appended; with equal Ids the merge descends into Item.
        /// </summary>
        private void AddNodeToNodeType(XmlNode headerElement, XmlNode previousLine, XmlNode currentElement)
        {
            bool differentNodes = false;
            IList<XmlNode> sameNodes = new List<XmlNode>();

            foreach (XmlNode childNode in previousLine.ChildNodes)
            {
                // A child counts as a leaf when it is empty or its first child is not an element,
                // for example plain text.
                if (childNode.FirstChild == null || childNode.FirstChild.NodeType != XmlNodeType.Element)
                {
                    var newNode = currentElement.SelectSingleNode("//" + childNode.Name) as XmlElement;

                    // A missing counterpart is not treated as a difference; only a different text
                    // forces a new sibling.
                    if (newNode != null && childNode.InnerText != newNode.InnerText)
                    {
                        differentNodes = true;
                        break;
                    }

                    continue;
                }

                sameNodes.Add(childNode);
            }

            if (differentNodes)
            {
                headerElement.AppendChild(currentElement);
                return;

            }

            foreach (var node in sameNodes)
            {
                // headerElement is in the document, so the absolute "//" path searches the whole
                // document; the last match is the most recently added element with the previous
                // line's name.
                var item = headerElement.SelectNodes("//" + previousLine.Name);

                if (item != null)
                {
                    var topNode = item[item.Count - 1];

                    var currentElementXml = currentElement as XmlElement;

                    if (currentElementXml != null)
                    {
                        // Recurses with the first descendant of the current element that has the
                        // nested child's name, using that last match as the new parent.
                        var currentChild = (currentElementXml.GetElementsByTagName(node.Name))[0];
                        if (currentChild != null)
                            AddNodeToNodeType(topNode, node, currentChild.Clone() as XmlElement);
                    }
                }
            }

        }

        /// <summary>
        /// Places the parameter cursor. TechnicalValue has the form "query;path", where the path is
        /// element names joined by ':'. Without a path, the cursor goes back to the current line
        /// element. With a path, the cursor stays where it is when it already sits on the last
        /// segment. Otherwise the elements are built from the cursor or from its parent, as the
        /// branches below show.
        /// </summary>
        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            if (!string.IsNullOrEmpty(parameter.TechnicalValue))
            {
                var semiSplit = parameter.TechnicalValue.Split(';');
                if (semiSplit.Count() > 1)
                {
                    var colonSplit = semiSplit[1].Split(':');
                    if (_currentParameterNode == null)
                        _currentParameterNode = _currentLineNode;
                    if (_currentParameterNode.Name != colonSplit[colonSplit.Count() - 1])
                    {
                        if (_currentParameterNode != null)
                        {
                            // The path starts at the cursor, so each further segment is created as
                            // a child of the one before. Example: cursor "Line" with
                            // "q;Line:Item:Detail" gives Line/Item/Detail, and the cursor ends on
                            // Detail.
                            if (colonSplit[0] == _currentParameterNode.Name)
                            {
                                foreach (var elementName in colonSplit)
                                {
                                    if (_currentParameterNode.Name != elementName)
                                    {
                                        XmlNode currentelementNode = _xmlDoc.CreateNode(XmlNodeType.Element, elementName, string.Empty);
                                        _currentParameterNode.AppendChild(currentelementNode);
                                        _currentParameterNode = currentelementNode;
                                    }
                                }
                            }
                            else
                            {
                                // Each segment whose name differs from the parent's is created
                                // directly under that parent, because nodeToaddElements is not
                                // advanced. Example: cursor "Item" under "Line" with "q;Line:Tax"
                                // skips "Line", adds Tax under Line and moves the cursor to Tax.
                                var nodeToaddElements = _currentParameterNode.ParentNode;
                                foreach (var elementName in colonSplit)
                                {
                                    if (nodeToaddElements == null || nodeToaddElements.Name != elementName)
                                    {
                                        XmlNode currentelementNode = _xmlDoc.CreateNode(XmlNodeType.Element, elementName, string.Empty);
                                        if (nodeToaddElements != null)
                                            nodeToaddElements.AppendChild(currentelementNode);
                                        _currentParameterNode = currentelementNode;
                                    }
                                }
                            }
                        }

                    }
                }
                else
                {
                    // No path: start at the line element, or return to it when the cursor was left
                    // in another element by the previous line or path.
                    if (_currentParameterNode == null)
                    {
                        _currentParameterNode = _currentLineNode;
                    }
                    else if (_currentParameterNode != _currentLineNode)
                    {
                        _currentParameterNode = _currentLineNode;
                    }
                }
            }
            else
            {
                if (_currentParameterNode == null)
                {
                    _currentParameterNode = _currentLineNode;
                }
                else if (_currentParameterNode != _currentLineNode)
                {
                    _currentParameterNode = _currentLineNode;
                }
            }
            return true;
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            // Reads the mapped source value. An empty value is skipped unless the line allows
            // blanks, so the element is simply left out of the request.
            var objectValue = CheckColumnType(parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName));

            if (objectValue.ToString() == string.Empty && !parameter.MapLine.UpdateBlanks)
                return;

            var tech = parameter.TechnicalName;

            // A parameter listed in ServiceParameters for this line's method is a key. It goes to
            // the update list for CreateOrUpdate or Update lines and to the delete list for Delete
            // lines, and for any other line type it is dropped. A key never becomes an XML
            // element.
            if (ServiceParameters.Any(x => x.TechnicalName == tech && x.Method == _currentline.TechnicalName))
            {
                if (_currentline.ServiceLineType == MsGpServiceLine.ServiceLineTypes.CreateOrUpdate || _currentline.ServiceLineType == MsGpServiceLine.ServiceLineTypes.Update)
                {
                    _parametersForUpdate.Add(new KeyValuePair<string, string>(tech, objectValue.ToString()));
                }

                if (_currentline.ServiceLineType == MsGpServiceLine.ServiceLineTypes.Delete)
                {
                    _parametersForDelete.Add(new KeyValuePair<string, string>(tech, objectValue.ToString()));
                    return;
                }
            }
            else
            {
                // Any other parameter becomes an element named by its TechnicalName, holding the
                // value, under the current cursor.
                var currentParameter = _xmlDoc.CreateElement(tech);
                currentParameter.InnerText = objectValue.ToString();

                _currentParameterNode.AppendChild(currentParameter);
            }
        }

        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {
        }

        public override void HandleRunEnded()
        {
        }

        public override IList<Engine.MapLine> HandleGetDefaultDestinationLines()
        {
            // Without an action path there are no default lines.
            if (_actionUrl == string.Empty)
                return new List<MapLine>();

            List<MapLine> systemLines = new List<MapLine>();

            var sequence = 1;
            // Only top-level service lines (HeaderNodeId -1) are used, in Sequence order, and they
            // are renumbered from 1. Stored sequences 5 and 10 become line numbers 1 and 2.
            foreach (MsGpServiceLine serviceLine in ServiceLines.OrderBy(x => x.Sequence).Where(x => x.HeaderNodeId == -1))
            {
                bool forDelete = serviceLine.ServiceLineType == MsGpServiceLine.ServiceLineTypes.Delete;

                var line = new MapLine(Map)
                {
                    TechnicalName = serviceLine.TechnicalName,
                    TechnicalValue = serviceLine.HeaderNames,
                    Description = serviceLine.DisplayName,
                    LineNumber = sequence,
                    Sequence = sequence,
                    Grouped = false,
                    Allowed = true,
                    ForDelete = forDelete
                };

                systemLines.Add(line);
                sequence++;
            }

            return systemLines;
        }

        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(Engine.MapLine line)
        {
            var parameters = new List<MapLineParameter>();
            // Parameter rows come from the helper; numbering and processing order follow the row
            // order, starting at 1.
            var dt = ServiceHelper.GetLineParameters(this, line);
            var parameterNumber = 1;
            foreach (DataRow row in dt.Rows)
            {
                var isReq = false;
                // Convert.ToBoolean accepts only "true" or "false" in any case; anything else,
                // such as "1", throws and leaves the parameter not required.
                try
                {
                    isReq = Convert.ToBoolean(row["IsRequired"].ToString());
                }
                catch
                {
                }

                parameters.Add(new MapLineParameter(line)
                {
                    Name = row["Name"].ToString(),
                    TypeString = row["TypeString"].ToString(),
                    IsRequired = isReq,
                    TechnicalName = row["TechnicalName"].ToString(),
                    TechnicalValue = row["TechnicalValue"].ToString(),
                    Number = parameterNumber,
                    ProcessingOrder = parameterNumber,
                    RequiredOrder = true
                });

                parameterNumber = parameterNumber + 1;
            }

            return parameters;
        }

        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        public override TenantBase GetTenantType()
        {
            return new MsGpServiceTenant();
        }
        #endregion

        #region Public Methods

        public override bool Validate()
        {
            return true;
        }

        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var returnInfo = new SendEventArgs(tenantBase);
            // The first line by LineNumber decides whether a failed create may retry as an update;
            // First throws when the map has no lines.
            var FirstLine = map.Lines.OrderBy(x => x.LineNumber).First();
            var compIsExists = FirstLine.UpdateIfExists;
            string xmlString = string.Empty;

            // Serializes the request document into a stream and reads it back, joining the outer
            // XML of the nodes the reader visits into the string that is both sent and stored on
            // the result.
            XmlSerializer serializer = new XmlSerializer(_xmlDoc.GetType());
            try
            {
                MemoryStream stream = new MemoryStream();

                serializer.Serialize(stream, _xmlDoc);

                stream.Position = 0;

                XmlTextReader reader = new XmlTextReader(stream);

                while (reader.Read())
                {
                    xmlString += reader.ReadOuterXml();
                }

                returnInfo.Document = xmlString;
                // Create takes precedence: with AllowCreate set, POST is always used, even when
                // AllowUpdate is also set; PATCH is used only when create is off.
                if (AllowCreate)
                {
                    if (_xmlDoc != null)
                    {
                        _currentSendAction = "CREATE";
                        CallService(_actionUrl.Replace("/Help", ""), xmlString, "POST", tenantBase.TechnicalName);

                        returnInfo.Success = true;
                    }
                }
                else if (AllowUpdate)
                {
                    if (_xmlDoc != null)
                    {
                        // The update keys are URL-encoded, joined with ';' and wrapped in
                        // parentheses after the path. Keys "A 1" and "B" give "(A+1;B)".
                        var subUrl = _actionUrl.Replace("/Help", "");
                        string urlExtender = string.Empty;
                        foreach (KeyValuePair<string, string> kvp in _parametersForUpdate)
                        {
                            if (!string.IsNullOrEmpty(urlExtender))
                                urlExtender += ";";

                            urlExtender += HttpUtility.UrlEncode(kvp.Value);
                        }
                        CallService(subUrl + string.Format("({0})", urlExtender), xmlString, "PATCH", tenantBase.TechnicalName);
                        returnInfo.Success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed POST is retried as a PATCH with the same body when the first line
                // allows update-if-exists; if the retry also fails, the error keeps the original
                // create message.
                if (_currentSendAction == "CREATE" & compIsExists)
                {

                    //Do Update
                    try
                    {
                        var subUrl = _actionUrl.Replace("/Help", "");
                        string urlExtender = string.Empty;
                        foreach (KeyValuePair<string, string> kvp in _parametersForUpdate)
                        {
                            if (!string.IsNullOrEmpty(urlExtender))
                                urlExtender += ";";

                            urlExtender += HttpUtility.UrlEncode(kvp.Value);
                        }
                        CallService(subUrl + string.Format("({0})", urlExtender), xmlString, "PATCH", tenantBase.TechnicalName);
                    }

                    catch (Exception)
                    {
                        returnInfo.Error = "Create/Update failed: " + ex.Message;
                        returnInfo.Success = false;
                        return returnInfo;
                    }

                    returnInfo.Success = true;
                }
                else
                {
                    // Every other failure, including a failed PATCH or a serialization error, is
                    // reported with the "Create failed" prefix and ends the send before any
                    // delete.
                    returnInfo.Error = "Create failed: " + ex.Message;
                    returnInfo.Success = false;
                    return returnInfo;
                }
            }

            try
            {
                //Do Delete
                if (AllowDelete && _runDelete)
                {
                    var subUrl = _actionUrl.Replace("/Help", "");
                    string urlExtender = string.Empty;
                    foreach (KeyValuePair<string, string> kvp in _parametersForDelete)
                    {
                        if (!string.IsNullOrEmpty(urlExtender))
                            urlExtender += ";";

                        urlExtender += HttpUtility.UrlEncode(kvp.Value);
                    }
                    CallService(subUrl + string.Format("({0})", urlExtender), string.Empty, "DELETE", tenantBase.TechnicalName);
                    returnInfo.Success = true;
                }

            }
            catch (Exception ex)
            {
                returnInfo.Error = "Delete failed: " + ex.Message;
                returnInfo.Success = false;
                return returnInfo;
            }

            return returnInfo;

        }

        private void CallService(string subUrl, string xmlString, string method, string tenantName)
        {
            // The address is the setup URL, then the tenant, then this company, then the action
            // path, e.g. ".../Tenants(T)/Companies(C)/Customers(K)".
            RestClient client = new RestClient(string.Format("{0}/Tenants({1})/Companies({2})",
                MsGpSbaSetup.Url, MsGpSbaSetup.Tenant, tenantName) + subUrl);

            // The verb text is parsed into the RestSharp Method enum, so it must match one of its
            // names exactly, as "POST", "PATCH" and "DELETE" do.
            RestRequest request = new RestRequest((Method)Enum.Parse(typeof(Method), method));
            request.Credentials = new NetworkCredential(MsGpSbaSetup.UserName, MsGpSbaSetup.Password,
                MsGpSbaSetup.Domain);

            // A body and an XML content type are added only when there is XML to send; DELETE goes
            // without them.
            if (!string.IsNullOrEmpty(xmlString))
            {
                request.AddHeader("content-type", "application/xml");
                request.AddParameter("application/xml", xmlString, ParameterType.RequestBody);
            }

            var result = client.Execute(request);
            if (result.ResponseStatus != ResponseStatus.Completed)
                throw new Exception(result.ErrorMessage, result.ErrorException);

            // Success is detected only by the response text containing "HttpCode":200. Any other
            // response is parsed as JSON and thrown, with literal \r sequences turned into line
            // breaks, and Send catches it. A body that is not JSON throws the HTTP status instead.
            if (!result.Content.Contains("\"HttpCode\":200"))
            {
                Newtonsoft.Json.Linq.JObject jsonObject;
                try
                {
                    jsonObject = Newtonsoft.Json.Linq.JObject.Parse(result.Content);
                }
                catch (Newtonsoft.Json.JsonReaderException)
                {
                    throw new Exception(string.Format("{0} {1}", (int)result.StatusCode, result.StatusDescription));
                }
                throw new Exception(
                    Convert.ToString(jsonObject
                        .SelectToken("")).Replace(@"\r",
                        Environment.NewLine));
            }
        }

        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            // The new tenant uses the destination name as both its name and its technical name,
            // and the setup's name as its server.
            return new MsGpServiceTenant()
            {
                ServerName = MsGpSbaSetup.Name,
                TechnicalName = destination,
                Name = destination
            };
        }

        public override void Copy(DestinationBase destination)
        {

        }
        public override void HandleSetUpdateIfExits(MapLine line)
        {
        }

        public override void HandleSetForDelete(MapLine line)
        {
        }
        public override void HandleMappingFinalised(MapLine line)
        {
        }

        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            return ServiceHelper.GetTenants();
        }

        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            var result = new List<MapLineParameterOption>();
            // The query is the part of TechnicalValue before the first ';'. "q;Lines:Line" gives
            // "q", and an empty query gives no options.
            if (parameter.TechnicalValue != string.Empty)
            {
                var splitParameter = parameter.TechnicalValue.Split(';');
                var query = splitParameter[0];

                if (!string.IsNullOrEmpty(query))
                {
                    var resultSet = ServiceHelper.GetParameterOptions(query);

                    foreach (DataRow row in resultSet.Rows)
                    {
                        result.Add(new MapLineParameterOption(parameter)
                        {
                            DisplayValue = row["DisplayValue"].ToString(),
                            ReturnValue = row["ReturnValue"].ToString()
                        });
                    }
                }
            }
            return result;
        }

        public override bool HandleLineCheckRecords(MapLine line)
        {
            return true;
        }
        public override bool AllowTenantModification()
        {
            return true;
        }
        public override string GetDestinationDetails()
        {
            return "Service Destination";
        }

        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        public override void ValidateImportDestination()
        {
            // When no setup is stored under the name, a copy of the setup held by this destination
            // is saved, so later lookups by name find it.
            if (Get<MsGpSbaSetup>(_sbaSetupName) == null)
            {
                new MsGpSbaSetup
                {
                    Url = MsGpSbaSetup.Url,
                    Tenant = MsGpSbaSetup.Tenant,
                    Domain = MsGpSbaSetup.Domain,
                    UserName = MsGpSbaSetup.UserName,
                    Password = MsGpSbaSetup.Password,
                    Name = MsGpSbaSetup.Name,
                    DefaultCompany = MsGpSbaSetup.DefaultCompany
                }.Save();
            }
        }

        public override bool AllowExportXml
        {
            get { return false; }
        }

        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type>();
        }

        #region Json

        public override string GetDestinationJson()
        {
            var serializer = new JavaScriptSerializer();
            // The JSON comes from a model built from this destination, not from the destination
            // object itself.
            return serializer.Serialize(new MsGpServiceDestinationModel(this));

        }

        public override string GetDestinationDetailUrl()
        {
            return "../../MsGp/GpServiceDestination";
        }

        public override void UpdateDestinationJson(string json)
        {

        }
        #endregion
        #endregion
    }
}
