/*
 * Extends the rendering of a subquery used as a FROM source so that the optional Lateral keyword
 * and then an optional continue-handler clause are written in front of the base output, each
 * followed by a space.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class DB2SQLFromQueryExtender : AstExtender
    {
        #region Constructors/Destructors

        public DB2SQLFromQueryExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields
        public AstTokenKeyword Lateral;
        public AstNodeWithList ContinueHandler;

        #endregion

        #region Properties
        #endregion
        #region Methods

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            // Both names must match the field declarations exactly; GetField returns null for a
            // name it does not find.
            l.Add(GetType().GetField("Lateral", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(GetType().GetField("ContinueHandler", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Order matters: Lateral is written before ContinueHandler and both precede the base
            // output, so with both present the text reads lateral token, handler, then the
            // subquery.
            if (Lateral != null)
            {
                Lateral.BuildSQL(builder, format);
                builder.Space();
            }
            if (ContinueHandler != null)
            {
                ContinueHandler.BuildSQL(builder, format);
                builder.Space();
            }
            base.BuildSQLForNode(n, builder, format);
        }
        #endregion
    }
}
