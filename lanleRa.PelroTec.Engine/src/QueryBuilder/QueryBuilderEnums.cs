/*
 * Enumerations the query builder names that neither copy of the component held; the members are
 * the ones the code uses.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>How an optional keyword (Outer, Inner, As) is written.</summary>
    public enum SkipKeywordMode
    {
        DontCare,
        SkipIfPossible,
        PrintAlways,
        Default
    }

    public enum MetadataRelationCardinality
    {
        Unknown,
        One,
        Many
    }

    public enum SQLOrderByNullOrdering
    {
        Default,
        NullsFirst,
        NullsLast
    }

    public enum FieldTypeCase
    {
        Lowercase,
        Uppercase,
        Capitalize
    }

    public enum FieldListSortType
    {
        None,
        Name,
        Description
    }

    /// <summary>
    /// Kinds of identifier placeholders; the PostgreSQL parser inserts empty prefix parts as
    /// Undefined, and passes the value where the list helpers take a line-break position.
    /// </summary>
    public enum TokenIdentifierTypes
    {
        Undefined = 2
    }

    /// <summary>Allow is the older name of AllowAll.</summary>
    public enum LinkManipulations
    {
        AllowAll,
        Allow = AllowAll,
        AllowRelationsOnly,
        Deny
    }
}
