/*
 * A function call as the older grammars (SQL-92/89/2003, SQLite, Sybase, Informix, Universal)
 * build it: the function's name and its parameter list, written as name(p1, p2).
 * SQLExpressionFunction takes its name and parameters over (LegacyAstFields.cs).
 */
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLFunction : AstNode
    {
        public SQLDatabaseObject FunctionName;
        public AstNodeWithList FunctionParameters;

        public SQLFunction(BaseSQLContext sqlContext) : base(sqlContext) { }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFunction).GetField("FunctionName", Helpers.FieldFlags));
            l.Add(typeof(SQLFunction).GetField("FunctionParameters", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (FunctionName != null)
                FunctionName.BuildSQL(builder, format);
            builder.WriteSymbol("(");
            if (FunctionParameters != null)
            {
                AstNodeWithList delim = new AstNodeWithList(SQLContext);
                try
                {
                    delim.AddSymbol(",");
                    delim.AddSpace();
                    FunctionParameters.BuildList(builder, format, delim);
                }
                finally
                {
                    delim.Dispose();
                }
            }
            builder.WriteSymbol(")");
        }
    }
}
