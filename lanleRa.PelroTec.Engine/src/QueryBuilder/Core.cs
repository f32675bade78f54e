/*
 * Holds the localization, XML export, sorting and error types used by the query designer.
 * Localizer maps a language id to an XML document that is loaded lazily from embedded resources,
 * files, streams or strings; "Auto" is resolved from the UI culture. It uses that document to set
 * form titles, control texts and single strings, and falls back to caller-supplied defaults.
 * QueryXMLCreator walks a parsed select statement as a visitor: each entered node returns a
 * parameter object that holds the element its children attach to and the element names it chose
 * for particular children, so the XML tree mirrors the statement with used objects, columns and
 * SQL text attached. Three comparers order metadata objects by link, database, schema, optionally
 * type, and name, and SQLError carries the message and position of a parse failure.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.Linq;
using System.IO;
using static lanleRa.PelroTec.Engine.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    /// <summary>
    /// Pairs a display text with an arbitrary object, so lists that show items through ToString
    /// display the text while keeping the object attached.
    /// </summary>
    public struct TextAndObject {
        public string text;
        public object obj;
        
        public TextAndObject(string text, object obj)
        {
            this.text = text;
            this.obj = obj;
        }

        public override string ToString()
        {
            return this.text;
        }
    }

    /// <summary>
    /// Stores a rectangle as its four edges rather than as origin and size.
    /// </summary>
    public struct LTRBRectangle {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        
        /// <summary>
        /// A Rectangle's Right is Left plus Width and its Bottom is Top plus Height, so
        /// Rectangle(10, 20, 30, 40) gives Left 10, Top 20, Right 40, Bottom 60.
        /// </summary>
        public LTRBRectangle(Rectangle r)
        {
            Left = r.Left;
            Top = r.Top;
            Right = r.Right;
            Bottom = r.Bottom;
        }
    }

    /// <summary>
    /// Supplies a fixed drop-down list of language ids for a string property shown in a property
    /// grid.
    /// </summary>
    class LangTypeConverter : StringConverter {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Exclusive values mean the grid offers only the listed ids and accepts no free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Reads the list from the shared Helpers.Localizer, so ids that later loads add to that
        /// instance appear here too.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(Helpers.Localizer.Languages);
        }
    }

    /// <summary>
    /// Resolves a language id to a lazily loaded XML document and reads translations from it. Root
    /// children named "form" hold control texts and those named "string" hold single strings.
    /// </summary>
    public class Localizer {
        /// <summary>
        /// Ids offered to users; kept in step with the cache keys and extended when a loaded
        /// document brings a new id.
        /// </summary>
        public readonly List<string> Languages = new List<string>();
        /// <summary>
        /// Maps each known id to its document. A null value means not loaded yet, and ContainsKey
        /// alone decides whether an id is known.
        /// </summary>
        readonly Dictionary<string, XmlDocument> _languageCache;
        /// <summary>
        /// The selected id; only values that SetLanguage accepts end up here, and "Auto" stays
        /// stored as "Auto".
        /// </summary>
        string _languageId;

        public string Language {
            get {
                return this._languageId;
            }
            set {
                this.SetLanguage(value);
            }
        }

        public Localizer()
        {
            this.Languages.Add("Auto");
            this.Languages.Add("Default");
            this.Languages.Add("de");
            this.Languages.Add("en");
            this.Languages.Add("fr");
            this.Languages.Add("pl");
            this.Languages.Add("pt-br");
            this.Languages.Add("ru");

            // Every listed id gets a cache entry with a null document, so GetLanguageData treats
            // all of them as known and loads their resources on first use.
            _languageCache = new Dictionary<string, XmlDocument>();
            _languageCache.Add("Auto", null);
            _languageCache.Add("Default", null);
            _languageCache.Add("de", null);
            _languageCache.Add("en", null);
            _languageCache.Add("fr", null);
            _languageCache.Add("pl", null);
            _languageCache.Add("pt-br", null);
            _languageCache.Add("ru", null);

            // Starts in "Auto", so the current UI culture picks the language until another one is
            // set.
            _languageId = "Auto";
        }

        /// <summary>
        /// Tries the full culture tag, then the part before the first hyphen, else "Default". For
        /// "de-DE" the full tag is not a key but "de" is, so "de" is returned. An empty culture
        /// name has no hyphen and gives "Default".
        /// </summary>
        string GetAutoLanguage()
        {
            // 1. Check language tag in full.
            string fullLanguageTag = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            // Keys are matched ignoring case, and the key as stored in the cache is returned.
            string matchingKey = this._languageCache.Keys.FirstOrDefault(k => string.Equals(k, fullLanguageTag, StringComparison.OrdinalIgnoreCase));
            if (matchingKey != null) {
                return matchingKey;
            }

            // 2. Check language tag without country tag.
            if (fullLanguageTag.IndexOf('-') != -1) {
                fullLanguageTag = fullLanguageTag.Substring(0, fullLanguageTag.IndexOf('-'));

                if (this._languageCache.ContainsKey(fullLanguageTag)) {
                    return fullLanguageTag;
                }
            }

            // 3. Fallthrought.
            return "Default";
        }

        /// <summary>
        /// Returns the cached document for a known id, loading it from embedded resources on first
        /// access; unknown ids give null.
        /// </summary>
        XmlDocument GetLanguageData(string language)
        {
            XmlDocument result = null;

            if (this._languageCache.ContainsKey(language)) {
                result = this._languageCache[language];

                // A failed load leaves the entry null, so the resource lookup runs again on every
                // later call.
                if (result == null) {
                    // Load localization file as embeded resource
                    this.LoadLanguageFromResources(language);
                    // Re-reads the cache because the loader stores the document under the id found
                    // in its root element; if that id differs from the one asked for, this entry
                    // stays null.
                    result = this._languageCache[language];
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the form's title and its controls' texts from the first "form" element whose id
        /// equals the form's Name or AccessibleName.
        /// </summary>
        public void LocalizeForm(Form form)
        {
            #region PROTECTED REGION ID(eql.PelroTec.LocalizeForm) ENABLED START
            string language = this._languageId;

            // "Auto" is resolved on every call, so the thread's UI culture at call time decides.
            if (language == "Auto")
                language = this.GetAutoLanguage();

            XmlDocument localizationData = GetLanguageData(language);

            // With no document, or a document without a root, the form is left untouched.
            if (localizationData != null && localizationData.DocumentElement != null) {
                foreach (XmlNode formlNode in localizationData.DocumentElement.ChildNodes) {
                    if (formlNode.Name == "form" && formlNode.Attributes["id"] != null) {
                        if (formlNode.Attributes["id"].Value == form.Name ||
                            formlNode.Attributes["id"].Value == form.AccessibleName) {
                            // The title attribute is optional; without it the form keeps its
                            // current text.
                            if (formlNode.Attributes["title"] != null)
                                form.Text = formlNode.Attributes["title"].Value;

                            // Each child names a control through its id attribute and carries the
                            // text as inner text; the control is searched for through the whole
                            // nested control tree.
                            foreach (XmlNode componentNode in formlNode.ChildNodes) {
                                var componentId = componentNode.Attributes?["id"]?.Value;
                                var componentText = componentNode.InnerText;
                                if (componentId != null && componentText != null)
                                    this.FindAndLocalizeControl(form.Controls, componentId, componentText);
                            }
                            // Only the first matching form element is applied.
                            break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Works like LocalizeForm for a user control, except that no title is applied; the
        /// matching element is still one named "form".
        /// </summary>
        public void LocalizeUserControl(UserControl userControl)
        {
            #region PROTECTED REGION ID(eql.PelroTec.LocalizeUserControl) ENABLED START
            string language = this._languageId;

            if (language == "Auto")
                language = this.GetAutoLanguage();

            XmlDocument localizationData = GetLanguageData(language);

            if (localizationData != null && localizationData.DocumentElement != null) {
                foreach (XmlNode userControlNode in localizationData.DocumentElement.ChildNodes) {
                    if (userControlNode.Name == "form" && userControlNode.Attributes["id"] != null) {
                        if (userControlNode.Attributes["id"].Value == userControl.Name ||
                            userControlNode.Attributes["id"].Value == userControl.AccessibleName) {
                            foreach (XmlNode componentNode in userControlNode.ChildNodes) {
                                var componentId = componentNode.Attributes?["id"]?.Value;
                                var componentText = componentNode.InnerText;
                                if (componentId != null && componentText != null)
                                    this.FindAndLocalizeControl(userControl.Controls, componentId, componentText);
                            }
                            break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Depth-first search that sets the trimmed text on controls whose Name matches.
        /// </summary>
        void FindAndLocalizeControl(Control.ControlCollection controls, string controlName, string controlText)
        {
            #region PROTECTED REGION ID(eql.PelroTec.FindAndLocalizeControl) ENABLED START
            foreach (Control control in controls) {
                // A control's own name is checked before its children, and a match stops only this
                // collection's loop. Matches inside nested collections don't stop the outer loop,
                // so same-named controls in different branches can all be set.
                if (control.Name == controlName) {
                    control.Text = controlText.Trim();
                    break;
                }

                if (control.Controls.Count > 0)
                    this.FindAndLocalizeControl(control.Controls, controlName, controlText);
            }
            #endregion
        }

        /// <summary>
        /// Passes the stored id on unchanged, so "Auto" is resolved inside the three-argument
        /// overload.
        /// </summary>
        public string GetString(string id, string defaultText)
        {
            return this.GetString(id, this._languageId, defaultText);
        }

        /// <summary>
        /// Returns the trimmed inner text of the first "string" element whose id matches, or
        /// defaultText when the language has no document or no such element.
        /// </summary>
        public string GetString(string id, string languageId, string defaultText)
        {
            #region PROTECTED REGION ID(eql.PelroTec.GetString) ENABLED START
            string language = languageId;
            string result = defaultText;
            bool found = false;

            if (language == "Auto")
                language = this.GetAutoLanguage();

            var localizationData = this.GetLanguageData(language);

            // The null-conditional check skips the search both when no document loaded and when it
            // has no root.
            if (localizationData?.DocumentElement !=null) {
                foreach (XmlNode stringNode in localizationData.DocumentElement.ChildNodes) {
                    if (stringNode.Name == "string" &&
                        stringNode.Attributes != null &&
                        stringNode.Attributes["id"] != null &&
                        stringNode.Attributes["id"].Value == id) {
                        found = true;
                        result = stringNode.InnerText.Trim();
                        break;
                    }
                }
            }

            // Misses are traced for every language except "en", whose missing strings fall back to
            // defaultText silently.
            if (!found && language != "en")
                Trace.WriteLine(string.Format("Missing translation for string \"{0}\", language \"{1}\"", id, language));

            return result;
            #endregion
        }

        /// <summary>
        /// Null or empty becomes "Auto", and an id not in the cache leaves the current language
        /// unchanged. Afterwards the shared sort and condition captions are refreshed.
        /// </summary>
        void SetLanguage(string lang)
        {
            #region PROTECTED REGION ID(eql.PelroTec.SetLanguage) ENABLED START
            if (string.IsNullOrEmpty(lang))
                _languageId = "Auto";
            else if (lang == "Auto" || lang == "Default")
                _languageId = lang;
            else if (_languageCache.ContainsKey(lang))
                _languageId = lang;

            // Index 0 is an empty caption and indexes 1 and 2 are the ascending and descending
            // names. They are translated through Helpers.Localizer rather than this instance, so
            // they follow the shared localizer's language.
            SortTypeNames[0] = "";
            SortTypeNames[1] = Helpers.Localizer.GetString("strSortTypeAscending", strSortTypeAscending);
            SortTypeNames[2] = Helpers.Localizer.GetString("strSortTypeDescending", strSortTypeDescending);

            // Same layout for condition types: empty, then where, then having.
            ConditionTypes[0] = "";
            ConditionTypes[1] = Helpers.Localizer.GetString("strConditionTypeWhere", strConditionTypeWhere);
            ConditionTypes[2] = Helpers.Localizer.GetString("strConditionTypeHaving", strConditionTypeHaving);
            #endregion
        }

        /// <summary>
        /// Builds the manifest resource name from a fixed namespace prefix, the id and ".xml", so
        /// "de" looks up a resource ending in "Languages.de.xml".
        /// </summary>
        bool LoadLanguageFromResources(string languageId)
        {
            var resourceName = "lanleRa.PelroTec.Engine.QueryBuilder.Languages." + languageId + ".xml";
            Stream resourceStream = null;

            try {
                // Any exception during the lookup is swallowed and treated like a missing
                // resource.
                resourceStream = this.GetType().Assembly.GetManifestResourceStream(resourceName);
            }
            catch { }

            if (resourceStream == null)
                return false;

            using (resourceStream)
                return this.LoadLanguageFromStream(resourceStream);
        }

        /// <summary>
        /// A file that can't be opened is reported in a message box and gives false instead of an
        /// exception.
        /// </summary>
        public bool LoadLanguageFromFile(string languageFile)
        {
            Stream languageStream = null;

            try {
                languageStream = File.Open(languageFile, FileMode.Open, FileAccess.Read);
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message);
                return false;
            }

            using (languageStream)
                return this.LoadLanguageFromStream(languageStream);
        }

        /// <summary>
        /// Needs a stream whose Length is known; it reads that many bytes in one Read call and
        /// decodes them as UTF-8.
        /// </summary>
        public bool LoadLanguageFromStream(Stream languageStream)
        {
            #region PROTECTED REGION ID(eql.PelroTec.LoadLanguageFromStream) ENABLED START
            if (languageStream != null) {
                var rawData = new byte[languageStream.Length];
                var startIndex = 0;
                languageStream.Read(rawData, 0, rawData.Length);

                // When the first three bytes have exactly these values they are left out before
                // decoding; shorter data or other leading bytes are decoded from the start.
                if (rawData.Length >= 3 && rawData[0] == 0xef &&
                    rawData[1] == 0xbb && rawData[2] == 0xbf) {
                    startIndex = 3;
                }

                string xmlString = System.Text.Encoding.UTF8.GetString(rawData, startIndex, rawData.Length - startIndex);

                return this.LoadLanguageFromString(xmlString);
            }
            return false;
            #endregion
        }

        /// <summary>
        /// Parses the text and caches it under the root element's id, which can replace an already
        /// loaded document or add a new id to Languages. Returns false when the root has no id, or
        /// after a message box when the XML is malformed.
        /// </summary>
        public bool LoadLanguageFromString(string xmlString)
        {
            #region PROTECTED REGION ID(eql.PelroTec.LoadLanguageFromString) ENABLED START
            try {
                XmlDocument languageDocument = new XmlDocument();
                languageDocument.LoadXml(xmlString);

                // The id inside the document, not any name the caller used, decides which cache
                // entry is filled.
                if (languageDocument.DocumentElement.Attributes["id"] != null) {
                    string langId = languageDocument.DocumentElement.Attributes["id"].Value;
                    _languageCache[langId] = languageDocument;

                    if (!Languages.Contains(langId))
                        Languages.Add(langId);

                    return true;
                }
            }
            catch(XmlException ex) {
                MessageBox.Show(ex.Message);
            }

            return false;
            #endregion
        }
    }

    /// <summary>
    /// Visitor that turns a parsed statement into an XML tree. Each EnterIntoNode returns a
    /// QueryXMLCreatorParam whose Node receives the children's elements and whose name list tells
    /// each child which element name its parent chose.
    /// </summary>
    class QueryXMLCreator : AstNodeVisitor {
        /// <summary>
        /// Target document; the root element is appended directly to it.
        /// </summary>
        XmlDocument _document;
        /// <summary>
        /// Renders names and node SQL text as strings for attributes and element values.
        /// </summary>
        SQLBuilder _sqlBuilder;

        public XmlDocument Document {
            get {
                return this._document;
            }
            set {
                _document = value;
            }
        }

        public SQLBuilder SQLBuilder {
            get {
                return this._sqlBuilder;
            }
        }

        public QueryXMLCreator(XmlDocument document, SQLBuilder sqlBuilder) : base()
        {
            this._document = document;
            this._sqlBuilder = sqlBuilder;
        }

        /// <summary>
        /// Moves a statement's ORDER BY child to the end of the child list, so its element is
        /// written after all other children.
        /// </summary>
        protected override ArrayList GetNodeChildren(AstNodeBase node, object nodeParam, AstNodeBase parent, object parentParam)
        {
            #region PROTECTED REGION ID(eql.PelroTec.GetNodeChildren) ENABLED START
            var result = base.GetNodeChildren(node, nodeParam, parent, parentParam);

            if (node is SQLSubSelectStatement && ((SQLSubSelectStatement)node).OrderBy != null) {
                // Remove then Add leaves exactly one entry at the end; if the child was absent,
                // Add still appends it.
                result.Remove(((SQLSubSelectStatement)node).OrderBy);
                result.Add(((SQLSubSelectStatement)node).OrderBy);
            }

            return result;
            #endregion
        }

        /// <summary>
        /// Adds database, schema and name child elements, each only when that part is non-empty,
        /// with text rendered through SimpleSQL.
        /// </summary>
        void AddMetadataObjectNodes(XmlElement parent, MetadataObject metadataObject)
        {
            #region PROTECTED REGION ID(eql.PelroTec.AddMetadataObjectNodes) ENABLED START
            if (!Helpers.IsQualifiedNameEmpty(metadataObject.Database))
                Helpers.CreateNodeWithValueParent(
                    this.Document,
                    parent,
                    "database",
                    metadataObject.Database.SimpleSQL(this.SQLBuilder));

            if (!metadataObject.Schema.IsEmpty())
                Helpers.CreateNodeWithValueParent(
                    this.Document,
                    parent,
                    "schema",
                    metadataObject.Schema.SimpleSQL(this.SQLBuilder));

            if (!metadataObject.Name.IsEmpty())
                Helpers.CreateNodeWithValueParent(
                    this.Document,
                    parent,
                    "name",
                    metadataObject.Name.SimpleSQL(this.SQLBuilder));
            #endregion
        }

        /// <summary>
        /// Writes one used_object element. Its object_name is the resolved metadata's full name
        /// when present, otherwise the name as written in the query.
        /// </summary>
        void AddUsedDatabaseObject(StatsObject statsObject, XmlElement parentINode)
        {
            #region PROTECTED REGION ID(eql.PelroTec.AddUsedDatabaseObject) ENABLED START
            XmlElement node = Helpers.CreateNodeParent(this.Document, parentINode, "used_object");

            if (statsObject.MetadataObject != null) {
                node.SetAttribute("object_name", statsObject.MetadataObject.FullName.SimpleSQL(SQLBuilder));
                this.AddMetadataObjectNodes(node, statsObject.MetadataObject);
            }
            else
                node.SetAttribute("object_name", statsObject.Name.SimpleSQL(SQLBuilder));
            #endregion
        }

        /// <summary>
        /// Wraps every object the node uses in a used_objects element, which is written even when
        /// the list is empty.
        /// </summary>
        void AddUsedDatabaseObjects(AstNodeBase node, XmlElement parentINode)
        {
            #region PROTECTED REGION ID(eql.PelroTec.AddUsedDatabaseObjects) ENABLED START
            XmlElement objectsNode = Helpers.CreateNodeParent(this.Document, parentINode, "used_objects");

            for (int i = 0; i < node.UsedDatabaseObjects.Count; i++) {
                StatsObject statsObject = node.UsedDatabaseObjects[i];

                AddUsedDatabaseObject(statsObject, objectsNode);
            }
            #endregion
        }

        /// <summary>
        /// Writes one used_column element. object_name comes from resolved metadata or the written
        /// object name, and column_name from the metadata field or the written column name. The
        /// column child element is added only when a field is known and the object name is
        /// non-empty.
        /// </summary>
        void AddUsedDatabaseObjectColumn(StatsColumn statsColumn, XmlElement parentINode)
        {
            #region PROTECTED REGION ID(eql.PelroTec.AddUsedDatabaseObjectColumn) ENABLED START
            XmlElement node = Helpers.CreateNodeParent(this.Document, parentINode, "used_column");

            if (statsColumn.MetadataObject != null) {
                node.SetAttribute("object_name", statsColumn.MetadataObject.FullName.SimpleSQL(this.SQLBuilder));
                this.AddMetadataObjectNodes(node, statsColumn.MetadataObject);
            }
            else
                node.SetAttribute("object_name", statsColumn.ObjectName.SimpleSQL(this.SQLBuilder));

            if (statsColumn.MetadataField != null) {
                node.SetAttribute("column_name", statsColumn.MetadataField.Name.SimpleSQL(this.SQLBuilder));
                if (!statsColumn.MetadataObject.Name.IsEmpty())
                    Helpers.CreateNodeWithValueParent(
                        this.Document,
                        node,
                        "column",
                        statsColumn.MetadataField.Name.SimpleSQL(this.SQLBuilder));
            }
            else
                node.SetAttribute("column_name", statsColumn.Name.SimpleSQL(this.SQLBuilder));
            #endregion
        }

        /// <summary>
        /// An empty list still produces an empty used_columns element.
        /// </summary>
        void AddUsedDatabaseObjectColumns(AstNodeBase node, XmlElement parentINode)
        {
            #region PROTECTED REGION ID(eql.PelroTec.AddUsedDatabaseObjectColumns) ENABLED START
            XmlElement columnsNode = Helpers.CreateNodeParent(this.Document, parentINode, "used_columns");

            for (int i = 0; i < node.UsedDatabaseObjectColumns.Count; i++) {
                StatsColumn statsColumn = node.UsedDatabaseObjectColumns[i];

                AddUsedDatabaseObjectColumn(statsColumn, columnsNode);
            }
            #endregion
        }

        /// <summary>
        /// Picks the element name: the one the parent registered for this exact node, else the
        /// given default. An empty result means the node gets no element of its own.
        /// </summary>
        string CalcNodeName(AstNodeBase node, object parentParam, string nodeName)
        {
            #region PROTECTED REGION ID(eql.PelroTec.CalcNodeName) ENABLED START
            string result;

            // The root has no parent param, so it always takes the default name.
            if (parentParam != null)
                result = ((QueryXMLCreatorParam)parentParam).GetNodeName(node);
            else
                result = "";

            if (string.IsNullOrEmpty(result))
                result = nodeName;

            return result;
            #endregion
        }

        /// <summary>
        /// With a name, the new element goes under the parent's element or, for the root, directly
        /// under the document with the schema-instance attributes; the stats and sql flags then add
        /// used objects and columns and a sql attribute. Without a name, no element, stats or sql
        /// are written, and the param reuses the parent's element, so this node's children land
        /// straight in it.
        /// </summary>
        QueryXMLCreatorParam CreateNewParamObj(AstNodeBase node, object parentParam, string nodeName, bool stats, bool sql)
        {
            #region PROTECTED REGION ID(eql.PelroTec.CreateNewParamObj) ENABLED START
            string name = this.CalcNodeName(node, parentParam, nodeName);

            XmlElement newNode;

            if (!string.IsNullOrEmpty(name)) {
                newNode = Document.CreateElement(name);

                if (parentParam != null)
                    ((QueryXMLCreatorParam)parentParam).Node.AppendChild(newNode);
                else {
                    Document.AppendChild(newNode);

                    // The root declares the xsi prefix and sets noNamespaceSchemaLocation in that
                    // namespace.
                    var schemaInstanceNS = "http://www.w3.org/2001/XMLSchema-instance";
                    newNode.SetAttribute("xmlns:xsi", schemaInstanceNS);
                    newNode.SetAttribute("noNamespaceSchemaLocation", schemaInstanceNS, "http://www.activequerybuilder.com/schemas/query.xsd");
                }

                if (stats) {
                    this.AddUsedDatabaseObjects(node, newNode);
                    this.AddUsedDatabaseObjectColumns(node, newNode);
                }
                if (sql)
                    newNode.SetAttribute("sql", ((AstNode)node).SimpleSQL(this.SQLBuilder));
            }
            else
                newNode = ((QueryXMLCreatorParam)parentParam).Node;

            var result = new QueryXMLCreatorParam();
            result.Node = newNode;

            return result;
            #endregion
        }

        /// <summary>
        /// Writes a leaf element whose text is the transformed value, such as a token's text. When
        /// neither the parent nor the default supplies a name, nothing is written and null is
        /// returned.
        /// </summary>
        XmlElement CreateNewNodeWithValue(AstNodeBase node, object parentParam, string nodeName, object nodeValue, bool sql)
        {
            #region PROTECTED REGION ID(eql.PelroTec.CreateNewNodeWithValue) ENABLED START
            XmlElement tagNode;
            string name = this.CalcNodeName(node, parentParam, nodeName);

            if (!string.IsNullOrEmpty(name)) {
                tagNode = Document.CreateElement(name);

                ((QueryXMLCreatorParam)parentParam).Node.AppendChild(tagNode);

                if (sql)
                    tagNode.SetAttribute("sql", ((AstNode)node).SimpleSQL(this.SQLBuilder));

                // The element text is the ToString of whatever TransformNodeValue returns.
                tagNode.InnerText = TransformNodeValue(nodeValue).ToString();
            }
            else
                tagNode = null;

            return tagNode;
            #endregion
        }

        /// <summary>
        /// Maps the four join classes to cross, inner, left or right; any other class throws a
        /// QueryBuilderException naming the class.
        /// </summary>
        string JoinKindToString(SQLJoinKind joinKind)
        {
            #region PROTECTED REGION ID(eql.PelroTec.JoinKindToString) ENABLED START
            string result;

            if (joinKind is SQLJoinKindCross)
                result = "cross";
            else if (joinKind is SQLJoinKindInner)
                result = "inner";
            else if (joinKind is SQLJoinKindLeft)
                result = "left";
            else if (joinKind is SQLJoinKindRight)
                result = "right";
            else {
                result = "";
                throw new QueryBuilderException("Don't know how to write the join class: " + joinKind.GetType().Name);
            }

            return result;
            #endregion
        }

        /// <summary>
        /// Chooses the element name, attributes and child names for each node class. The tests run
        /// in order and the first match wins. Leaf branches write their element at once and return
        /// null, and the last branch passes the parent's element through for classes not handled
        /// here.
        /// </summary>
        protected override Object EnterIntoNode(AstNodeBase node, AstNodeBase parent, object parentParam)
        {
            #region PROTECTED REGION ID(eql.PelroTec.EnterIntoNode) ENABLED START
            XmlElement tagNode;
            QueryXMLCreatorParam result;

            // A top-level select gives "statement" and a nested one gives "subquery", unless its
            // parent registered another name such as "derived_table" or "with_subquery".
            if (node is SQLSubSelectStatement) {
                if (node is SQLSelectStatement)
                    result = this.CreateNewParamObj(node, parentParam, "statement", true, true);
                else
                    result = this.CreateNewParamObj(node, parentParam, "subquery", true, true);

                // Naming the ORDER BY child "order_by_clause" works together with GetNodeChildren,
                // which makes that element the statement's last child.
                if (((SQLSubSelectStatement)node).OrderBy != null) {
                    result.AddNodeName(((SQLSubSelectStatement)node).OrderBy, "order_by_clause");
                }
            }
            else if (node is SQLSubQueryExpressions) {
                // union_group holds the parts of a union and gets used-object stats but no sql
                // attribute.
                result = this.CreateNewParamObj(node, parentParam, "union_group", true, false);
                tagNode = result.Node;

                if (!string.IsNullOrEmpty(((SQLSubQueryExpressions)node).UnionOperator))
                    tagNode.SetAttribute("union_operator", ((SQLSubQueryExpressions)node).UnionOperator);
            }
            else if (node is SQLSubQuerySelectExpression) {
                // Each present clause is registered under its own name so it becomes a named
                // child; clauses that are null get no entry.
                result = this.CreateNewParamObj(node, parentParam, "union_subquery", true, true);
                tagNode = result.Node;

                if (!string.IsNullOrEmpty(((SQLSubQueryExpression)node).UnionOperator))
                    tagNode.SetAttribute("union_operator", ((SQLSubQueryExpression)node).UnionOperator);

                if (((SQLSubQuerySelectExpression)node).SelectItems != null)
                    result.AddNodeName(((SQLSubQuerySelectExpression)node).SelectItems, "select_clause");

                if (((SQLSubQuerySelectExpression)node).From != null)
                    result.AddNodeName(((SQLSubQuerySelectExpression)node).From, "from_clause");

                if (((SQLSubQuerySelectExpression)node).Where != null)
                    result.AddNodeName(((SQLSubQuerySelectExpression)node).Where, "where_clause");

                if (((SQLSubQuerySelectExpression)node).GroupBy != null)
                    result.AddNodeName(((SQLSubQuerySelectExpression)node).GroupBy, "group_by_clause");

                if (((SQLSubQuerySelectExpression)node).Having != null)
                    result.AddNodeName(((SQLSubQuerySelectExpression)node).Having, "having_clause");

                if (((SQLSubQuerySelectExpression)node).OrderBy != null)
                    result.AddNodeName(((SQLSubQuerySelectExpression)node).OrderBy, "order_by_clause");
            }
            else if (node is SQLSelectItems)
                result = this.CreateNewParamObj(node, parentParam, "", true, false);
            else if (node is SQLSelectItem) {
                // The type attribute tells expression items apart from the two kinds of
                // all-columns items; only expression items register named children.
                result = this.CreateNewParamObj(node, parentParam, "select_item", true, true);
                tagNode = result.Node;

                if (node is SQLSelectItemExpression) {
                    tagNode.SetAttribute("type", "expression");

                    result.AddNodeName(((SQLSelectItemExpression)node).Expression, "expression");
                    result.AddNodeName(((SQLSelectItemExpression)node).Alias, "expression_alias");
                }
                else if (node is SQLSelectItemAllTableColumns)
                    tagNode.SetAttribute("type", "all_object_columns");
                else
                    tagNode.SetAttribute("type", "all_columns");
            }
            else if (node is SQLExpressionItem) {
                // Expressions get no element of their own unless the parent named them, for
                // example "expression" or "join_expression".
                result = this.CreateNewParamObj(node, parentParam, "", true, true);

                // Every operand of an OR or AND is named "or" or "and"; a AND b AND c gives three
                // "and" elements. Other collections register nothing.
                if (node is SQLExpressionLogicalCollection) {
                    string nodeNames;

                    if (node is SQLExpressionOr)
                        nodeNames = "or";
                    else if (node is SQLExpressionAnd)
                        nodeNames = "and";
                    else
                        nodeNames = "";

                    if (nodeNames != "") {
                        for (int i = 0; i < ((SQLExpressionLogicalCollection)node).Count; i++) {
                            result.AddNodeName(((SQLExpressionLogicalCollection)node)[i], nodeNames);
                        }
                    }
                }
                else if (node is SQLExpressionNot) {
                    if (((SQLExpressionNot)node).LExpression != null)
                        result.AddNodeName(((SQLExpressionNot)node).LExpression, "not");
                }
                else if (node is SQLExpressionParameter) {
                    if (((SQLExpressionParameter)node).Symbol != null)
                        result.AddNodeName(((SQLExpressionParameter)node).Symbol, "param_symbol");

                    if (((SQLExpressionParameter)node).Name != null)
                        result.AddNodeName(((SQLExpressionParameter)node).Name, "param_name");
                }
            }
            else if (node is SQLAliasExpression) {
                // Writes the alias token as a leaf, named by the parent, for example
                // "expression_alias" or "object_alias".
                CreateNewNodeWithValue(node, parentParam, "", ((SQLAliasExpression)node).Alias.Token, false);

                result = null;
            }
            else if (node is SQLAliasObjectAlias) {
                CreateNewNodeWithValue(node, parentParam, "", ((SQLAliasObjectAlias)node).Alias.Token, false);

                result = null;
            }
            else if (node is SQLFromClause) {
                // The FROM clause adds no element, so its groups and sources go straight into the
                // from_clause element the parent named.
                result = this.CreateNewParamObj(node, parentParam, "", false, false);
            }
            else if (node is SQLFromGroup) {
                // from_group carries no stats or sql attribute, unlike from_item.
                result = this.CreateNewParamObj(node, parentParam, "from_group", false, false);
                tagNode = result.Node;

                if (((SQLFromGroup)node).JoinKind != null)
                    result.AddNodeName(((SQLFromGroup)node).JoinKind, "join_kind");

                if (((SQLFromGroup)node).JoinOn != null)
                    result.AddNodeName(((SQLFromGroup)node).JoinOn, "join_expression");
            }
            else if (node is SQLJoinKind) {
                // The join kind becomes a leaf whose text is cross, inner, left or right, under
                // the "join_kind" name its parent registered.
                CreateNewNodeWithValue(node, parentParam, "", this.JoinKindToString((SQLJoinKind)node), false);

                result = null;
            }
            else if (node is SQLFromSource) {
                // Registers names for the join kind, join condition and alias; the type attribute
                // and extra children depend on whether the source is an object, a derived table or
                // a function.
                result = this.CreateNewParamObj(node, parentParam, "from_item", true, true);
                tagNode = result.Node;

                if (((SQLFromSource)node).JoinKind != null)
                    result.AddNodeName(((SQLFromSource)node).JoinKind, "join_kind");

                if (((SQLFromSource)node).JoinOn != null)
                    result.AddNodeName(((SQLFromSource)node).JoinOn, "join_expression");

                if (((SQLFromSource)node).Alias != null)
                    result.AddNodeName(((SQLFromSource)node).Alias, "object_alias");

                if (node is SQLFromObject) {
                    tagNode.SetAttribute("type", "object");

                    // Resolved metadata adds database, schema and name elements directly on
                    // from_item.
                    if (((SQLFromObject)node).MetadataObject != null)
                        this.AddMetadataObjectNodes(tagNode, ((SQLFromObject)node).MetadataObject);
                }
                else if (node is SQLFromQuery) {
                    tagNode.SetAttribute("type", "derived_table");

                    result.AddNodeName(((SQLFromQuery)node).SubQuery, "derived_table");
                }
                else if (node is SQLFromFunction)
                    tagNode.SetAttribute("type", "function");
            }
            else if (node is SQLGroupByList) {
                // Every GROUP BY entry is named group_by_item.
                result = this.CreateNewParamObj(node, parentParam, "", true, true);

                for (int i = 0; i < ((SQLGroupByList)node).Count; i++)
                    result.AddNodeName(((SQLGroupByList)node)[i], "group_by_item");
            }
            else if (node is SQLOrderByClause) {
                result = this.CreateNewParamObj(node, parentParam, "", true, true);

                for (int i = 0; i < ((SQLOrderByClause)node).Count; i++)
                    result.AddNodeName(((SQLOrderByClause)node)[i], "order_by_item");
            }
            else if (node is SQLOrderByItem) {
                result = this.CreateNewParamObj(node, parentParam, "", true, true);

                if (((SQLOrderByItem)node).Expression != null)
                    result.AddNodeName(((SQLOrderByItem)node).Expression, "expression");

                // Only descending order writes sort_type, so ascending items carry no such
                // attribute.
                if (((SQLOrderByItem)node).Sort == SQLOrderByOrders.Desc)
                    result.Node.SetAttribute("sort_type", "desc");
            }
            else if (node is SQLWithClause) {
                // with_clause gets no stats or sql attribute, while each with_item does.
                result = this.CreateNewParamObj(node, parentParam, "with_clause", false, false);
            }
            else if (node is SQLWithClauseItem) {
                result = this.CreateNewParamObj(node, parentParam, "with_item", true, true);
                result.AddNodeName(((SQLWithClauseItem)node).Name, "with_name");
                result.AddNodeName(((SQLWithClauseItem)node).SubQuery, "with_subquery");
            }
            else if (node is AstTokenIdentifier) {
                // Tokens become leaf elements holding their token text, written only when a name
                // was registered for them.
                CreateNewNodeWithValue(node, parentParam, "", ((AstTokenIdentifier)node).Token, false);

                result = null;
            }
            else if (node is AstToken) {
                CreateNewNodeWithValue(node, parentParam, "", ((AstToken)node).Token, false);

                result = null;
            }
            else if (node is SQLSubSelectStatement) {
                result = this.CreateNewParamObj(node, parentParam, "node", false, false);
            }
            else {
                // Unhandled node classes reuse the parent's element, so their children are written
                // into it.
                result = new QueryXMLCreatorParam();
                result.Node = ((QueryXMLCreatorParam)parentParam).Node;
            }

            return result;
            #endregion
        }
        
        /// <summary>
        /// Visits the statement with no parent param, so it becomes the document's root element; an
        /// XmlDocument accepts only one root element, so the document passed in must not already
        /// have one.
        /// </summary>
        public static void CreateQueryXML(SQLSelectStatement statement, SQLBuilder sqlBuilder, XmlDocument document)
        {
            #region PROTECTED REGION ID(eql.PelroTec.CreateQueryXML) ENABLED START
            var visitor = new QueryXMLCreator(document, sqlBuilder);
            visitor.Visit(statement, null);
            #endregion
        }

        /// <summary>
        /// Per-node visit state: the element to write into, plus child nodes paired with the
        /// element names chosen for them.
        /// </summary>
        internal class QueryXMLCreatorParam {
            public XmlElement Node;

            /// <summary>
            /// Parallel lists: entry i of _nodes goes with entry i of _names.
            /// </summary>
            List<AstNodeBase> _nodes = new List<AstNodeBase>();
            List<string> _names = new List<string>();

            public QueryXMLCreatorParam()
            {
            }

            public void AddNodeName(AstNodeBase node, string name)
            {
                _nodes.Add(node);
                _names.Add(name);
            }

            /// <summary>
            /// Matches by reference. The first registration for a node wins, and an unregistered
            /// node gets "".
            /// </summary>
            public string GetNodeName(AstNodeBase node)
            {
                for (int i = 0; i < _nodes.Count; i++) {
                    if (node == _nodes[i])
                        return _names[i];
                }
                return "";
            }
        }
    }

    /// <summary>
    /// Orders by DB link, database, schema, then name, stopping at the first difference.
    /// </summary>
    public class SortByNameCompare : IComparer<MetadataObject> {
        int IComparer<MetadataObject>.Compare(MetadataObject qn1, MetadataObject qn2)
        {
            string name1 = null;
            string name2 = null;
            var result = Helpers.SimpleCompareTokens(qn1.DBLink, qn2.DBLink);
            if (result == 0) {
                result = Helpers.SimpleCompareQualifiedNames(qn1.Database, qn2.Database);
                if (result == 0) {
                    result = Helpers.SimpleCompareTokens(qn1.Schema, qn2.Schema);
                    if (result == 0) {
                        // Whether alt names are used is read only from the first object's context.
                        if (qn1.SQLContext.SQLBuilderMetadata.UseAltNames) {
                            name1 = qn1.AltName;
                            name2 = qn2.AltName;
                        }
                        // An empty alt name falls back to the name token on either side.
                        if (string.IsNullOrEmpty(name1))
                            name1 = qn1.Name.Token;
                        if (string.IsNullOrEmpty(name2))
                            name2 = qn2.Name.Token;

                        // Case-insensitive, so "Orders" and "orders" in the same schema compare as
                        // 0.
                        result = string.Compare(name1, name2, true);
                    }
                }
            }
            return result;
        }
          
    }

    /// <summary>
    /// Like SortByNameCompare, but compares object types after schema and before name, so objects
    /// group by type within a schema.
    /// </summary>
    public class SortBySchemaTypeNameCompare : IComparer<MetadataObject> {
        int IComparer<MetadataObject>.Compare(MetadataObject qn1, MetadataObject qn2)
        {
            string name1 = null;
            string name2 = null;
            var result = Helpers.SimpleCompareTokens(qn1.DBLink, qn2.DBLink);
            if (result == 0) {
                result = Helpers.SimpleCompareQualifiedNames(qn1.Database, qn2.Database);
                if (result == 0) {
                    result = Helpers.SimpleCompareTokens(qn1.Schema, qn2.Schema);
                    if (result == 0) {
                        result = Helpers.CompareObjectTypes(qn1, qn2);
                        if (result == 0) {
                            if (qn1.SQLContext.SQLBuilderMetadata.UseAltNames) {
                                name1 = qn1.AltName;
                                name2 = qn2.AltName;
                            }
                            if (string.IsNullOrEmpty(name1))
                                name1 = qn1.Name.Token;
                            if (string.IsNullOrEmpty(name2))
                                name2 = qn2.Name.Token;

                            result = string.Compare(name1, name2, true);
                        }
                    }
                }
            }
            return result;
        }
      
    }

    /// <summary>
    /// Compares type first, so objects of one type group together across schemas before link,
    /// database, schema and name are compared.
    /// </summary>
    public class SortByTypeNameCompare : IComparer<MetadataObject> {
        int IComparer<MetadataObject>.Compare(MetadataObject qn1, MetadataObject qn2)
        {
            string name1 = null;
            string name2 = null;
            var result = Helpers.CompareObjectTypes(qn1, qn2);
            if (result == 0) {
                result = Helpers.SimpleCompareTokens(qn1.DBLink, qn2.DBLink);
                if (result == 0) {
                    result = Helpers.SimpleCompareQualifiedNames(qn1.Database, qn2.Database);
                    if (result == 0) {
                        result = Helpers.SimpleCompareTokens(qn1.Schema, qn2.Schema);
                        if (result == 0) {
                            if (qn1.SQLContext.SQLBuilderMetadata.UseAltNames) {
                                name1 = qn1.AltName;
                                name2 = qn2.AltName;
                            }
                            if (string.IsNullOrEmpty(name1))
                                name1 = qn1.Name.Token;
                            if (string.IsNullOrEmpty(name2))
                                name2 = qn2.Name.Token;

                            result = string.Compare(name1, name2, true);
                        }
                    }
                }
            }
            return result;
        }
      
    }

    /// <summary>
    /// Parse error carrying the position and text of the failing token.
    /// </summary>
    public class SQLError : Exception {
        public Pos ErrorPos;
        public string ErrorTokenValue;

        /// <summary>
        /// The message plus the localized suffix is used as a format string, with the token's
        /// value, line and column as arguments 0, 1 and 2; with a null token all three arguments
        /// are null.
        /// </summary>
        public SQLError(string msg, Token token) : 
            base(string.Format(msg + "\n" + Helpers.Localizer.GetString("strUnexpectedTokenAt", Helpers.strUnexpectedTokenAt), 
            token?.val, token?.pos.line, token?.pos.col))
        {
            if (token != null) {
                this.ErrorPos = token.pos;
                this.ErrorTokenValue = token.val;
            }
            else {
                // Without a token, the value is empty and pos and col are set to -1, while line
                // keeps its default.
                this.ErrorTokenValue = "";
                this.ErrorPos.pos = -1;
                this.ErrorPos.col = -1;
            }
        }

        /// <summary>
        /// Variant for an unknown object name, which is passed as format argument 0 of the
        /// localized message.
        /// </summary>
        public SQLError(string msg, string token) :
            base(string.Format(msg + "\n" + Helpers.Localizer.GetString("strUnknownObjectName", Helpers.strUnknownObjectName), token))
        {
            // Only a non-null name sets the fields; with null, ErrorTokenValue stays null.
            if (token != null) {
                this.ErrorTokenValue = token;
                this.ErrorPos.pos = -1;
                this.ErrorPos.col = -1;

            }
        }

    }
}
