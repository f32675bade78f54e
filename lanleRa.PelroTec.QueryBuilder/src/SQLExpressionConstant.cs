/*
 * Builds a constant expression as an ordered list of child nodes: builtin, identifier, keyword,
 * number, string and symbol tokens, nested nodes and space nodes. Each Add method can first append
 * a space node. BuildSQLDirect writes the children back in insertion order with nothing between
 * them, so any separation in the output comes only from those space nodes. The shorter overloads
 * default to no leading space and a newLineIndex of 2.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Runtime.CompilerServices;

    public class SQLExpressionConstant : SQLExpressionItemWithList
    {
        public SQLExpressionConstant(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public void AddBuiltin(string builtin)
        {
            this.AddBuiltin(builtin, false, 2);
        }

        public void AddBuiltin(string builtin, bool spaceBefore)
        {
            this.AddBuiltin(builtin, spaceBefore, 2);
        }

        /// <summary>
        /// When spaceBefore is set, an AstNodeSpace carrying newLineIndex is appended ahead of the
        /// token. When it is not set, newLineIndex has no effect.
        /// </summary>
        public void AddBuiltin(string builtin, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
            {
                this.AddSpace(newLineIndex);
            }
            this.Add(new AstTokenBuiltin(this.SQLContext, builtin));
        }

        public void AddIdentifier(string identifier)
        {
            this.AddIdentifier(identifier, false, 2);
        }

        public void AddIdentifier(string identifier, bool spaceBefore)
        {
            this.AddIdentifier(identifier, spaceBefore, 2);
        }

        public void AddIdentifier(string identifier, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
            {
                this.AddSpace(newLineIndex);
            }
            this.Add(new AstTokenIdentifier(this.SQLContext, identifier));
        }

        public void AddKeyword(string keyword)
        {
            this.AddKeyword(keyword, false, 2);
        }

        public void AddKeyword(string keyword, bool spaceBefore)
        {
            this.AddKeyword(keyword, spaceBefore, 2);
        }

        public void AddKeyword(string keyword, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
            {
                this.AddSpace(newLineIndex);
            }
            this.Add(new AstTokenKeyword(this.SQLContext, keyword));
        }

        public void AddNode(AstNode node)
        {
            this.AddNode(node, false, 2);
        }

        public void AddNode(AstNode node, bool spaceBefore)
        {
            this.AddNode(node, spaceBefore, 2);
        }

        /// <summary>
        /// Any AstNode, including another constant, can be nested here; it is written through its
        /// own BuildSQL when the parent is built.
        /// </summary>
        public void AddNode(AstNode node, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
            {
                this.AddSpace(newLineIndex);
            }
            this.Add(node);
        }

        public void AddNumber(string number)
        {
            this.AddNumber(number, false, 2);
        }

        public void AddNumber(string number, bool spaceBefore)
        {
            this.AddNumber(number, spaceBefore, 2);
        }

        /// <summary>
        /// Example: AddKeyword("Null") followed by AddNumber("1", true) leaves three items:
        /// keyword, space with index 2, number. Without the flag the two tokens would be written
        /// with nothing between them.
        /// </summary>
        public void AddNumber(string number, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
            {
                this.AddSpace(newLineIndex);
            }
            this.Add(new AstTokenNumber(this.SQLContext, number));
        }

        public void AddSpace()
        {
            this.AddSpace(2);
        }

        /// <summary>
        /// Appends a bare space node. The parameterless AddSpace passes 2, the same default that
        /// every other overload uses.
        /// </summary>
        public void AddSpace(int newLineIndex)
        {
            this.Add(new AstNodeSpace(this.SQLContext, newLineIndex));
        }

        public void AddString(string str)
        {
            this.AddString(str, false, 2);
        }

        public void AddString(string str, bool spaceBefore)
        {
            this.AddString(str, spaceBefore, 2);
        }

        public void AddString(string str, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
            {
                this.AddSpace(newLineIndex);
            }
            this.Add(new AstTokenString(this.SQLContext, str));
        }

        public void AddSymbol(string symbol)
        {
            this.AddSymbol(symbol, false, 2);
        }

        public void AddSymbol(string symbol, bool spaceBefore)
        {
            this.AddSymbol(symbol, spaceBefore, 2);
        }

        public void AddSymbol(string symbol, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
            {
                this.AddSpace(newLineIndex);
            }
            this.Add(new AstTokenSymbol(this.SQLContext, symbol));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Count - 1 + 1 equals Count, so an empty constant writes nothing. No separator is
            // inserted between items.
            int num = this.Count - 1 + 1;
            for (int i = 0; i < num; i++)
            {
                this.Items[i].BuildSQL(builder, format);
            }
        }
    }
}
