/*
 * Keeps an ArrayList of SQLQualifiedName objects that it owns. Clear, Dispose, Assign and Remove
 * dispose the items they drop, while Extract hands an item back undisposed. Lookups compare names
 * through SQLContext. GetXML and SetXML save and load the whole list as one element with a child
 * per name, and each child holds its tokens under Helpers.xmlItemTag.
 */
using System;
using System.Collections;
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLQualifiedNameList : ArrayList, IDisposable
    {
        private BaseSQLContext _sqlContext;
        new public SQLQualifiedName this[int index]
        {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }

        public BaseSQLContext SQLContext => _sqlContext;

        public SQLQualifiedNameList(BaseSQLContext sqlContext) : base()
        {
            _sqlContext = sqlContext;
        }

        public void Dispose()
        {
            Clear();
        }

        private SQLQualifiedName GetItem(int index)
        {
            return (SQLQualifiedName) base[index];
        }

        private void SetItem(int index, SQLQualifiedName value)
        {
            base[index] = value;
        }

        /// <summary>
        /// Disposes the current items, then adds clones made in this list's context, so the two
        /// lists share no items.
        /// </summary>
        public void Assign(SQLQualifiedNameList source)
        {
            Clear();
            for (var i = 0; i < source.Count; i++)
                Add(source[i].Clone(_sqlContext));
        }

        /// <summary>
        /// Hides ArrayList.Clear so every item is disposed first. A call made through an ArrayList
        /// reference skips the disposal.
        /// </summary>
        public new void Clear()
        {
            foreach (SQLQualifiedName item in this)
                item.Dispose();

            base.Clear();
        }

        public int Add(SQLQualifiedName obj)
        {
            return base.Add(obj);
        }

        /// <summary>
        /// Removes the item without disposing it and returns it even if it was not listed, so the
        /// caller owns it.
        /// </summary>
        public SQLQualifiedName Extract(SQLQualifiedName item)
        {
            var index = IndexOf(item);
            if (index != -1)
                RemoveAt(index);
            return item;
        }

        /// <summary>
        /// Disposes obj even when it was not found, and returns its former index or -1.
        /// </summary>
        public int Remove(SQLQualifiedName obj)
        {
            var result = IndexOf(obj);
            if (result != -1)
                RemoveAt(result);
            obj.Dispose();
            return result;
        }

        public void Insert(int index, SQLQualifiedName obj)
        {
            base.Insert(index, obj);
        }

        public SQLQualifiedName First()
        {
            if (Count > 0)
                return (SQLQualifiedName) base[0];
            else
                return null;
        }

        public SQLQualifiedName Last()
        {
            if (Count > 0)
                return (SQLQualifiedName) base[Count - 1];
            else
                return null;
        }

        public int FindByName(SQLQualifiedName obj)
        {
            for (var i = 0; i < Count; i++)
            {
                if (_sqlContext.CompareQualifiedNames(obj, this[i]) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The parsed name is disposed once the comparison is done.
        /// </summary>
        public int FindByName(string name)
        {
            using (var o = _sqlContext.ParseQualifiedNameQuoteIfNeed(name))
            {
                return FindByName(o);
            }
        }

        /// <summary>
        /// ArrayList.Sort is not stable, so names the comparer ranks as equal may change order.
        /// </summary>
        public void SortByNames()
        {
            CompareSQLQualifiedNames comparer = new CompareSQLQualifiedNames();
            Sort(comparer);
        }

        /// <summary>
        /// Adds the parsed object itself, or throws AstException if the text does not parse to a
        /// SQLDatabaseObject.
        /// </summary>
        public int Add(string name)
        {
            if (!(SQLContext.ParseObjectNameQuoteIfNeed(name) is SQLDatabaseObject t))
                throw new AstException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));

            return Add(t);
        }

        /// <summary>
        /// The empty name is added before it gets its token, and the returned index is the position
        /// where it landed.
        /// </summary>
        public int AddIdentifier(string name, bool caseSensitive)
        {
            var tok = new SQLQualifiedName(SQLContext);
            var result = Add(tok);
            tok.AddName(name, caseSensitive);

            return result;
        }

        public int AddIdentifier(string name)
        {
            return AddIdentifier(name, false);
        }

        public int AddBuiltin(string name)
        {
            var tok = new SQLQualifiedName(SQLContext);
            var result = Add(tok);
            tok.AddBuiltin(name);

            return result;
        }

        public void Move(int oldIndex, int newIndex)
        {
            Helpers.IListMove(this, oldIndex, newIndex);
        }

        /// <summary>
        /// The argument order differs from SetXML: the root element name comes first here.
        /// </summary>
        public string GetXML(string rootElement, string itemsName)
        {
            var doc = new XmlDocument();
            doc.AppendChild(GetXMLNode(doc, rootElement, itemsName));
            return doc.OuterXml;
        }

        /// <summary>
        /// LoadXml runs before LoadFromXMLNode clears the list, so malformed XML leaves the items
        /// untouched and surfaces as an AstException that carries the parser's message. Any other
        /// failure becomes an AstException with the unknown error text. The root element's name is
        /// not checked.
        /// </summary>
        public void SetXML(string itemsName, string xml)
        {
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
                if (doc.DocumentElement != null)
                    LoadFromXMLNode(doc.DocumentElement, itemsName);
            }
            catch (XmlException E)
            {
                throw new AstException(string.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), E.Message));
            }
            catch
            {
                throw new AstException(string.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), Helpers.strErrorUnknownError));
            }
        }

        internal XmlElement GetXMLNode(XmlDocument doc, string nodeName, string itemsName)
        {
            var node = doc.CreateElement(nodeName);
            for (var i = 0; i < Count; i++)
                node.AppendChild(this[i].GetXMLNode(doc, itemsName, Helpers.xmlItemTag));

            return node;
        }

        /// <summary>
        /// Adds one name per child element named itemsName, in document order, and reads each
        /// name's tokens from children tagged Helpers.xmlItemTag.
        /// </summary>
        internal void LoadFromXMLNode(XmlElement node, string itemsName)
        {
            Clear();
            for (var i = 0; i < node.ChildNodes.Count; i++)
            {
                var child = node.ChildNodes[i] as XmlElement;
                if (child != null && child.Name == itemsName)
                {
                    var item = new SQLQualifiedName(SQLContext);
                    item.LoadFromXMLNode(child, Helpers.xmlItemTag);
                    Add(item);
                }
            }
        }
    };
}
