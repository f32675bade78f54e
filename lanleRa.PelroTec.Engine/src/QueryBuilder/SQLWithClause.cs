/*
 * Writes a With clause: the With keyword and an optional Recursive keyword, then the common table
 * expression items inside an indent. The items are separated by a comma and a line break.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Allows including common table expresions at the beginning of queries.
    /// Such an expression can then be referenced with its Name in the queries.
    /// </summary>
    public class SQLWithClause : AstNodeWithList
    {
        public SQLWithClause(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        // VARIABLES ***********************************************************

        public AstTokenKeyword Recursive;

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLWithClause).GetField("Recursive", Helpers.FieldFlags));
        }


        // SQL BUILD ***********************************************************

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("With");

            if (this.Recursive != null)
            {
                builder.Space();
                this.Recursive.BuildSQL(builder, format);
            }
            
            // The line break or space is written before AddIndent. EndIndent sits in the outer
            // finally, so the indent is closed even if an item fails to build.
            builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
            builder.AddIndent(format.IndentInPart);

            try
            {
                AstNodeWithList separatorItem = new AstNodeWithList(this.SQLContext);

                // The inner finally disposes the temporary separator whether or not BuildList
                // throws.
                try
                {
                    separatorItem.AddSymbol(",");
                    separatorItem.AddNewLine();

                    this.BuildList(builder, format, separatorItem);
                }
                finally
                {
                    separatorItem.Dispose();
                }
            }
            finally
            {
                builder.EndIndent();
            }
        }
    }
}
