/*
 * Appends optional limit and offset clauses to a sub-select when it is built as PostgreSQL text.
 * BuildSQLForNode writes the sub-select itself, then the limit, then the offset. Each clause is
 * skipped while its field is null, and goes on a new line or after a space depending on the
 * format's MainPartsFromNewLine. GetASTFields adds both fields, found by name through reflection,
 * to the AST field list.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>PostgreSQLSubSelectStatementExtender</summary>
    public class PostgreSQLSubSelectStatementExtender : AstExtender
    {

        /// <summary>Initializes a new instance of the <see cref="PostgreSQLSubSelectStatementExtender" /> class.</summary>
        /// <param name="sqlContext">SqlContext.</param>
        public PostgreSQLSubSelectStatementExtender(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        /// <summary>Build SQL for node.</summary>
        /// <param name="builder">Builder.</param>
        /// <param name="format">Format.</param>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
            // A node that is not a SQLSubSelectStatement makes this cast throw
            // InvalidCastException.
            SQLSubSelectStatement node = (SQLSubSelectStatement)n;
            node.BuildSQLDirect(builder, format);
            // The limit clause is written before the offset clause, so the offset always follows
            // the limit in the output.
            BuildLimit(builder, format);
            BuildOffset(builder, format);
        }

        /// <summary>Builds the limit.</summary>
        /// <param name="builder">Builder.</param>
        /// <param name="format">Format.</param>
        public void BuildLimit(SQLBuilder builder, SQLBuilderSelectFormat format) {
            if (this.Limit != null) {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                Limit.BuildSQL(builder, format);
            }
        }
        /// <summary>Builds the offset.</summary>
        /// <param name="builder">Builder.</param>
        /// <param name="format">Format.</param>
        public void BuildOffset(SQLBuilder builder, SQLBuilderSelectFormat format) {
            if (this.Offset != null) {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                Offset.BuildSQL(builder, format);
            }
        }
        /// <summary>Gets the AST fields.</summary>
        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            // These strings must match the field names declared below, because renaming a field
            // without updating its string makes GetField return null.
            l.Add(this.GetType().GetField("Limit", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(this.GetType().GetField("Offset", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        #region Public Properties
        /// <summary>Limit.</summary>
        public SQLLimit Limit;
        /// <summary>Offset.</summary>
        public SQLOffset Offset;
        #endregion
    }
}
