/*
 * A typed collection of identifier nodes, for example a column list for INSERT. The base
 * collection creates items of the identifier type given in the constructor, and the typed indexer,
 * Add and Insert cast them back. The collection saves to an XML element with one child per
 * identifier and reloads from one. Membership is tested with the SQL context's identifier
 * equality, not by reference or raw text.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Xml;

    /// <summary>
    /// Represents a collection of identifiers
    /// This collection you can use, for example, for insert fields list for
    /// INSERT INTO statement
    /// </summary>
    public class SQLIdentifiersCollection : AstNodeWithCollection
    {
        /// <summary>
        /// Hides the base indexer to return a typed item; the cast in GetItem throws if a
        /// non-identifier was stored.
        /// </summary>
        public new AstTokenIdentifier this[int index]
        {
            get { return this.GetItem(index); }
        }

        public SQLIdentifiersCollection(BaseSQLContext sqlContext)
            : base(sqlContext, typeof(AstTokenIdentifier))
        {
        }

        /// <param name="index">Index of the item</param>
        /// <returns>Expression item</returns>
        private AstTokenIdentifier GetItem(int index)
        {
            return (AstTokenIdentifier)this.Items[index];
        }

        /// <summary>
        /// Gets an XML node representing the expression
        /// </summary>
        /// <param name="doc">The document that will be the owner document of the node</param>
        /// <param name="nodeName">Name of the parent node</param>
        /// <param name="itemsName">Name of the internal items nodes</param>
        /// <returns>The XML node representing the expression</returns>
        internal XmlElement GetXMLNode(XmlDocument doc, string nodeName, string itemsName)
        {
            // An element named nodeName gets one child per identifier, in collection order; an
            // empty collection gives an empty element.
            XmlElement res = doc.CreateElement(nodeName);
            // Fill with the inherited items
            for (int qq = 0; qq < this.Count; qq++)
                res.AppendChild(this[qq].GetXMLNode(doc, itemsName));
            return res;
        }

        /// <summary>
        /// Loads the collection contents from a node
        /// </summary>
        /// <param name="node">Node to load contents from</param>
        /// <param name="itemsName">Name of the items nodes</param>
        internal void LoadFromXMLNode(XmlElement node, string itemsName)
        {
            // Cleared first so that loading replaces the contents instead of appending to them.
            this.Clear();
            // Load children nodes
            for (int qq = 0; qq < node.ChildNodes.Count; qq++)
            {
                XmlElement child = node.ChildNodes[qq] as XmlElement;
                // Children named differently from itemsName are skipped; each matching child
                // becomes a new identifier loaded from that child.
                if ((child != null) && (child.Name == itemsName))
                    this.Add().LoadFromXMLNode(child);
            }
        }

        /// <see cref="AstNodeWithCollection.Add"/>
        /// <summary>
        /// Creates a new identifier and appends it to the list
        /// </summary>
        /// <returns>Newly created identifier</returns>
        public new AstTokenIdentifier Add()
        {
            // Typed wrapper over the base Add, which appends an item of the type given to the
            // constructor.
            return (AstTokenIdentifier)base.Add();
        }

        /// <summary>
        /// Appends a new identifier and sets its token text from the raw string; duplicates are not
        /// checked.
        /// </summary>
        public AstTokenIdentifier AddIdentifier(string identifier)
        {
            AstTokenIdentifier res = this.Add();
            res.SetTokenStr(identifier);
            return res;
        }

        /// <see cref="AstNodeWithCollection.Insert"/>
        /// <summary>
        /// Inserts a new expression into the collection 
        /// </summary>
        /// <returns>Newly created expression</returns>
        public new AstTokenIdentifier Insert(int index)
        {
            return (AstTokenIdentifier)base.Insert(index);
        }

        /// <summary>
        /// Checks if collection contains identifier with the specified value
        /// </summary>
        /// <param name="identifier">Identifier to compare with</param>
        /// <returns>True if collection already contains the specified identifier</returns>
        public bool ContainsSameId(AstTokenIdentifier identifier)
        {
            // Linear scan that stops at the first equal identifier; an empty collection returns
            // false.
            for (int qq = 0; qq < this.Count; qq++)
                if (this.SQLContext.IsIdentifiersEqual(this[qq], identifier))
                    return true;
            return false;
        }

        /// <summary>
        /// Checks if collection contains identifier with the specified value
        /// </summary>
        /// <param name="identifier">String value of identifier to compare with</param>
        /// <returns>True if collection already contains the specified identifier</returns>
        public bool ContainsSameIdStr(string identifier)
        {
            // The string is parsed into an identifier, quoted when needed, so the comparison
            // follows the context's identifier rules. The temporary identifier is disposed by
            // using.
            using (AstTokenIdentifier id = this.SQLContext.ParseIdentifierQuoteIfNeed(identifier))
            {
                return this.ContainsSameId(id);
            }
        }
    }
}
