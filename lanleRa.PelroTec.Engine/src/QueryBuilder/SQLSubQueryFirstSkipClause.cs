/*
 * Writes a First n Skip m row-limit clause. Its two number tokens are registered as AST fields so
 * the shared AST machinery can reach them.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// First ... Skip ...
    /// </summary>
    public class SQLSubQueryFirstSkipClause : SQLSubQueryTopPart
    {

        // CONSTRUCTORS ********************************************************

        public SQLSubQueryFirstSkipClause(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }


        // VARIABLES ***********************************************************


        public AstTokenNumber Count;
        public AstTokenNumber Skip;



        // PARSER INTERFACE ****************************************************


        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Fields are looked up by name on the runtime type. A renamed field makes GetField
            // return null.
            l.Add(this.GetType().GetField("Count", Helpers.FieldFlags));
            l.Add(this.GetType().GetField("Skip", Helpers.FieldFlags));
        }
        

        // SQL BUILD ***********************************************************

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // First is always written. Skip is written only inside the Count branch, so Count 10
            // with Skip 20 gives First 10 Skip 20, while a null Count gives First alone even when
            // Skip is set.
            builder.WriteKeyword("First");

            if (this.Count != null)
            {
                builder.Space();
                this.Count.BuildSQL(builder, format);

                if (this.Skip != null)
                {
                    builder.Space();
                    builder.WriteKeyword("Skip");
                    builder.Space();
                    this.Skip.BuildSQL(builder, format);
                }
            }
        }

    }

} // namespace lanleRa.PelroTec.Engine.QueryBuilder
