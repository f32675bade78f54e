/*
 * Stores a dotted name as tokens in reverse written order. Index 0 is the last part and index
 * Count - 1 is the outermost prefix, so dbo.Customers is held as [Customers, dbo]. AddName and
 * ExtractName work at index 0, AddPrefix and ExtractPrefix at the end, and the build methods walk
 * from Count - 1 down to 0 to restore written order. A DBLink, if present, is written after the
 * names as "@link". XML load and save keep the same token order.
 */
using System.Collections;
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLQualifiedName : AstTokenList
    {
        #region Fields

        public AstTokenIdentifier DBLink;

        #endregion

        #region Properties

        public string QualifiedName => GetQualifiedName();

        public string QualifiedNameWithQuotes => GetQualifiedNameWithQuotes();

        public string QualifiedNameWithoutQuotes => GetQualifiedNameWithoutQuotes();

        public string QualifiedNameForServer => GetQualifiedNameForServer();

        public string NonQualifiedNameNames => GetNonQualifiedNameNames();

        #endregion

        #region Constructors

        public SQLQualifiedName(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion

        #region Private

        /// <summary>
        /// Each getter renders through a different builder held by SQLContext, so the same tokens
        /// can come out with different quoting.
        /// </summary>
        private string GetQualifiedName()
        {
            return SimpleSQL(SQLContext.SQLBuilderExpression);
        }

        private string GetQualifiedNameForServer()
        {
            return SimpleSQL(SQLContext.SQLBuilderExpressionForServer);
        }

        private string GetQualifiedNameWithoutQuotes()
        {
            return SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
        }

        private string GetQualifiedNameWithQuotes()
        {
            return SimpleSQL(SQLContext.SQLBuilderExpressionQuoted);
        }

        /// <summary>
        /// EndBuild on the shared builder runs in finally even if building throws. The string
        /// excludes the DBLink.
        /// </summary>
        private string GetNonQualifiedNameNames()
        {
            SQLContext.SQLBuilderExpression.BeginBuild();
            try
            {
                BuildNonQualifiedNameNames(SQLContext.SQLBuilderExpression, SQLContext.SQLBuilderExpression.MainQueryFormat);
            }
            finally
            {
                SQLContext.SQLBuilderExpression.EndBuild();
            }
            return SQLContext.SQLBuilderExpression.Result;
        }

        /// <summary>
        /// Throws AstException with the localized bad object name message when the text cannot be
        /// parsed. On success, the current tokens are cleared and replaced by the parsed name.
        /// </summary>
        internal void SetQualifiedName(string value)
        {
            var qn = SQLContext.ParseQualifiedNameQuoteIfNeed(value);
            if (qn != null)
            {
                Clear();
                if (qn != null)
                    Assign(qn);
            }
            else
                throw new AstException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));
        }

        /// <summary>
        /// Writes one child per token in index order, last part first. Every token must be an
        /// AstTokenIdentifier, or the cast throws. DBLink is not written.
        /// </summary>
        internal XmlElement GetXMLNode(XmlDocument doc, string nodeName, string itemsName)
        {
            AstToken item;
            var node = doc.CreateElement(nodeName);
            for (var i = 0; i < Count; i++)
            {
                item = (AstToken) Items[i];
                node.AppendChild(((AstTokenIdentifier) item).GetXMLNode(doc, itemsName));
            }
            return node;
        }

        #endregion

        #region Public

        /// <summary>
        /// Clears the tokens, then appends them in document order, so the first matching child
        /// becomes index 0, as GetXMLNode writes it. Children with other names are skipped.
        /// </summary>
        public void LoadFromXMLNode(XmlElement node, string itemsName)
        {
            Clear();
            for (var i = 0; i < node.ChildNodes.Count; i++)
            {
                var child = node.ChildNodes[i] as XmlElement;
                if (child != null && child.Name == itemsName)
                {
                    var item = new AstTokenIdentifier(SQLContext);
                    item.LoadFromXMLNode(child);
                    Add(item);
                }
            }
        }

        public new SQLQualifiedName Clone(BaseSQLContext sqlContext)
        {
            return (SQLQualifiedName)base.Clone(sqlContext);
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildQualifiedName(builder, format);
        }

        public void AddPrefix(string prefix, bool caseSensitive)
        {
            AddPrefix(new AstTokenIdentifier(SQLContext, prefix, caseSensitive));
        }

        public void AddName(string name, bool caseSensitive)
        {
            AddName(new AstTokenIdentifier(SQLContext, name, caseSensitive));
        }

        public void AddPrefix(string prefix)
        {
            var tok = SQLContext.ParseIdentifierQuoteIfNeed(prefix);
            AddPrefix(tok);
        }

        public void AddName(string name)
        {
            var tok = SQLContext.ParseIdentifierQuoteIfNeed(name);
            AddName(tok);
        }

        /// <summary>
        /// Appends clones in the other name's index order, so [col] with the prefix dbo.Customers
        /// becomes [col, Customers, dbo], written as dbo.Customers.col.
        /// </summary>
        public void AddPrefix(SQLQualifiedName prefix)
        {
            for (var i = 0; i < prefix.Count; i++)
                Add(prefix[i].Clone(SQLContext));
        }

        /// <summary>
        /// Inserts clones at index 0, starting from the other name's last token, so its order stays
        /// in front: [dbo] with the name Customers.col becomes [col, Customers, dbo].
        /// </summary>
        public void AddName(SQLQualifiedName name)
        {
            for (var i = name.Count - 1; i >= 0; i--)
                Insert(0, name[i].Clone(SQLContext));
        }

        /// <summary>
        /// Unlike the overloads above, these store the token object itself, not a clone.
        /// </summary>
        public void AddPrefix(AstToken prefix)
        {
            Add(prefix);
        }

        public void AddName(AstToken name)
        {
            Insert(0, name);
        }

        public AstToken ExtractPrefix()
        {
            return (AstToken)Extract(Count - 1);
        }

        public AstToken ExtractName()
        {
            return (AstToken)Extract(0);
        }

        public void RemoveLastName()
        {
            Delete(0);
        }

        public void RemoveFirstPrefix()
        {
            Delete(Count - 1);
        }

        public virtual void BuildQualifiedName(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildQualifiedNameNames(builder, format);
            BuildQualifiedNameDBLink(builder, format);
        }

        /// <summary>
        /// Compares from the outermost prefix inward, so dbo.Customers.col starts with
        /// dbo.Customers but not with Customers. A name longer than this one never matches, and an
        /// empty one always does.
        /// </summary>
        public bool StartsWith(SQLQualifiedName name)
        {
            var i = Count - 1;
            var j = name.Count - 1;
            bool stat = i >= j;
            if (stat)
            {
                for (; i >= 0 && j >= 0; i--, j--)
                {
                    stat = SQLContext.CompareTokens((AstToken) Items[i], name[j]) == 0;
                    if (stat == false)
                        break;
                }
            }
            return stat;
        }

        /// <summary>
        /// Deletes from the highest index down so the indexes stay valid: dbo.Customers.col with 1
        /// gives dbo.Customers. Zero or less returns an unchanged copy.
        /// </summary>
        public SQLQualifiedName GetNameWithoutNames(int skipNames)
        {
            var result = Clone(SQLContext);
            for (var i = skipNames - 1; i >= 0; i--)
                result.Delete(i);

            return result;
        }

        /// <summary>
        /// Drops the outermost prefixes from a copy: dbo.Customers.col with 1 gives Customers.col,
        /// and 0 returns an unchanged copy.
        /// </summary>
        public SQLQualifiedName GetNameWithoutPrefixes(int skipPrefixes)
        {
            var result = Clone(SQLContext);
            var first = result.Count - skipPrefixes;
            for (var i = result.Count - 1; i >= first; i--)
                result.Delete(i);

            return result;
        }

        public override string ToString()
        {
            return QualifiedName;
        }

        #endregion

        #region virtual
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLQualifiedName).GetField("DBLink", Helpers.FieldFlags));
        }

        public virtual void BuildQualifiedNameNames(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildNonQualifiedNameNames(builder, format);
        }
        /// <summary>
        /// Writes a dot only between tokens, so [Customers, dbo] comes out as dbo.Customers and an
        /// empty name writes nothing.
        /// </summary>
        public virtual void BuildNonQualifiedNameNames(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            for (var i = Count - 1; i >= 0; i--)
            {
                this[i].BuildSQL(builder, format);
                if (i > 0)
                    builder.WriteSymbol(".");
            }
        }

        public virtual void BuildQualifiedNameDBLink(SQLBuilder builder, SQLBuilderSelectFormat ormat)
        {
            if (DBLink != null)
            {
                builder.WriteSymbol("@");
                DBLink.BuildSQL(builder, ormat);
            }
        }

        /// <summary>
        /// Lists the DBLink first when there is one, then the tokens in written order.
        /// </summary>
        public void GetTokensToCompare(ArrayList list)
        {
            if (DBLink != null)
                list.Add(DBLink);
            for (var i = Count - 1; i >= 0; i--)
                list.Add(Items[i]);
        }

        public virtual void GetAllTokensToCompare(ArrayList list)
        {
            GetTokensToCompare(list);
        }

        /// <summary>
        /// Returns false and leaves the tokens unchanged unless the text parses to a
        /// SQLDatabaseObject.
        /// </summary>
        public bool Parse(string name)
        {
            if (!(SQLContext.ParseObjectNameQuoteIfNeed(name) is SQLDatabaseObject tok))
                return false;

            Assign(tok);
            return true;
        }
        #endregion
    }
}
