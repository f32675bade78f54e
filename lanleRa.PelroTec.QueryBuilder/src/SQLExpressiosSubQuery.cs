/*
 * Defines condition nodes that wrap one sub-select. The shared base registers the SubQuery field
 * by reflection and reports the node as logical. Exists and Singular write their keyword, followed
 * by the sub-query in parentheses.
 */
namespace lanleRa.PelroTec.QueryBuilder{
   
    public class SQLExpressionSubQueryOperation : SQLExpressionItem
    {
        public SQLSubSelectStatement SubQuery;

        public SQLExpressionSubQueryOperation(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Registering SubQuery as an AST field lets the base class reach the nested statement,
        /// including through BuildASTField in the subclasses.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionSubQueryOperation).GetField("SubQuery",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
        }

        public override bool IsLogical()
        {
            return true;
        }
    }


    public class SQLExpressionExists : SQLExpressionSubQueryOperation
    {
        public SQLExpressionExists(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// The sub-query is built with builder.ExpressionsSubQueryFormat rather than the format
        /// passed in, so the caller's select format does not reach it.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Exists");
            builder.WriteSymbol("(");
            BuildASTField(SubQuery, builder, builder.ExpressionsSubQueryFormat);
            builder.WriteSymbol(")");
        }
    }


    public class SQLExpressionSingular : SQLExpressionSubQueryOperation
    {
        public SQLExpressionSingular(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Output has the form "Singular(subquery)". There is no space before the parenthesis, the
        /// same as Exists.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Singular");
            builder.WriteSymbol("(");
            BuildASTField(SubQuery, builder, builder.ExpressionsSubQueryFormat);
            builder.WriteSymbol(")");
        }
    }
}
