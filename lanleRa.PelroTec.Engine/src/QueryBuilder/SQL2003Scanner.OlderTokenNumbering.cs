/*
 * The SQL-2003 parser comes from the older copy of the component, whose grammar had no keywords
 * NULLS, FIRST and LAST (304 to 306 here): there they are plain identifiers (kind 3), and the
 * kinds after them are three lower (lined up by scanning the same text with this scanner and the
 * older copy's); MapKind turns this scanner's kinds into that numbering.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class SQL2003Scanner
    {
        protected override int MapKind(int kind)
        {
            if (kind >= 304 && kind <= 306)
                return 3;
            if (kind >= 307)
                return kind - 3;
            return kind;
        }
    }
}
