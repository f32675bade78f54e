namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System;

    /// <summary>
    /// Defines the kind of a data source.
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// Table
        /// </summary>
        Table = 0,

        /// <summary>
        /// View of the database
        /// </summary>
        View = 1,

        /// <summary>
        /// Stored procedure in the database
        /// </summary>
        StoredProc = 2,

        /// <summary>
        /// Function in the database
        /// </summary>
        Function = 3,
        
        /// <summary>
        /// Subquery data source
        /// </summary>
        SubQuery = 4,
        
        /// <summary>
        /// Unknown type of data source
        /// </summary>
        Other = 5
    }

#if OLDER_COPY_REPEAT // repeat of ASTNodeBase.cs
    public delegate AstNodeBase AstNodeBaseDelegate(BaseSQLContext sqlContext);
#endif
    
    public delegate void CustomExpressionBuilderEventHandler(QueryBuilder queryBuilder, CriteriaItem criteriaItem, int conditionIndex, string expression);

    public enum IdentCaseSensitivity
    {
        /// <summary>
        /// Identifiers are case insensitive.
        /// </summary>
        Insensitive = 0,
        /// <summary>
        /// Identifiers are case sensitive, upper case only.
        /// </summary>
        SensitiveUpperCase = 1,
        /// <summary>
        /// Identifiers are case sensitive, lower case only.
        /// </summary>
        SensitiveLowerCase = 2
    }

    public enum ItemSortType
    {
        None = 0,
        Asc = 1,
        Desc = 2
    }

    public enum ListNotification
    {
        Added = 0,
        Extracted = 1,
        Deleted = 2
    }

    /// <summary>
    /// Defines the format of keywords of a SQL statement.
    /// </summary>
    public enum KeywordFormat
    {
        FirstUpper = 0,
        UpperCase = 1,
        LowerCase = 2
    }

    /// <summary>
    /// Defines the cardinality of a link.
    /// </summary>
    public enum LinkCardinality
    {
        /// <summary>
        /// Cardinality is unknown.
        /// </summary>
        Unknown = 0,
        One = 1,
        Many = 2
    }

    /// <summary>
    /// Defines the side of the datasource where the link is attached to.
    /// </summary>
    public enum LinkConnectToSide
    {
        Left = 0,
        Right = 1
    }


    /// <summary>
    /// Defines the style for cardinality displaying.
    /// </summary>
    public enum LinkMarkStyle
    {
        Access = 0,
        EnterpriseManager = 1
    }

    /// <summary>
    /// Describes where a link clause is located: FROM or WHERE clause.
    /// </summary>
    public enum LinkPlace
    {
        From = 0,
        Where = 1
    }

    public enum LinkSideType
    {
        Inner = 0,
        Outer = 1
    }


    /// <summary>
    /// Bit flags that can be combined, for example Tables | Views = 3.
    /// </summary>
    [Flags]
    public enum MetadataFilterApplyFor
    {
        Tables = 1,
        Views = 2,
        Procedures = 4,
        Synonyms = 8
    }

    public delegate MetadataBase MetadataBaseDelegate(MetadataBase parent, BaseSQLContext sqlContext);

    public enum InformixVersion
    {
        DS8 = 0,
        DS9 = 1,
        DS10 = 2
    }

    public enum MSAccessServerVersion
    {
        MSJET3 = 0,
        MSJET4 = 1
    }

    public enum MSSQLGroupByWith
    {
        None = 0,
        Cube = 1,
        Rollup = 2
    }
    
    public enum MSSQLServerVersion
    {
        Auto = 0,
        MSSQL7 = 1,
        MSSQL2000 = 2,
        MSSQL2005 = 3,
        MSSQL2008 = 4
    }

    public enum MySQLSubQueryLockMode
    {
        None = 0,
        ForUpdate = 1,
        LockInShare = 2
    }

    public enum FirebirdVersion
    {
        Firebird1 = 0, 
        Firebird1_5 = 1,
        Firebird2 = 2,
        Firebird2_5 = 3
    }

    /// <summary>
    /// Column indexes of the criteria list grid, in display order.
    /// </summary>
    public enum CriteriaListControlColumns
    {
        Output = 0,
        Expression = 1,
        Aggregate = 2,
        Alias = 3,
        SortType = 4,
        SortOrder = 5,
        Grouping = 6,
        GroupingType = 7,
        ConditionType = 8,
        Condition = 9
    }

    public enum IdentQuotation
    {
        None = 0,
        IfNeed = 1,
        All = 2,
        Never = None,
        NoQuotes = None
    }

    public enum ConditionType
    {
        None = 0,
        Where = 1,
        Having = 2
    }

    public enum CustomExpressionBuilderColumns
    {
        Nowhere = 0,
        ExpressionColumn = 1,
        ConditionColumns = 2,
        Both = 3
    }

    public enum CreateNodeAction
    {
        Type = 0,
        Database = 1,
        Schema = 2
    }
}
