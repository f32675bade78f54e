/*
 * Represents a T-SQL COLLATE clause as an AST node. The Collation identifier is registered as an
 * AST field through reflection, and SQL generation writes the keyword, a space, and then that
 * identifier.
 */
namespace lanleRa.PelroTec.QueryBuilder
{	
    using System.Reflection;

    #region Ast Class Definitions

    public class MSSQLCollate: AstNode
    {
        public AstTokenIdentifier Collation;

        public MSSQLCollate(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // The field is found by name, so renaming Collation makes GetField return null.
            l.Add(GetType().GetField("Collation", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Collate");
            builder.Space();
            BuildASTField(Collation, builder, format);
        }
    }
    #endregion 
}
