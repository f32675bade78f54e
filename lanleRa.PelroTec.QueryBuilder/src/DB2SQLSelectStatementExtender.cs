/*
 * Extends select-statement rendering for DB2 by appending up to three trailing clauses after the
 * base output: a For clause, an Optimize For clause and an isolation clause, in that fixed order.
 * Each clause is stored in a field registered by name as an AST field, and each Build method
 * writes nothing when its field is null. Before each clause that is present, NewLineOrSpace uses
 * format.MainPartsFromNewLine to choose between a line break and a space.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class DB2SQLSelectStatementExtender : AstExtender
    {
        #region Constructors/Destructors

        public DB2SQLSelectStatementExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields
        /// <summary>
        /// Typed as AstNode, so any of the three clause classes in DB2SQLForClause.cs can be stored
        /// here.
        /// </summary>
        public AstNode ForClause;
        public DB2SQLOptimizeForClause OptimizeForClause;
        public DB2SQLIsolationClause IsolationClause;
        #endregion

        #region Properties
        #endregion

        #region Methods

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            l.Add(GetType().GetField("ForClause", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(GetType().GetField("OptimizeForClause", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(GetType().GetField("IsolationClause", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The base output comes first. The three calls below then run in For, Optimize For,
            // isolation order, so reordering them changes the clause order in the generated SQL.
            base.BuildSQLForNode(n, builder, format);

            BuildForClause(builder, format);
            BuildOptimizeForClause(builder, format);
            BuildIsolationClause(builder, format);
        }

        public void BuildForClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (ForClause != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                ForClause.BuildSQL(builder, format);
            }
        }

        public void BuildOptimizeForClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (OptimizeForClause != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                OptimizeForClause.BuildSQL(builder, format);
            }
        }

        public void BuildIsolationClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (IsolationClause != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                IsolationClause.BuildSQL(builder, format);
            }
        }
        #endregion
    }
}
