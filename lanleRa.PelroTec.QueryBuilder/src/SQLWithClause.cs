/*
 * Renders a WITH clause: the With keyword, then the optional Recursive keyword token, then the
 * clause's own list items, separated by a comma and a new line and indented by the part indent.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLWithClause : AstNodeWithList
    {
        /// <summary>
        /// Null when the clause is not recursive; otherwise written after With and a space.
        /// </summary>
        public AstTokenKeyword Recursive;

        public SQLWithClause(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLWithClause).GetField("Recursive", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("With");
            if (Recursive != null)
            {
                builder.Space();
                Recursive.BuildSQL(builder, format);
            }
            builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
            builder.AddIndent(format.IndentInPart);
            // The nested finally blocks dispose of the separator helper and close the indent even
            // if an item fails to build, so the builder's indent stays balanced.
            try
            {
                AstNodeWithList localHelper = new AstNodeWithList(SQLContext);
                try
                {
                    localHelper.AddSymbol(",");
                    localHelper.AddNewLine();
                    BuildList(builder, format, localHelper);
                }
                finally
                {
                    localHelper.Dispose();
                }
            }
            finally
            {
                builder.EndIndent();
            }
        }
    }
}
