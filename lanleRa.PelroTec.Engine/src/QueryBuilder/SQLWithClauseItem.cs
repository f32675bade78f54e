/*
 * Writes one common table expression: the name, an optional parenthesised column list, As, and the
 * parenthesised subquery, for example cte (a, b) As (Select ...). The column list and the subquery
 * are each indented inside their brackets.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// One item of With clause.
    /// </summary>
    public class SQLWithClauseItem : AstNode
    {
        public SQLWithClauseItem(BaseSQLContext sqlContext) : base(sqlContext)
        {
            // FieldList starts empty and is not registered in GetASTFields.
            this.FieldList = new MetadataFieldList(null, this.SQLContext);
        }

        // VARIABLES ***********************************************************

        public MetadataFieldList FieldList;

        public AstTokenIdentifier Name;

        public AstAliasExpressionsList ColumnNamesList;

        public SQLSubSelectStatement SubQuery;

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLWithClauseItem).GetField("Name", Helpers.FieldFlags));
            l.Add(typeof(SQLWithClauseItem).GetField("ColumnNamesList", Helpers.FieldFlags));
            l.Add(typeof(SQLWithClauseItem).GetField("SubQuery", Helpers.FieldFlags));
        }


        // SQL BUILD ***********************************************************

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildASTField(this.Name, builder, format);

            if (this.ColumnNamesList != null)
            {
                builder.WriteSymbol("(");
                builder.AddIndent(format.IndentInPart);
                AstNodeWithList separatorItem = new AstNodeWithList(this.SQLContext);
                separatorItem.AddSymbol(",");
                separatorItem.AddSpace();
                // Column names are separated by a comma and a space. The temporary separator node
                // is disposed right after.
                this.ColumnNamesList.BuildList(builder, format, separatorItem);
                separatorItem.Dispose();
                builder.EndIndent();
                builder.WriteSymbol(")");
            }


            builder.Space();
            builder.WriteKeywordAndSpace("As");


            builder.WriteSymbol("(");
            builder.AddIndent(format.IndentInPart);
            // The subquery is written with builder.FromSubQueryFormat instead of the caller's
            // format, so it follows the builder's subquery layout.
            this.BuildASTField(this.SubQuery, builder, builder.FromSubQueryFormat);
            builder.EndIndent();
            builder.WriteSymbol(")");
        }




    }
}
