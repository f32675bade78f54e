/*
 * Renders a DB2 isolation clause: the keyword With, an optional isolation-level token and an
 * optional lock request wrapped as Use And Keep ... Locks. Both tokens are registered as AST
 * fields by name.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class DB2SQLIsolationClause : AstNode
    {
        #region Constructors/Destructors

        public DB2SQLIsolationClause(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields
        public AstTokenKeyword IsolationType;
        public AstTokenKeyword LockType;

        #endregion

        #region Properties

        #endregion

        #region Methods

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            l.Add(GetType().GetField("IsolationType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(GetType().GetField("LockType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        /// <summary>
        /// With and the space after it are always written, while IsolationType and LockType are
        /// each optional. With both set the output reads "With &lt;isolation&gt; Use And Keep
        /// &lt;lock&gt; Locks"; with only IsolationType it stops after the isolation token.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("With");
            builder.Space();

            if (IsolationType != null)
                IsolationType.BuildSQL(builder, format);

            // The lock part starts with its own space, which separates it from the isolation token
            // written before it.
            if (LockType != null)
            {
                builder.Space();
                builder.WriteKeyword("Use");
                builder.Space();
                builder.WriteKeyword("And");
                builder.Space();
                builder.WriteKeyword("Keep");
                builder.Space();
                LockType.BuildSQL(builder, format);
                builder.Space();
                builder.WriteKeyword("Locks");
            }
        }
        #endregion
    }
}
