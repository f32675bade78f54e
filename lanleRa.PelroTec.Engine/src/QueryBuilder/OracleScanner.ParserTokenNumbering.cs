/*
 * The Oracle parser of the Engine copy was generated from a later grammar than this scanner;
 * MapKind turns this scanner's kinds into the parser's. Lined up from the rules both versions of
 * the parser share: three more tokens before the keywords, three more before the punctuation,
 * the window words (OVER, RANGE, UNBOUNDED, PRECEDING, FOLLOWING and the words after them)
 * after the date-time fields SECOND, YEAR .. MINUTE, and seven more before the last block.
 * Kinds in stretches no shared rule pins down follow the stretch before them.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class OracleScanner
    {
        protected override int MapKind(int kind)
        {
            if (kind <= _UnicodeStringLiteral)
                return kind;
            if (kind <= 128)
                return kind + 3;
            if (kind <= 162)
                return kind + 6;
            if (kind <= 194)
                return kind + 13;
            if (kind <= 200)
                return kind - 25;
            if (kind < noSym)
                return kind + 7;
            return kind;
        }
    }
}
