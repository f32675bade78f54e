/*
 * Renders an aggregate call as name, opening parenthesis, optional Distinct or Unique prefix,
 * arguments and closing parenthesis. BuildSQLDirect first asks BuildFunctionName how to write the
 * name. The name is written as plain builtin tokens when the context recognises it as an
 * aggregate, or when there is no syntax provider and the name has one part. Otherwise it is
 * rendered as an ordinary AST field. Argument text comes from Param when set, otherwise from
 * Params, and a call with neither becomes "(*)".
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLExpressionAggregate : SQLExpressionItem
    {
        public SQLQualifiedName FuncName;
        public SQLAggregateParamPrefix Prefix;
        public SQLExpressionItem Param;
        public SQLExpressionList Params;

        public SQLExpressionAggregate(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <summary>
        /// Prefix is not among the fields registered in GetASTFields, so it is carried over here. A
        /// source of any other type goes only through the base Assign.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLExpressionAggregate)
            {
                this.Prefix = ((SQLExpressionAggregate) source).Prefix;
            }
        }

        /// <summary>
        /// Writes the parts from the last item down to index 0, with a dot between parts, so items
        /// [A, B] come out as "B.A". Every item must be an AstToken, or the cast throws.
        /// </summary>
        private void BuildAggregateName(SQLBuilder builder, SQLQualifiedName name)
        {
            int num = name.Count - 1;
            for (int i = num; i >= 0; i += -1)
            {
                AstToken token = (AstToken) name.Items[i];
                builder.WriteBuiltin(token.Token);
                if (i > 0)
                {
                    builder.WriteSymbol(".");
                }
            }
        }

        protected void BuildFunctionName(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The builtin form applies to a non-null name that the syntax provider recognises as a
            // prefixed, plain or star aggregate, or, with no provider, to a one-part name.
            // Anything else, including a null name, goes to BuildASTField.
            if ((this.FuncName != null) && (((this.SQLContext.SyntaxProvider != null) && (this.SQLContext.IsNameOfPrefixedAggregate(this.FuncName) || this.SQLContext.IsNameOfAggregate(this.FuncName) || this.SQLContext.IsNameOfStarAggregate(this.FuncName))) || ((this.SQLContext.SyntaxProvider == null) && (this.FuncName.Count == 1))))
            {
                SQLQualifiedName name = this.FuncName.Clone(this.SQLContext);
                if (this.SQLContext.SyntaxProvider != null)
                {
                    // Normalisation is applied to the value returned by Clone, not to FuncName
                    // itself.
                    this.SQLContext.AggregateNormalize(name);
                }
                this.BuildAggregateName(builder, name);
            }
            else
            {
                this.BuildASTField(this.FuncName, builder, format);
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildFunctionName(builder, format);
            builder.WriteSymbol("(");
            if ((this.Param != null) || (this.Params != null))
            {
                // Only Distinct and Unique write a keyword plus a space; any other prefix value
                // writes nothing.
                switch (this.Prefix)
                {
                    case SQLAggregateParamPrefix.Distinct:
                        builder.WriteKeyword("Distinct");
                        builder.Space();
                        break;

                    case SQLAggregateParamPrefix.Unique:
                        builder.WriteKeyword("Unique");
                        builder.Space();
                        break;
                }
                // Param takes precedence; Params is written only when Param is null.
                if (this.Param != null)
                {
                    this.Param.BuildSQL(builder, format);
                }
                else
                {
                    this.Params.BuildSQL(builder, format);
                }
            }
            else
            {
                // With neither Param nor Params set, the call renders as name(*).
                builder.WriteSymbol("*");
            }
            builder.WriteSymbol(")");
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Fields are looked up by their string names, so renaming a field without updating the
            // string makes GetField return null.
            l.Add(typeof(SQLExpressionAggregate).GetField("FuncName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
            l.Add(typeof(SQLExpressionAggregate).GetField("Param", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
            l.Add(typeof(SQLExpressionAggregate).GetField("Params", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
