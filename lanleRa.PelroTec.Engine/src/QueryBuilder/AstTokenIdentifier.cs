/*
 * Identifier leaf. CaseSensitive is set for names that were quoted in the text; on output the
 * name is quoted with the dialect's quote characters when the builder asks for all identifiers
 * quoted, or, asked to quote if needed, when it is case-sensitive or not a valid plain identifier.
 */
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class AstTokenIdentifier : AstToken
    {
        public bool CaseSensitive;

        public AstTokenIdentifier(BaseSQLContext sqlContext) : base(sqlContext) { }

        public AstTokenIdentifier(BaseSQLContext sqlContext, string token) : base(sqlContext, token) { }

        public AstTokenIdentifier(BaseSQLContext sqlContext, string token, bool caseSensitive)
            : base(sqlContext, token)
        {
            CaseSensitive = caseSensitive;
        }

        public new AstTokenIdentifier Clone(BaseSQLContext sqlContext)
        {
            return (AstTokenIdentifier)base.Clone(sqlContext);
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is AstTokenIdentifier)
                CaseSensitive = ((AstTokenIdentifier)source).CaseSensitive;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BaseSyntaxProvider syntax = SQLContext != null ? SQLContext.SyntaxProvider : null;
            bool quote = false;
            if (syntax != null && !IsEmpty())
            {
                if (builder.QuoteIdentifiers == IdentQuotation.All)
                    quote = true;
                else if (builder.QuoteIdentifiers == IdentQuotation.IfNeed)
                    quote = CaseSensitive || !SQLContext.IsValidIdent(Token);
            }
            if (quote)
                builder.WriteIdentifier(Helpers.CreateQuotedIdentifier(Token, syntax.QuoteBegin, syntax.QuoteEnd));
            else
                builder.WriteIdentifier(Token);
        }

        public void Clear()
        {
            Token = "";
            CaseSensitive = false;
        }

        /// <summary>
        /// Takes the identifier from text as a user writes it: parsed with the dialect (quoted if
        /// needed), kept as given when it cannot be parsed; empty text clears it.
        /// </summary>
        public void SetTokenStr(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                Clear();
                return;
            }
            AstTokenIdentifier parsed = SQLContext != null && SQLContext.SyntaxProvider != null ? SQLContext.ParseIdentifierQuoteIfNeed(value) : null;
            if (parsed != null)
            {
                Assign(parsed);
                parsed.Dispose();
            }
            else
            {
                Token = value;
                CaseSensitive = false;
            }
        }

        internal XmlElement GetXMLNode(XmlDocument doc, string nodeName)
        {
            XmlElement node = doc.CreateElement(nodeName);
            node.SetAttribute(Helpers.xmlNameAttr, Token);
            node.SetAttribute(Helpers.xmlCaseSensAttr, CaseSensitive ? "1" : "0");
            return node;
        }

        internal void LoadFromXMLNode(XmlElement node)
        {
            Token = node.GetAttribute(Helpers.xmlNameAttr);
            CaseSensitive = node.GetAttribute(Helpers.xmlCaseSensAttr) == "1";
        }
    }
}
