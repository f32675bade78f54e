/*
 * Select mode nodes write the keyword placed right after Select: All, Distinct, DistinctRow or
 * Unique, each preceded by a space. The base class and the default mode have no BuildSQLDirect
 * override here, so they add no keyword of their own. A select's mode is chosen by which subclass
 * is stored in SQLSubQuerySelectExpression.SelectMode.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Select mode of SQLSubQuerySelectExpression. Includes ALL, DISTINCT, DISTINCTROW, UNIQUE
    /// </summary>
    public class SQLSubQuerySelectMode : AstNode
    {
        public SQLSubQuerySelectMode(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }

    /// <summary>
    /// ALL select mode.
    /// </summary>
    public class SQLSubQuerySelectModeAll : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeAll(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // This leading space is written in addition to the space that BuildSelectMode writes
            // before calling BuildSQL.
            builder.Space();
            builder.WriteKeyword("All");
        }
    }

    /// <summary>
    /// Default select mode / all = false.
    /// </summary>
    public class SQLSubQuerySelectModeDefault : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeDefault(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }

    /// <summary>
    /// DISTINCT select mode.
    /// </summary>
    public class SQLSubQuerySelectModeDistinct : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeDistinct(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            // The keyword text is passed to WriteKeyword exactly as cased here.
            builder.WriteKeyword("Distinct");
        }
    }

    /// <summary>
    /// DISTINCTROW select mode.
    /// </summary>
    public class SQLSubQuerySelectModeDistinctRow : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeDistinctRow(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("DistinctRow");
        }
    }

    /// <summary>
    /// UNIQUE select mode.
    /// </summary>
    public class SQLSubQuerySelectModeUnique : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeUnique(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("Unique");
        }
    }
}
