namespace lanleRa.PelroTec.Engine.QueryBuilder
{
#if OLDER_COPY_REPEAT // repeats of SQLBuilder.cs (SQLAliasExpression, SQLAliasEqualsExpression, SQLAliasExpressionAlias): the Engine copies are built
    /// <summary>
    /// Writes just the alias token. The subclasses decide where it goes and whether "As" comes
    /// before it.
    /// </summary>
    public class SQLAliasExpression : AstNode
    {
        public AstToken Alias;

        public SQLAliasExpression(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLAliasExpression).GetField("Alias",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(Alias, builder, format);
        }
    }

    /// <summary>
    /// A select item with this alias is written in the "alias = expression" form.
    /// </summary>
    public class SQLAliasEqualsExpression : SQLAliasExpression
    {
        public SQLAliasEqualsExpression(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
    }

    public class SQLAliasExpressionAlias : SQLAliasExpression
    {
        public SQLAliasExpressionAlias(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
    }
#endif

    public class SQLAliasExpressionAsAlias : SQLAliasExpression
    {
        public SQLAliasExpressionAsAlias(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Writes "As name". The space comes from here, and the select item adds the space before
        /// it.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("As");
            builder.Space();
            base.BuildSQLDirect(builder, format);
        }
    }
}
