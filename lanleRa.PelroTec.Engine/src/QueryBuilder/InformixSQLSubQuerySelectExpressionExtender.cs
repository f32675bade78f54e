/*
 * Replaces the generic rendering of a single Informix select so that the head can carry Skip, a
 * row-limit keyword with its count, and the select mode before the list. SkipCount and SelectCount
 * are plain strings copied by Assign. SelectRowsType is an AST node and is the only field
 * registered in GetASTFields.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class InformixSQLSubQuerySelectExpressionExtender : AstExtender
    {
        public string SkipCount;
        public AstNode SelectRowsType;
        public string SelectCount;

        public InformixSQLSubQuerySelectExpressionExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is InformixSQLSubQuerySelectExpressionExtender)
            {
                SkipCount = ((InformixSQLSubQuerySelectExpressionExtender)source).SkipCount;
                SelectCount = ((InformixSQLSubQuerySelectExpressionExtender)source).SelectCount;                
            }
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("SelectRowsType", Helpers.FieldFlags));            
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            SQLSubQuerySelectExpression sqe = (SQLSubQuerySelectExpression)n;

            builder.WriteKeyword("Select");
            builder.AddIndent(format.IndentInPart);
            // Skip is written only when SkipCount is non-empty. With SkipCount 10 the head starts
            // Select Skip 10.
            if (!string.IsNullOrEmpty(SkipCount))
            {
                builder.Space();
                builder.WriteKeyword("Skip");
                builder.Space();
                builder.WriteNumber(SkipCount);
            }   
            // SelectCount is written only together with SelectRowsType, after it and a space. The
            // node supplies the keyword and this code writes the number.
            if (SelectRowsType != null)
            {

                builder.Space();
                SelectRowsType.BuildSQL(builder, format);
                builder.Space();
                builder.WriteNumber(SelectCount);
            }            
            if (sqe.SelectMode != null)
            {
                builder.Space();
                // The select mode is rendered through BuildASTField instead of being built
                // directly on the node.
                BuildASTField(sqe.SelectMode, builder, format);
            }
            if (format.NewLineAfterPartKeywords)
            {
                builder.NewLine();
            }
            
            sqe.BuildSelectListItems(builder, format);
            // The indent covers only the head and the select list. From and the remaining clauses
            // start at the outer level, ending with Order By.
            builder.EndIndent();
            sqe.BuildFromClause(builder, format);
            sqe.BuildWhereClause(builder, format);            
            sqe.BuildGroupByClause(builder, format);
            sqe.BuildHavingClause(builder, format);
            sqe.BuildOrderByClause(builder, format);            
        }
    }
}
