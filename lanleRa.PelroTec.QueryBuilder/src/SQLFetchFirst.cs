/*
 * Renders a Fetch First clause with an optional row-count token, choosing Row or Rows from the
 * token text and ending with Only.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLFetchFirst : AstNode
    {
        #region Constructors/Destructors

        public SQLFetchFirst(BaseSQLContext sqlContext)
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

            // Registered by name, so this literal must match the Count field.
            l.Add(GetType().GetField("Count", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Fetch");
            builder.Space();
            builder.WriteKeyword("First");
            builder.Space();

            // Without a count the clause is "Fetch First Row Only". With one, token "1" gives
            // "Fetch First 1 Row Only" and "5" gives "Fetch First 5 Rows Only". The test compares
            // token text, so "01" takes Rows.
            if (Count != null)
            {
                Count.BuildSQL(builder, format);
                builder.Space();

                //in db2 return Row for 1 and Rows for other values。
                if (Count.Token == "1")
                    builder.WriteKeyword("Row");
                else
                    builder.WriteKeyword("Rows");
            }
            else
                builder.WriteKeyword("Row");

            builder.Space();
            builder.WriteKeyword("Only");
        }
        #endregion
    }
}
