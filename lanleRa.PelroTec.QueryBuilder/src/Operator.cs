using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>SQLOperator</summary>
    public class SQLOperator : AstNode
    {
        /// <summary>Initializes a new instance of the <see cref="SQLOperator" /> class.</summary>
        /// <param name="sqlContext">SqlContext.</param>
        public SQLOperator(BaseSQLContext sqlContext) : base(sqlContext) {
        }
        /// <summary>Initializes a new instance of the <see cref="SQLOperator" /> class.</summary>
        /// <param name="sqlContext">SqlContext.</param>
        /// <param name="operatorName">Operator name.</param>
        public SQLOperator(BaseSQLContext sqlContext, string operatorName) : base(sqlContext) {
            // The name is written out unchanged when SQL is built, so it must already hold valid
            // operator text.
            this.OperatorName = operatorName;
        }
        /// <summary>
        /// Assigns the value of the specified SQLOperator
        /// </summary>
        /// <param name="source">Source.</param>
        public override void Assign(object source) {
            // Base state is copied first; the name is copied only when source is also an
            // SQLOperator.
            base.Assign(source);
            if (source is SQLOperator) {
                OperatorName = ((SQLOperator)source).OperatorName;
            }
        }
        /// <summary>
        /// Builds the SQL
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <param name="format">Format</param>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            // Written as a symbol, not a keyword, so operators such as >= are emitted as given.
            builder.WriteSymbol(OperatorName);
        }
        #region Public Properties
        /// <summary>OperatorName.</summary>
        public string OperatorName;
        #endregion
    }

    /// <summary>PostgreSQLOperator</summary>
    public class PostgreSQLOperator: SQLOperator
    {
        /// <summary>Initializes a new instance of the <see cref="PostgreSQLOperator" /> class.</summary>
        /// <param name="sqlContext">SqlContext.</param>
        public PostgreSQLOperator(BaseSQLContext sqlContext) : base(sqlContext) {
        }
        /// <summary>
        /// Builds the SQL
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <param name="format">Format</param>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            // Emits PostgreSQL's explicit operator form, e.g. Operator(pg_catalog.+) when a schema
            // is set, or Operator(+) when it is not.
            builder.WriteKeyword("Operator");
            builder.WriteSymbol("(");
            if (SchemaName != null) {
                SchemaName.BuildSQL(builder, format);
                builder.WriteSymbol(".");
            }
            base.BuildSQLDirect(builder, format);
            builder.WriteSymbol(")");
        }
        /// <summary>Gets the AST fields.</summary>
        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            // Registers SchemaName by reflection so AST traversal and copying see it; the string
            // must match the field name.
            l.Add(this.GetType().GetField("SchemaName", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }
        #region Public Properties
        /// <summary>SchemaName.</summary>
        public AstTokenIdentifier SchemaName;
        #endregion
    }
}
