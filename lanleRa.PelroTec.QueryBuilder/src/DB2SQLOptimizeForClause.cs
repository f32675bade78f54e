/*
 * Renders the DB2 Optimize For clause, writing the optional row-count token followed by a singular
 * or plural row keyword.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class DB2SQLOptimizeForClause : AstNode
    {
        #region Constructors/Destructors

        public DB2SQLOptimizeForClause(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields

        public AstTokenNumber Count;

        #endregion

        #region Properties

        #endregion

        #region Methods

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("Count", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Optimize");
            builder.Space();
            builder.WriteKeyword("For");
            builder.Space();

            // Without a count the clause is "Optimize For Rows".
            if (Count != null)
            {
                // Row or Rows is chosen by comparing the token text, not its numeric value. Token
                // "1" gives "Optimize For 1 Row" and "10" gives "Optimize For 10 Rows"; a token
                // such as "01" also takes Rows.
                Count.BuildSQL(builder, format);
                builder.Space();
                //in db2 return Row for 1 and Rows for other values。
                if (Count.Token == "1")
                    builder.WriteKeyword("Row");
                else
                    builder.WriteKeyword("Rows");
            }
            else
                builder.WriteKeyword("Rows");
        }
        #endregion
    }
}
