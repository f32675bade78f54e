/*
 * Loads importable setup entities either from local files or from a remote template library
 * addressed by selected ids, and hands each kind out through a lazily filled property. Creating
 * the helper with file paths selects file mode; the parameterless constructor plus SelectedIds
 * selects web mode, and file mode wins whenever both are present. Every property calls a matching
 * Build method that takes the children of the document root with one fixed element name,
 * decrypting the text through EncryptionHelper when it is not plain XML. For most kinds it
 * rewrites Guid-shaped Id elements before deserialising. Maps that cannot be loaded are summarised
 * in InvalidDeserialiseObjects rather than returned, and a few JSON helpers read the library's
 * catalogue to list groups and file names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Keeps one result collection per entity kind plus the two source settings. The file array is
    /// fixed by the constructor, while the selected ids can be swapped at any time, and every
    /// property decides from those two fields which Build method to run.
    /// </summary>
    public class ImportHelper
    {
        /// <summary>
        /// Paths given to the constructor. Any non-null value, even an empty array, makes every
        /// property read files and ignore _selectedIds for the life of the object.
        /// </summary>
        readonly string[] _files;
        /// <summary>
        /// Ids to download, read only while _files is null. The list object is used as supplied, so
        /// changes the caller makes to it show up on the next web-mode read.
        /// </summary>
        List<string> _selectedIds;
        IList<RealTimeDataSourceBase> _realTimeDataSources;
        IList<TranslationTable> _translationTables;
        IList<ScriptTemplate> _scriptTemplates;
        IList<MssqlCommandTemplate> _mssqlCommandTemplate;
        IList<TaskSendMailTemplate> _mailTemplates;
        IList<GlobalVariable> _globalVariables;
        IList<string> _connectorObjects;
        /// <summary>
        /// Maps paired with the version text assembled from the parts of their first Version
        /// element. A map whose version cannot be parsed never reaches this dictionary.
        /// </summary>
        Dictionary<Map, Version> _maps;
        /// <summary>
        /// Each entry pairs a connector's full type name, or an empty string in one web case, with
        /// the defaults element as read. The element is left unparsed for the caller to apply.
        /// </summary>
        List<KeyValuePair<string,XElement>> _defaultConnections;
        /// <summary>
        /// Latest catalogue JSON parsed by GetGroups or GetGroups1; each call overwrites it.
        /// </summary>
        JObject _dajsoneResult;
        /// <summary>
        /// In file mode the list is built on the first read and then cached. In web mode every read
        /// throws the old list away and downloads all selected ids again. With neither _files nor
        /// _selectedIds set, the field is returned untouched, which is null unless an earlier read
        /// filled it.
        /// </summary>
        public IList<RealTimeDataSourceBase> RealTimeDataSources
        {
            get
            {
                if (_files != null)
                {
                    if (this._realTimeDataSources == null)
                    {
                        // The empty list has to exist before the build runs, because the Build
                        // method adds straight into this field instead of returning a list.
                        this._realTimeDataSources = new List<RealTimeDataSourceBase>();
                        this.BuildRealTimeDataSourceList();
                    }
                }
                else if (_selectedIds != null)
                {
                    // This branch has no null check, so a second read repeats every download and
                    // returns a new list instance.
                    this._realTimeDataSources = new List<RealTimeDataSourceBase>();
                    this.BuildRealTimeDataSourceListFromWeb();
                }
                return this._realTimeDataSources;
            }
        }
        /// <summary>
        /// Tables are returned with every Guid-shaped Id element in their XML already overwritten,
        /// because the build rewrites ids before deserialising.
        /// </summary>
        public IList<TranslationTable> TranslationTables
        {
            get
            {
                if (_files != null)
                {
                    if (this._translationTables == null)
                    {
                        this._translationTables = new List<TranslationTable>();
                        this.BuildTranslationTableList();
                    }
                }
                else if (_selectedIds != null)
                {
                    this._translationTables = new List<TranslationTable>();
                    this.BuildTranslationTableListFromWeb();
                }
                return this._translationTables;
            }
        }
        /// <summary>
        /// Follows the same rule as the other properties: cached after the first file-mode read,
        /// rebuilt on every web-mode read. Script templates get the same Id rewrite as translation
        /// tables.
        /// </summary>
        public IList<ScriptTemplate> ScriptTemplates
        {
            get
            {
                if (_files != null)
                {
                    if (this._scriptTemplates == null)
                    {
                        this._scriptTemplates = new List<ScriptTemplate>();
                        this.BuildScriptTemplateList();
                    }
                }
                else if (_selectedIds != null)
                {
                    this._scriptTemplates = new List<ScriptTemplate>();
                    this.BuildScriptTemplateListFromWeb();
                }
                return this._scriptTemplates;
            }
        }
        /// <summary>
        /// Despite the singular name, this holds every SQL command template found across all files
        /// or ids, in the order they were read.
        /// </summary>
        public IList<MssqlCommandTemplate> MssqlCommandTemplate
        {
            get
            {
                if (_files != null)
                {
                    if (this._mssqlCommandTemplate == null)
                    {
                        this._mssqlCommandTemplate = new List<MssqlCommandTemplate>();
                        this.BuildMssqlCommandTemplateList();
                    }
                }
                else if (_selectedIds != null)
                {
                    this._mssqlCommandTemplate = new List<MssqlCommandTemplate>();
                    this.BuildMssqlCommandTemplateListFromWeb();
                }
                return this._mssqlCommandTemplate;
            }
        }
        /// <summary>
        /// Mail templates are deserialised as TaskSendMailTemplate after their Guid-shaped Id
        /// elements have been rewritten.
        /// </summary>
        public IList<TaskSendMailTemplate> MailTemplates
        {
            get
            {
                if (_files != null)
                {
                    if (this._mailTemplates == null)
                    {
                        this._mailTemplates = new List<TaskSendMailTemplate>();
                        this.BuildMailTemplateList();
                    }
                }
                else if (_selectedIds != null)
                {
                    this._mailTemplates = new List<TaskSendMailTemplate>();
                    this.BuildMailTemplateListFromWeb();
                }
                return this._mailTemplates;
            }
        }
        /// <summary>
        /// Variables are read from elements named UserVariables. Unlike the other kinds, one
        /// variable that fails to deserialise also stops the rest of its file or id.
        /// </summary>
        public IList<GlobalVariable> GlobalVariables
        {
            get
            {
                if (_files != null)
                {
                    if (this._globalVariables == null)
                    {
                        this._globalVariables = new List<GlobalVariable>();
                        this.BuildGlobalVariableList();
                    }
                }
                else if (_selectedIds != null)
                {
                    this._globalVariables = new List<GlobalVariable>();
                    this.BuildGlobalVariableListFromWeb();
                }
                return this._globalVariables;
            }
        }
        /// <summary>
        /// Each entry is the serialised XML of a ConnectorObjects element, kept as text rather than
        /// turned into an object by this class.
        /// </summary>
        public IList<string> ConnectorObjects 
        {
            get
            {
                if (_files != null)
                {
                    if (this._connectorObjects == null)
                    {
                        this._connectorObjects = new List<string>();
                        this.BuildConnectorObjectList();
                    }
                }
                else if (_selectedIds != null)
                {
                    this._connectorObjects = new List<string>();
                    this.BuildConnectorObjectListFromWeb();
                }
                return this._connectorObjects;
            }
        }
        /// <summary>
        /// Reading this is what fills InvalidDeserialiseObjects with maps that failed to load, so
        /// read it before inspecting that list. In web mode each read rebuilds the maps and appends
        /// the same failures again.
        /// </summary>
        public Dictionary<Map, Version> Maps
        {
            get
            {
                if (_files != null)
                {
                    if (this._maps == null)
                    {
                        this._maps = new Dictionary<Map, Version>();
                        this.BuildMapList();
                    }
                }
                else if (_selectedIds != null)
                {
                    this._maps = new Dictionary<Map, Version>();
                    this.BuildMapListFromWeb();
                }
                return this._maps;
            }
        }
        /// <summary>
        /// Entries hold the raw defaults element. In file mode an element is added only when a
        /// registered connector of the required type is found.
        /// </summary>
        public List<KeyValuePair<string, XElement>> DefaultConnections 
        {
            get
            {
                if (_files != null)
                {
                    if (this._defaultConnections == null)
                    {
                        this._defaultConnections = new List<KeyValuePair<string, XElement>>();
                        this.BuildDefaultConnectionList();
                    }
                }
                else if (_selectedIds != null)
                {
                    this._defaultConnections = new List<KeyValuePair<string, XElement>>();
                    this.BuildDefaultConnectionListFromWeb();
                }
                return this._defaultConnections;
            }
        }
        /// <summary>
        /// Filled only by the three map builders and never cleared by this class, so it grows with
        /// every Maps build. Callers can replace it through the setter.
        /// </summary>
        IList<InvalidDeserialiseObjects> _invalidDeserialiseObjects = new List<InvalidDeserialiseObjects>();
        public IList<InvalidDeserialiseObjects> InvalidDeserialiseObjects
        {
            get { return this._invalidDeserialiseObjects; }
            set { this._invalidDeserialiseObjects = value; }
        }

        /// <summary>
        /// Has effect only on a helper built without files. Once it is set, the next read of any
        /// entity property downloads these ids.
        /// </summary>
        public List<string> SelectedIds
        {
            get { return _selectedIds; }
            set { _selectedIds = value; }
        }

        /// <summary>
        /// Accepts the paths as given. An empty array still selects file mode and simply yields
        /// empty lists, while a null array behaves like the parameterless constructor.
        /// </summary>
        public ImportHelper(string[] files)
        {
            this._files = files;
        }

        /// <summary>
        /// Leaves _files null so that properties fall back to SelectedIds; until that is set, they
        /// return their unfilled fields.
        /// </summary>
        public ImportHelper()
        {
            
        }

        /// <summary>
        /// For each path, takes the RealTimeDataSources children of the root and offers each one to
        /// every registered connector in turn. The first connector that returns a non-null object
        /// owns the element. Ids are not rewritten for this kind, unlike the template builders.
        /// </summary>
        void BuildRealTimeDataSourceList()
        {
            foreach (string f in this._files)
            {
                // The name is lower-cased before the test, so "Data.XML" counts as plain XML,
                // while any other name, such as "data.bak", is read as encrypted text. This
                // builder checks ".xml" with the dot; the others check only "xml".
                if (f.ToLower().EndsWith(".xml"))
                {
                    // Covers loading and parsing of the whole file, so an unreadable or malformed
                    // file is skipped silently and the loop moves on to the next path.
                    try
                    {
                        // Elements returns direct children of the root only, so a
                        // RealTimeDataSources element nested deeper is not seen.
                        foreach (var element in XElement.Load(f).Elements("RealTimeDataSources").Select(c => c))
                        {
                            // The connector list is fetched again for every element. A connector
                            // that throws is treated like one that returns null, and the next
                            // connector gets the same XML.
                            foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                            {
                                try
                                {
                                    var rtds = connector.Deserialise(element.ToString());
                                    if (rtds != null)
                                    {
                                        this._realTimeDataSources.Add(rtds);
                                        // Stopping at the first success means an element accepted
                                        // by several connectors is still added only once.
                                        break;
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // The file is read whole into a string because DecryptStringAES takes the
                        // encrypted text rather than a stream.
                        StreamReader stream = new StreamReader(f);
                        String text = stream.ReadToEnd();
                        stream.Close();
                        // The decrypted text is parsed through a StringReader. If decryption or
                        // parsing throws, the outer catch drops the whole file.
                        foreach (var element in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("RealTimeDataSources").Select(c => c))
                        {
                            foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                            {
                                try
                                {
                                    var rtds = connector.Deserialise(element.ToString());
                                    if (rtds != null)
                                    {
                                        this._realTimeDataSources.Add(rtds);
                                        break;
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Downloads one document per selected id and passes its RealTimeDataSources elements to
        /// the connectors exactly as the file builder does.
        /// </summary>
        void BuildRealTimeDataSourceListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // The request, the response read and the parsing all sit outside the try below. A
                // network failure, an error status or an unparseable body therefore propagates to
                // whoever read the property, and the remaining ids are not fetched.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> rtDataSources = new List<XElement>();
                // Only a body whose very first and last characters are angle brackets counts as
                // plain XML. A body with a trailing newline or space goes to decryption instead.
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    rtDataSources = XElement.Parse(response).Elements("RealTimeDataSources").Select(c => c).ToList();
                }
                else
                {
                    // Decryption runs on the raw body text; if it or the parse fails, the
                    // exception leaves the method because no try surrounds it.
                    rtDataSources = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("RealTimeDataSources").Select(c => c).ToList();
                }
                try
                {
                    foreach (var element in rtDataSources)
                    {
                        foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                        {
                            try
                            {
                                var rtds = connector.Deserialise(element.ToString());
                                if (rtds != null)
                                {
                                    this._realTimeDataSources.Add(rtds);
                                    break;
                                }
                            }
                            catch { }
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// For each file, walks every Maps element to rewrite Guid-shaped ids, blank instance names
        /// and assemble a version string, then deserialises the map and stores it with that
        /// version. Any exception in the deserialise-and-store step moves the map into
        /// _invalidDeserialiseObjects with a short summary instead.
        /// </summary>
        void BuildMapList()
        {
            foreach (string f in this._files)
            {
                string version;
                // A case-insensitive suffix test without the dot, so "maps.xml" and a name like
                // "mapsxml" both take the plain-XML path.
                if (f.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        IEnumerable<XElement> maps = XElement.Load(f).Elements("Maps").Select(c => c);
                        version = string.Empty;
                        foreach (var map in maps)
                        {
                            // Cleared at the start of every map so that one map's version cannot
                            // carry over to the next.
                            version = string.Empty;
                            // Turns true once a Version element has been handled, so only the
                            // first Version element in document order supplies the version. Later
                            // ones, such as versions on nested items, are ignored.
                            bool versionAdded = false;
                            try
                            {
                                // DescendantNodes walks the whole subtree in document order, so Id
                                // elements at any depth are rewritten, not only the map's own Id.
                                foreach (var node in map.DescendantNodes())
                                {
                                    // Each node is guarded separately, so a failure while handling
                                    // one element does not stop the walk over the rest.
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    // The Guid constructor serves as a format check. A
                                                    // value that is not a Guid throws, the empty catch
                                                    // absorbs it, and that Id keeps its original text.
                                                    new Guid(element.Value);
                                                    // A Guid-shaped value is overwritten in place with
                                                    // the string form of a default-constructed Guid.
                                                    // Because the element itself changes, the later
                                                    // ToString call serialises the new value.
                                                    element.Value = new Guid().ToString();
                                                }
                                                catch (Exception) { }
                                            }

                                            if (element != null && element.Name.LocalName == "InstanceName")
                                            {
                                                try
                                                {
                                                    // Only this plain-file branch clears InstanceName
                                                    // elements; the encrypted-file and web branches keep
                                                    // their text.
                                                    element.Value = string.Empty;
                                                }
                                                catch (Exception) { }
                                            }
                                            //newer version prior to May 2012 they weren't stored with individual version items,
                                            //so split the major, minor, build, revision items to make up the map version.
                                            var versionItems = new Dictionary<int, string>();
                                            // Known children are stored under position keys 1 to
                                            // 4, so their order inside the Version element does
                                            // not matter, and unknown children are ignored.
                                            if (!versionAdded && element != null && element.Name.LocalName == "Version")
                                            {
                                                foreach (var versionItem in element.Elements())
                                                {
                                                    switch (versionItem.Name.LocalName)
                                                    {
                                                        case "_Major":
                                                            // A second child with the same name makes Add throw.
                                                            // The per-node catch absorbs it, versionAdded stays
                                                            // false, and a later Version element may then supply
                                                            // the version.
                                                            versionItems.Add(1, versionItem.Value);
                                                            break;
                                                        case "_Minor":
                                                            versionItems.Add(2, versionItem.Value);
                                                            break;
                                                        case "_Build":
                                                            versionItems.Add(3, versionItem.Value);
                                                            break;
                                                        case "_Revision":
                                                            versionItems.Add(4, versionItem.Value);
                                                            break;
                                                    }

                                                }

                                                foreach (var versionItem in versionItems.OrderBy(i => i.Key))
                                                {
                                                    if (string.IsNullOrEmpty(version))
                                                    {
                                                        version = versionItem.Value;
                                                    }
                                                    else
                                                    {
                                                        version = string.Format("{0}.{1}", version, versionItem.Value);
                                                    }
                                                }
                                                // Set even when no known child was present. That
                                                // leaves version empty for this map and stops
                                                // further Version elements from being tried.
                                                versionAdded = true;
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Deserialised from the modified element, so the map carries the
                                // rewritten ids and, in this branch, the blank instance names.
                                Map m = EntityBase.Deserialise<Map>(map.ToString());
                                // Version needs at least major and minor numbers. An empty string,
                                // a lone "2" or any non-numeric part throws here, and the catch
                                // below then reports the map instead of adding it.
                                this._maps.Add(m, new Version(version));
                                version = string.Empty;
                            }
                            catch (Exception)
                            {
                                // Builds the failure summary from the map's direct children. When
                                // the failure came after the walk, any Guid-shaped Id read here
                                // has already been rewritten.
                                string id = string.Empty;
                                string desc = string.Empty;
                                string dsType = string.Empty;
                                string dstType = string.Empty;
                                XElement xId = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "Id");
                                if (xId != null)
                                {
                                    id = xId.Value;
                                }
                                XElement xdesc = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "MapDescription");
                                if (xdesc != null)
                                {
                                    desc = xdesc.Value;
                                }
                                XElement xdsType = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "DataSourceType");
                                if (xdsType != null)
                                {
                                    dsType = xdsType.Value;
                                }
                                XElement xdstType = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "DestinationType");
                                if (xdstType != null)
                                {
                                    dstType = xdstType.Value;
                                }
                                // Connectors are looked up by the type strings read above. When no
                                // data source connector is found, its raw type string serves as
                                // the display name and its setup flag is false.
                                Connector dsConnector = SessionFactory.GetConnectors().FindConnector(dsType);
                                Connector dstConnector = SessionFactory.GetConnectors().FindConnector(dstType);
                                _invalidDeserialiseObjects.Add(new InvalidDeserialiseObjects { Id = id, Description = desc, DataSourceType = dsType, DataSourceConnectorNiceName = dsConnector == null ? dsType : dsConnector.Name, IsDataSourceConnectorSetup = dsConnector == null ? false : dsConnector.IsConnectorSetUp(), DestinationType = dstType, DestinationConnectorNiceName = dstConnector.Name, IsDestinationConnectorSetup = dstConnector.IsConnectorSetUp()});
                            }

                        }
                    }
                    catch { }
                }
                else
                {
                    // Encrypted file: the text is decrypted first, then the same id rewrite,
                    // version assembly and failure reporting run as in the plain branch, except
                    // that InstanceName elements are not touched.
                    try
                    {
                        StreamReader stream = new StreamReader(f);
                        String text = stream.ReadToEnd();
                        stream.Close();
                        // Decryption and parsing happen inside the outer try, so a file that fails
                        // here is skipped and gets no entry in the invalid list.
                        IEnumerable<XElement> maps = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("Maps").Select(c => c);
                        version = string.Empty;
                        foreach (var map in maps)
                        {
                            // Reset per map for the same reason as in the plain branch.
                            version = string.Empty;
                            bool versionAdded = false;
                            try
                            {
                                foreach (var node in map.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    // Same Guid format check and in-place rewrite as in
                                                    // the plain branch.
                                                    new Guid(element.Value);
                                                    element.Value = new Guid().ToString();
                                                }
                                                catch (Exception) { }
                                            }
                                            //newer version prior to May 2012 they weren't stored with individual version items,
                                            //so split the major, minor, build, revision items to make up the map version.
                                            var versionItems = new Dictionary<int, string>();
                                            // Version parts are collected and joined exactly as in
                                            // the plain branch; for example, _Major 1 and _Minor 0
                                            // give "1.0".
                                            if (!versionAdded && element != null && element.Name.LocalName == "Version")
                                            {
                                                foreach (var versionItem in element.Elements())
                                                {
                                                    switch (versionItem.Name.LocalName)
                                                    {
                                                        case "_Major":
                                                            versionItems.Add(1, versionItem.Value);
                                                            break;
                                                        case "_Minor":
                                                            versionItems.Add(2, versionItem.Value);
                                                            break;
                                                        case "_Build":
                                                            versionItems.Add(3, versionItem.Value);
                                                            break;
                                                        case "_Revision":
                                                            versionItems.Add(4, versionItem.Value);
                                                            break;
                                                    }

                                                }

                                                foreach (var versionItem in versionItems.OrderBy(i => i.Key))
                                                {
                                                    if (string.IsNullOrEmpty(version))
                                                    {
                                                        version = versionItem.Value;
                                                    }
                                                    else
                                                    {
                                                        version = string.Format("{0}.{1}", version, versionItem.Value);
                                                    }
                                                }
                                                versionAdded = true;
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Deserialised after the walk so that the map sees the rewritten
                                // ids.
                                Map m = EntityBase.Deserialise<Map>(map.ToString());
                                // An empty or single-part version throws here as well, which sends
                                // the map to the invalid list.
                                this._maps.Add(m, new Version(version));
                                version = string.Empty;
                            }
                            catch (Exception)
                            {
                                // Summary fields default to empty strings and are filled from the
                                // map's direct children.
                                string id = string.Empty;
                                string desc = string.Empty;
                                string dsType = string.Empty;
                                string dstType = string.Empty;
                                XElement xId = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "Id");
                                if (xId != null)
                                {
                                    id = xId.Value;
                                }
                                XElement xdesc = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "MapDescription");
                                if (xdesc != null)
                                {
                                    desc = xdesc.Value;
                                }
                                XElement xdsType = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "DataSourceType");
                                if (xdsType != null)
                                {
                                    dsType = xdsType.Value;
                                }
                                XElement xdstType = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "DestinationType");
                                if (xdstType != null)
                                {
                                    dstType = xdstType.Value;
                                }
                                // Same connector lookup and display-name fallback as in the plain
                                // branch.
                                Connector dsConnector = SessionFactory.GetConnectors().FindConnector(dsType);
                                Connector dstConnector = SessionFactory.GetConnectors().FindConnector(dstType);
                                _invalidDeserialiseObjects.Add(new InvalidDeserialiseObjects { Id = id, Description = desc, DataSourceType = dsType, DataSourceConnectorNiceName = dsConnector == null ? dsType : dsConnector.Name, IsDataSourceConnectorSetup = dsConnector == null ? false : dsConnector.IsConnectorSetUp(), DestinationType = dstType, DestinationConnectorNiceName = dstConnector.Name, IsDestinationConnectorSetup = dstConnector.IsConnectorSetUp() });
                            }

                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Downloads each selected id and runs its Maps elements through the same id rewrite,
        /// version assembly and failure reporting as the encrypted-file branch. InstanceName
        /// elements are kept.
        /// </summary>
        void BuildMapListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // The download and parse sit outside the try, so a failed request or unreadable
                // body propagates to the caller of Maps and stops the remaining ids.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> maps = new List<XElement>();
                // Same angle-bracket test as in the other web builders; anything else is
                // decrypted.
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    maps = XElement.Parse(response).Elements("Maps").Select(c => c).ToList();
                }
                else
                {
                    maps = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("Maps").Select(c => c).ToList();
                }
                try
                {
                    // Declared once per download and cleared again at the top of each map.
                    string version = string.Empty;
                    foreach (var map in maps)
                    {
                        version = string.Empty;
                        // Limits version assembly to the first Version element of this map.
                        bool versionAdded = false;
                        try
                        {
                            foreach (var node in map.DescendantNodes())
                            {
                                try
                                {
                                    if (node.NodeType == XmlNodeType.Element)
                                    {
                                        XElement element = node as XElement;
                                        if (element != null && element.Name.LocalName == "Id")
                                        {
                                            try
                                            {
                                                // A non-Guid Id throws here and is left unchanged.
                                                new Guid(element.Value);
                                                element.Value = new Guid().ToString();
                                            }
                                            catch (Exception) { }
                                        }
                                        //newer version prior to May 2012 they weren't stored with individual version items,
                                        //so split the major, minor, build, revision items to make up the map version.
                                        var versionItems = new Dictionary<int, string>();
                                        // The recognised parts are keyed 1 to 4 and joined in that
                                        // order, as in the file branches.
                                        if (!versionAdded && element != null && element.Name.LocalName == "Version")
                                        {
                                            foreach (var versionItem in element.Elements())
                                            {
                                                switch (versionItem.Name.LocalName)
                                                {
                                                    case "_Major":
                                                        versionItems.Add(1, versionItem.Value);
                                                        break;
                                                    case "_Minor":
                                                        versionItems.Add(2, versionItem.Value);
                                                        break;
                                                    case "_Build":
                                                        versionItems.Add(3, versionItem.Value);
                                                        break;
                                                    case "_Revision":
                                                        versionItems.Add(4, versionItem.Value);
                                                        break;
                                                }

                                            }

                                            foreach (var versionItem in versionItems.OrderBy(i => i.Key))
                                            {
                                                if (string.IsNullOrEmpty(version))
                                                {
                                                    version = versionItem.Value;
                                                }
                                                else
                                                {
                                                    version = string.Format("{0}.{1}", version, versionItem.Value);
                                                }
                                            }
                                            versionAdded = true;
                                        }
                                    }
                                }
                                catch { }
                            }
                            // Deserialised from the element after its ids have been rewritten.
                            Map m = EntityBase.Deserialise<Map>(map.ToString());
                            // Unlike the file branches, version is not cleared after adding; the
                            // reset at the top of each map covers that.
                            this._maps.Add(m, new Version(version));
                        }
                        catch (Exception)
                        {
                            // Named mapId and mapDesc because id is already the loop variable
                            // holding the downloaded template id.
                            string mapId = string.Empty;
                            string mapDesc = string.Empty;
                            string dsType = string.Empty;
                            string dstType = string.Empty;
                            XElement xId = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "Id");
                            if (xId != null)
                            {
                                mapId = xId.Value;
                            }
                            XElement xdesc = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "MapDescription");
                            if (xdesc != null)
                            {
                                mapDesc = xdesc.Value;
                            }
                            XElement xdsType = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "DataSourceType");
                            if (xdsType != null)
                            {
                                dsType = xdsType.Value;
                            }
                            XElement xdstType = map.Nodes().OfType<XElement>().First(x => x.Name.LocalName == "DestinationType");
                            if (xdstType != null)
                            {
                                dstType = xdstType.Value;
                            }
                            // The display-name fallback and setup flag follow the same rule as in
                            // the file branches.
                            Connector dsConnector = SessionFactory.GetConnectors().FindConnector(dsType);
                            Connector dstConnector = SessionFactory.GetConnectors().FindConnector(dstType);
                            _invalidDeserialiseObjects.Add(new InvalidDeserialiseObjects { Id = mapId, Description = mapDesc, DataSourceType = dsType, DataSourceConnectorNiceName = dsConnector == null ? dsType : dsConnector.Name, IsDataSourceConnectorSetup = dsConnector == null ? false : dsConnector.IsConnectorSetUp(), DestinationType = dstType, DestinationConnectorNiceName = dstConnector.Name, IsDestinationConnectorSetup = dstConnector.IsConnectorSetUp() });
                        }

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes the TranslationTables children of each file's root, rewrites every Guid-shaped Id
        /// element inside each, then deserialises and adds it. A table that fails is skipped on its
        /// own, while a file that fails to load or decrypt is skipped whole.
        /// </summary>
        void BuildTranslationTableList()
        {
            foreach (string f in this._files)
            {
                // A case-insensitive suffix test without the dot, as in the map builder.
                if (f.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        foreach (var element in XElement.Load(f).Elements("TranslationTables").Select(t => t))
                        {
                            try
                            {
                                // The walk covers all descendants, so Id elements in nested
                                // elements are rewritten along with the table's own.
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    // Parses only to test the format; a non-Guid value
                                                    // throws and stays as it is.
                                                    new Guid(localElement.Value);
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }

                                // This must follow the walk, because deserialising first would
                                // keep the original ids.
                                var tt = EntityBase.Deserialise<TranslationTable>(element.ToString());
                                this._translationTables.Add(tt);
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // The whole file is read into memory so it can be decrypted as one string.
                        StreamReader stream = new StreamReader(f);
                        String text = stream.ReadToEnd();
                        stream.Close();

                        // The decrypted text is parsed, and its TranslationTables children are
                        // handled exactly as in the plain branch.
                        foreach (var element in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("TranslationTables").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    new Guid(localElement.Value);
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }

                                var tt = EntityBase.Deserialise<TranslationTable>(element.ToString());
                                this._translationTables.Add(tt);
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Web variant: downloads each selected id, parses the body as plain or encrypted XML, and
        /// deserialises its TranslationTables elements after the same id rewrite.
        /// </summary>
        void BuildTranslationTableListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // Sits outside the try, so a failed download or a bad body reaches the caller and
                // the remaining ids are skipped.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> tts = new List<XElement>();
                // Treated as plain XML only when the body both starts with '<' and ends with '>'.
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    tts = XElement.Parse(response).Elements("TranslationTables").Select(c => c).ToList();
                }
                else
                {
                    tts = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("TranslationTables").Select(c => c).ToList();
                }
                try
                {
                    foreach (var element in tts)
                    {
                        try
                        {
                            foreach (var node in element.DescendantNodes())
                            {
                                try
                                {
                                    if (node.NodeType == XmlNodeType.Element)
                                    {
                                        XElement localElement = node as XElement;
                                        if (localElement != null && localElement.Name.LocalName == "Id")
                                        {
                                            try
                                            {
                                                new Guid(localElement.Value);
                                                localElement.Value = new Guid().ToString();
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch { }
                            }

                            // A table that fails here is skipped by the catch below, and the next
                            // element is tried.
                            var tt = EntityBase.Deserialise<TranslationTable>(element.ToString());
                            this._translationTables.Add(tt);
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes the ScriptTemplates children of each root, rewrites Guid-shaped Id elements at any
        /// depth and deserialises each as a ScriptTemplate. A deserialisation failure drops one
        /// template; a load or decryption error drops the whole file.
        /// </summary>
        void BuildScriptTemplateList()
        {
            foreach (string f in this._files)
            {
                // Files whose lower-cased name ends in "xml" are parsed directly; all others are
                // decrypted first.
                if (f.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        foreach (var element in XElement.Load(f).Elements("ScriptTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    new Guid(localElement.Value);
                                                    // The rewritten value is what the deserialised
                                                    // template will carry.
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Deserialised only after the walk, so every Id change is
                                // included.
                                var st = EntityBase.Deserialise<ScriptTemplate>(element.ToString());
                                this._scriptTemplates.Add(st);
                            }
                            catch { }

                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // The whole file is read for decryption, as in the other encrypted
                        // branches.
                        StreamReader stream = new StreamReader(f);
                        String text = stream.ReadToEnd();
                        stream.Close();

                        // The root of the decrypted document is searched for ScriptTemplates
                        // children only.
                        foreach (var element in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("ScriptTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    new Guid(localElement.Value);
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Same order as the plain branch: rewrite first, deserialise
                                // second.
                                var st = EntityBase.Deserialise<ScriptTemplate>(element.ToString());
                                this._scriptTemplates.Add(st);
                            }
                            catch { }

                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Downloads each selected id and loads its ScriptTemplates elements with the same id
        /// rewrite as the file builder.
        /// </summary>
        void BuildScriptTemplateListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // Network and parse errors for an id are not caught here, and they stop the
                // remaining ids.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> sts = new List<XElement>();
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    sts = XElement.Parse(response).Elements("ScriptTemplates").Select(c => c).ToList();
                }
                else
                {
                    sts = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("ScriptTemplates").Select(c => c).ToList();
                }
                
                try
                {
                    foreach (var element in sts)
                    {
                        try
                        {
                            foreach (var node in element.DescendantNodes())
                            {
                                try
                                {
                                    if (node.NodeType == XmlNodeType.Element)
                                    {
                                        XElement localElement = node as XElement;
                                        if (localElement != null && localElement.Name.LocalName == "Id")
                                        {
                                            try
                                            {
                                                new Guid(localElement.Value);
                                                localElement.Value = new Guid().ToString();
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch { }
                            }
                            // A template that fails to deserialise is skipped; the rest of this
                            // download continues.
                            var st = EntityBase.Deserialise<ScriptTemplate>(element.ToString());
                            this._scriptTemplates.Add(st);
                        }
                        catch { }

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes the MssqlCommandTemplates children of each root, rewrites Guid-shaped Id elements
        /// and deserialises each into the _mssqlCommandTemplate list. A failing template is skipped
        /// on its own.
        /// </summary>
        void BuildMssqlCommandTemplateList()
        {
            foreach (string f in this._files)
            {
                // Same suffix rule as the other builders: "xml" at the end, ignoring case.
                if (f.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        foreach (var element in XElement.Load(f).Elements("MssqlCommandTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    new Guid(localElement.Value);
                                                    // Only values that parsed as a Guid on the line
                                                    // above reach this rewrite.
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Deserialised from the element after the rewrite walk.
                                var mct = EntityBase.Deserialise<MssqlCommandTemplate>(element.ToString());
                                this._mssqlCommandTemplate.Add(mct);
                            }
                            catch { }

                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // The file is read whole so its text can be decrypted.
                        StreamReader stream = new StreamReader(f);
                        String text = stream.ReadToEnd();
                        stream.Close();

                        // A decryption or parse failure here is caught by the outer try, and the
                        // file contributes nothing.
                        foreach (var element in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("MssqlCommandTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    new Guid(localElement.Value);
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Same rewrite-then-deserialise order as the plain branch.
                                var mct = EntityBase.Deserialise<MssqlCommandTemplate>(element.ToString());
                                this._mssqlCommandTemplate.Add(mct);
                            }
                            catch { }

                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Web variant: each selected id's MssqlCommandTemplates elements get the id rewrite and
        /// are deserialised.
        /// </summary>
        void BuildMssqlCommandTemplateListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // Not inside a try, so a failed request ends the build and reaches the property's
                // caller.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> mcts = new List<XElement>();
                // The same angle-bracket test decides between plain parsing and decryption.
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    mcts = XElement.Parse(response).Elements("MssqlCommandTemplates").Select(c => c).ToList();
                }
                else
                {
                    mcts = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("MssqlCommandTemplates").Select(c => c).ToList();
                }
                try
                {
                    foreach (var element in mcts)
                    {
                        try
                        {
                            foreach (var node in element.DescendantNodes())
                            {
                                try
                                {
                                    if (node.NodeType == XmlNodeType.Element)
                                    {
                                        XElement localElement = node as XElement;
                                        if (localElement != null && localElement.Name.LocalName == "Id")
                                        {
                                            try
                                            {
                                                new Guid(localElement.Value);
                                                localElement.Value = new Guid().ToString();
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch { }
                            }

                            // A failing template is skipped by the catch below it.
                            var mct = EntityBase.Deserialise<MssqlCommandTemplate>(element.ToString());
                            this._mssqlCommandTemplate.Add(mct);
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes the MailTemplates children of each root, rewrites Guid-shaped Id elements, then
        /// deserialises each as TaskSendMailTemplate. One failing template is skipped without
        /// affecting the others.
        /// </summary>
        void BuildMailTemplateList()
        {
            foreach (string f in this._files)
            {
                // Plain XML is chosen by a case-insensitive "xml" suffix; any other name is
                // decrypted.
                if (f.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        foreach (var element in XElement.Load(f).Elements("MailTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    new Guid(localElement.Value);
                                                    // An in-place rewrite, so the ToString below picks
                                                    // it up.
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Deserialised after the walk so the rewritten ids are included.
                                var mt = EntityBase.Deserialise<TaskSendMailTemplate>(element.ToString());
                                this._mailTemplates.Add(mt);
                            }
                            catch { }

                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // The whole file is read for decryption.
                        StreamReader stream = new StreamReader(f);
                        String text = stream.ReadToEnd();
                        stream.Close();

                        // MailTemplates elements are taken from the decrypted document's root.
                        foreach (var element in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("MailTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    new Guid(localElement.Value);
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Same order as the plain branch.
                                var mt = EntityBase.Deserialise<TaskSendMailTemplate>(element.ToString());
                                this._mailTemplates.Add(mt);
                            }
                            catch { }

                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Downloads each selected id and loads its MailTemplates elements with the id rewrite.
        /// </summary>
        void BuildMailTemplateListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // Network failures are not caught here and stop the remaining ids.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> mts = new List<XElement>();
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    mts = XElement.Parse(response).Elements("MailTemplates").Select(c => c).ToList();
                }
                else
                {
                    // A body not bracketed by '<' and '>' is decrypted before parsing.
                    mts = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("MailTemplates").Select(c => c).ToList();
                }
                try
                {
                    foreach (var element in mts)
                    {
                        try
                        {
                            foreach (var node in element.DescendantNodes())
                            {
                                try
                                {
                                    if (node.NodeType == XmlNodeType.Element)
                                    {
                                        XElement localElement = node as XElement;
                                        if (localElement != null && localElement.Name.LocalName == "Id")
                                        {
                                            try
                                            {
                                                new Guid(localElement.Value);
                                                localElement.Value = new Guid().ToString();
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch { }
                            }

                            // A failing template is skipped by the catch below it.
                            var mt = EntityBase.Deserialise<TaskSendMailTemplate>(element.ToString());
                            this._mailTemplates.Add(mt);
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Reads the UserVariables children of each root, rewrites Guid-shaped Id elements and
        /// deserialises each as a GlobalVariable. Only the walk is guarded per element, not the
        /// deserialisation, so the first failing variable ends processing of its file.
        /// </summary>
        void BuildGlobalVariableList()
        {
            foreach (string f in this._files)
            {
                // Plain XML is chosen by a case-insensitive "xml" suffix.
                if (f.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        foreach (var element in XElement.Load(f).Elements("UserVariables").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    // Only values that parsed as a Guid reach this
                                                    // rewrite.
                                                    new Guid(localElement.Value);
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch (Exception) { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                            // Outside the inner try, so an exception here reaches the per-file
                            // catch and the variables after it in that file are not read.
                            var gv = EntityBase.Deserialise<GlobalVariable>(element.ToString());
                            this._globalVariables.Add(gv);
                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        StreamReader stream = new StreamReader(f);
                        String text = stream.ReadToEnd();
                        stream.Close();
                        // The decrypted text is scanned for UserVariables elements at the root.
                        foreach (var element in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("UserVariables").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in element.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == XmlNodeType.Element)
                                        {
                                            XElement localElement = node as XElement;
                                            if (localElement != null && localElement.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    new Guid(localElement.Value);
                                                    localElement.Value = new Guid().ToString();
                                                }
                                                catch (Exception) { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                            // As in the plain branch, a failure here drops the rest of this file's
                            // variables.
                            var gv = EntityBase.Deserialise<GlobalVariable>(element.ToString());
                            this._globalVariables.Add(gv);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Downloads each selected id and loads its UserVariables elements with the id rewrite. A
        /// deserialisation failure ends that id's variables.
        /// </summary>
        void BuildGlobalVariableListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // Not guarded, so a failed request stops the build and reaches the caller.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> uvs = new List<XElement>();
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    uvs = XElement.Parse(response).Elements("UserVariables").Select(c => c).ToList();
                }
                else
                {
                    // Decryption is used whenever the body is not bracketed by '<' and '>'.
                    uvs = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("UserVariables").Select(c => c).ToList();
                }
                try
                {
                    foreach (var element in uvs)
                    {
                        try
                        {
                            foreach (var node in element.DescendantNodes())
                            {
                                try
                                {
                                    if (node.NodeType == XmlNodeType.Element)
                                    {
                                        XElement localElement = node as XElement;
                                        if (localElement != null && localElement.Name.LocalName == "Id")
                                        {
                                            try
                                            {
                                                new Guid(localElement.Value);
                                                localElement.Value = new Guid().ToString();
                                            }
                                            catch (Exception) { }
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                        catch { }
                        // The exception here reaches the per-id catch below, so the remaining
                        // variables of this download are dropped and the next id is fetched.
                        var gv = EntityBase.Deserialise<GlobalVariable>(element.ToString());
                        this._globalVariables.Add(gv);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Keeps each ConnectorObjects element as its XML string. Nothing is deserialised and no id
        /// is rewritten.
        /// </summary>
        void BuildConnectorObjectList()
        {
            foreach (string f in this._files)
            {
                if (f.ToLower().EndsWith("xml"))
                {
                    // In the plain branch, a load failure skips the file.
                    try
                    {
                        foreach (var element in XElement.Load(f).Elements("ConnectorObjects").Select(c => c))
                        {
                            // ToString includes the element's own tag, so each entry is a complete
                            // ConnectorObjects fragment.
                            this._connectorObjects.Add(element.ToString());
                        }
                    }
                    catch { }
                }
                else
                {
                    // The encrypted branch has no try, so an unreadable file or a failed
                    // decryption or parse throws out of the ConnectorObjects getter and leaves the
                    // list partly filled.
                    StreamReader stream = new StreamReader(f);
                    String text = stream.ReadToEnd();
                    stream.Close();
                    foreach (var element in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("ConnectorObjects").Select(c => c))
                    {
                        this._connectorObjects.Add(element.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Web variant: each selected id's ConnectorObjects elements are stored as XML strings.
        /// </summary>
        void BuildConnectorObjectListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // A failed download propagates and stops the remaining ids.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> cos = new List<XElement>();
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    cos = XElement.Parse(response).Elements("ConnectorObjects").Select(c => c).ToList();
                }
                else
                {
                    cos = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("ConnectorObjects").Select(c => c).ToList();
                }
                try
                {
                    foreach (var element in cos)
                    {
                        // The element is stored as text exactly as downloaded.
                        this._connectorObjects.Add(element.ToString());
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// For each root DefaultConnections element, chooses a connector according to the element's
        /// local name and stores that connector's full type name alongside the untouched element.
        /// </summary>
        void BuildDefaultConnectionList()
        {
            foreach (string f in this._files)
            {
                if (f.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        foreach (var element in XElement.Load(f).Elements("DefaultConnections").Select(t => t))
                        {
                            // The local name is compared with each label; an element that matches
                            // no label adds nothing.
                            switch (element.Name.LocalName)
                            {
                                case "MicrosoftSqlServerDefaults":
                                case "ODBCDataSourceDefaults":
                                case "OLEDBDataSourceDefaults":
                                    // Scans the registered connectors for the first one whose
                                    // runtime type has this exact full name. If no such connector
                                    // is registered, the element is not added.
                                    foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                                    {
                                        if (connector.GetType().FullName == "lanleRa.PelroTec.Connectors.Generic.GenericConnector")
                                        {
                                            this._defaultConnections.Add(new KeyValuePair<string, XElement>(connector.GetType().FullName, element));
                                            break;
                                        }
                                    }
                                    break;
                                // The remaining label pairs the element with a different connector
                                // type, found the same way.
                                case "MicrosoftGPDefaultConnections":
                                    foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                                    {
                                        if (connector.GetType().FullName == "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpConnector")
                                        {
                                            this._defaultConnections.Add(new KeyValuePair<string, XElement>(connector.GetType().FullName, element));
                                            break;
                                        }
                                    }
                                    break;
                            }
                            
                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // The file is read whole for decryption.
                        StreamReader stream = new StreamReader(f);
                        String text = stream.ReadToEnd();
                        stream.Close();
                        
                        // The decrypted document's root is searched for DefaultConnections
                        // children, which then go through the same label switch.
                        foreach (var element in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(text))).Elements("DefaultConnections").Select(t => t))
                        {
                            switch (element.Name.LocalName)
                            {
                                case "MicrosoftSqlServerDefaults":
                                case "ODBCDataSourceDefaults":
                                case "OLEDBDataSourceDefaults":
                                    foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                                    {
                                        if (connector.GetType().FullName == "lanleRa.PelroTec.Connectors.Generic.GenericConnector")
                                        {
                                            this._defaultConnections.Add(new KeyValuePair<string, XElement>(connector.GetType().FullName, element));
                                            break;
                                        }
                                    }
                                    break;
                                case "MicrosoftGPDefaultConnections":
                                    foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                                    {
                                        if (connector.GetType().FullName == "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpConnector")
                                        {
                                            this._defaultConnections.Add(new KeyValuePair<string, XElement>(connector.GetType().FullName, element));
                                            break;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Web variant with different cases. The first data-source label is stored under an empty
        /// key without any connector lookup, the next two look up the same connector as the file
        /// builder, and the last file-mode label has no case.
        /// </summary>
        void BuildDefaultConnectionListFromWeb()
        {
            foreach (string id in this._selectedIds)
            {
                // Not guarded, so a failed download reaches the caller.
                StreamReader reader = new StreamReader(WebRequest.Create(string.Format("https://www.eonesolutions.com/templates/?id={0}", id)).GetResponse().GetResponseStream());
                string response = reader.ReadToEnd();
                List<XElement> dcs = new List<XElement>();
                if (response.StartsWith("<") && response.EndsWith(">"))
                {
                    dcs = XElement.Parse(response).Elements("DefaultConnections").Select(c => c).ToList();
                }
                else
                {
                    dcs = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(response))).Elements("DefaultConnections").Select(c => c).ToList();
                }
                try
                {
                    foreach (var element in dcs)
                    {
                        switch (element.Name.LocalName)
                        {
                            case "MicrosoftSqlServerDefaults":
                                // An empty string as the key means no connector type is attached
                                // to this entry.
                                this._defaultConnections.Add(new KeyValuePair<string, XElement>(string.Empty, element));
                                break;

                            case "ODBCDataSourceDefaults":
                                // Pairs the element with the first registered connector of the
                                // exact type name, and adds nothing if none is registered.
                                foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                                {
                                    if (connector.GetType().FullName == "lanleRa.PelroTec.Connectors.Generic.GenericConnector")
                                    {
                                        this._defaultConnections.Add(new KeyValuePair<string, XElement>(connector.GetType().FullName, element));
                                        break;
                                    }
                                }
                                break;
                            case "OLEDBDataSourceDefaults":
                                foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                                {
                                    if (connector.GetType().FullName == "lanleRa.PelroTec.Connectors.Generic.GenericConnector")
                                    {
                                        this._defaultConnections.Add(new KeyValuePair<string, XElement>(connector.GetType().FullName, element));
                                        break;
                                    }
                                }
                                break;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Sums the counts of all nine kinds. Each property read triggers its build, so the first
        /// call in file mode reads every file nine times, and every call in web mode downloads each
        /// selected id nine times; three selected ids make 27 requests per call. Because Maps is
        /// read here, the call also fills InvalidDeserialiseObjects.
        /// </summary>
        public int CountEntities()
        {
            return this.RealTimeDataSources.Count + this.TranslationTables.Count + this.GlobalVariables.Count + this.ConnectorObjects.Count +
                   this.Maps.Count + this.DefaultConnections.Count + this.ScriptTemplates.Count + this.MssqlCommandTemplate.Count + this.MailTemplates.Count;
        }

        /// <summary>
        /// Returns the catalogue response for the product query as raw text, without parsing it.
        /// </summary>
        public string GetFromWeb()
        {
            // Not guarded, so network errors reach the caller.
            StreamReader reader = new StreamReader(WebRequest.Create("https://www.eonesolutions.com/templates/?product=PelroTec").GetResponse().GetResponseStream());
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Downloads and parses the catalogue as JSON, stores it in _dajsoneResult and returns its
        /// "data" array, which can be passed to GetFileNames.
        /// </summary>
        public JArray GetGroups()
        {
            var groups = new List<string>();

            StreamReader reader = new StreamReader(WebRequest.Create("https://www.eonesolutions.com/templates/?product=PelroTec").GetResponse().GetResponseStream());
            string response = reader.ReadToEnd();
            
            // JObject.Parse throws if the body is not a JSON object.
            _dajsoneResult = JObject.Parse(response);
            // The as-cast yields null when "data" is missing or is not an array, and that null is
            // what the method returns.
            var elements = _dajsoneResult.GetValue("data") as JArray;
            if (elements != null)
            {
                foreach (JObject element in elements)
                {
                    var group = element.GetValue("group").ToString();
                    if (!groups.Contains(group))
                    {
                        groups.Add(group);
                    }
                }
            }
            return elements;
        }

        /// <summary>
        /// Returns the distinct "group" values of the catalogue's data items in first-seen order;
        /// items with groups A, B, A give [A, B].
        /// </summary>
        public List<string> GetGroups1()
        {
            var groups = new List<string>();

            StreamReader reader = new StreamReader(WebRequest.Create("https://www.eonesolutions.com/templates/?product=PelroTec").GetResponse().GetResponseStream());
            string response = reader.ReadToEnd();

            // Also overwrites _dajsoneResult with this download.
            _dajsoneResult = JObject.Parse(response);
            // dynamic lets foreach enumerate the token without a cast, and each item is then cast
            // to JObject.
            dynamic elements = _dajsoneResult.GetValue("data");
            foreach (JObject element in elements)
            {
                var group = element.GetValue("group").ToString();
                // A linear Contains check keeps only first occurrences, comparing groups as exact,
                // case-sensitive strings.
                if (!groups.Contains(group))
                {
                    groups.Add(group);
                }
            }
            return groups;
        }

        /// <summary>
        /// Takes any enumerable of JObjects, such as the array returned by GetGroups, and returns
        /// the distinct "Name" values in first-seen order.
        /// </summary>
        public List<string> GetFileNames(Object jObject)
        {
            var files = new List<string>();
            // The argument is enumerated dynamically, so its type is checked only at run time.
            foreach (JObject element in (dynamic)jObject)
            {
                var name = element.GetValue("Name").ToString();
                // Names are compared as exact strings, so "a" and "A" are both kept.
                if (!files.Contains(name))
                {
                    files.Add(name);
                }
            }
            return files;
        }
    }
}
