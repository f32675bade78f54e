/*
 * Extends the rendering of a FROM object so that an optional table-sample clause follows the
 * object's normal output, separated by a space. The clause is registered as an AST field so it
 * takes part in field enumeration.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class DB2SQLFromObjectExtender : AstExtender
    {
        #region Constructors/Destructors

        public DB2SQLFromObjectExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields
        public AstNodeWithList TableSample;
        #endregion

        #region Properties
        #endregion

        #region Methods

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            // The field is looked up by its name string, so renaming TableSample without changing
            // this literal makes GetField return null.
            l.Add(GetType().GetField("TableSample", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLForNode(n, builder, format);

            // With no sample clause the output is exactly what the base extender writes.
            if (TableSample != null)
            {
                builder.Space();
                TableSample.BuildSQL(builder, format);
            }
        }
        #endregion
    }
}
