/*
 * Renders one named query of a WITH clause. It writes the name, then an optional column list in
 * parentheses separated by a comma and a space, then As and the subquery in parentheses.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLWithClauseItem : AstNode
    {
        /// <summary>
        /// Output fields of the named query, created empty in the constructor; this class does not
        /// fill it.
        /// </summary>
        public MetadataFieldList FieldList;
        public AstTokenIdentifier Name;
        public AstAliasExpressionsList ColumnNamesList;
        public SQLSubSelectStatement SubQuery;

        public SQLWithClauseItem(BaseSQLContext sqlContext) : base(sqlContext)
        {
            FieldList = new MetadataFieldList(null, SQLContext);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Name, column list and subquery are registered in the order they are rendered.
            l.Add(typeof(SQLWithClauseItem).GetField("Name", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLWithClauseItem).GetField("ColumnNamesList", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLWithClauseItem).GetField("SubQuery", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(this.Name, builder, format);
            if (this.ColumnNamesList != null)
            {
                builder.WriteSymbol("(");
                builder.AddIndent(format.IndentInPart);
                AstNodeWithList helper = new AstNodeWithList(SQLContext);
                helper.AddSymbol(",");
                helper.AddSpace();
                this.ColumnNamesList.BuildList(builder, format, helper);
                helper.Dispose();
                builder.EndIndent();
                builder.WriteSymbol(")");
            }
            builder.Space();
            builder.WriteKeywordAndSpace("As");
            builder.WriteSymbol("(");
            builder.AddIndent(format.IndentInPart);
            // The subquery is built with the builder's FromSubQueryFormat rather than the format
            // passed in, the same format SQLFromQuery uses for subqueries in FROM.
            BuildASTField(this.SubQuery, builder, builder.FromSubQueryFormat);
            builder.EndIndent();
            builder.WriteSymbol(")");
        }
    }
}
