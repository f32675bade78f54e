/*
 * Models join kinds as nodes that write their join keywords. The base answers false to the
 * left-outer and right-outer queries, and subclasses override these answers. The outer-join base
 * holds an Outer flag, copies it in Assign, and decides from that flag, the builder setting and
 * the syntax provider whether to print the Outer keyword. Left joins combine these pieces.
 */
namespace lanleRa.PelroTec.QueryBuilder
{

    public class SQLJoinKind : AstNode
    {
        public SQLJoinKind(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
        /// <summary>
        /// Both defaults return false, so cross and inner joins count as neither left nor right
        /// outer without overriding anything.
        /// </summary>
        public virtual bool IsLeftOuter()
        {
            return false;
        }
        public virtual bool IsRightOuter()
        {
            return false;
        }
    }

    public class SQLJoinKindCross : SQLJoinKind
    {
        public SQLJoinKindCross(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Cross");
            builder.Space();
            builder.WriteKeyword("Join");
        }
    }

    public class SQLJoinKindInner : SQLJoinKind
    {
        public SQLJoinKindInner(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Inner");
            builder.Space();
            builder.WriteKeyword("Join");
        }
    }

    public class SQLJoinKindOuter : SQLJoinKind
    {
        public bool Outer;

        public SQLJoinKindOuter(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Outer is copied only when source is an outer join kind; for other sources only the base
        /// assignment happens.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLJoinKindOuter)
                Outer = ((SQLJoinKindOuter)source).Outer;
        }

        protected void BuildOuter(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The Outer keyword is printed in three cases: the flag is set and the setting is not
            // SkipIfPossible, the syntax provider requires it, or the setting is PrintAlways. For
            // example, with Outer false and PrintAlways this gives "Left Outer Join". With Outer
            // true and SkipIfPossible on a provider that does not require it, this gives "Left
            // Join".
            if (Outer && builder.OuterKeywordInLinks != OuterKeywordInLinks.SkipIfPossible ||
                SQLContext.SyntaxProvider != null && SQLContext.SyntaxProvider.IsOuterKeywordInLinksMandatory() ||
                builder.OuterKeywordInLinks == OuterKeywordInLinks.PrintAlways)
            {
                builder.WriteKeyword("Outer");
                builder.Space();
            }
        }
    }

    public class SQLJoinKindLeft : SQLJoinKindOuter
    {
        public SQLJoinKindLeft(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Left");
            builder.Space();
            BuildOuter(builder, format);
            builder.WriteKeyword("Join");
        }

        public override bool IsLeftOuter()
        {
            return true;
        }
    }

}
