/*
 * The Informix parser comes from the older copy of the component, whose grammar numbered LIKE,
 * BETWEEN and IN after the keywords that follow them here, and swapped kinds 129 and 130 (kinds
 * lined up by scanning the same text with this scanner and the older copy's); MapKind turns this
 * scanner's kinds into that numbering.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    partial class InformixScanner
    {
        protected override int MapKind(int kind)
        {
            if (kind == 17)
                return 62;
            if (kind == 18 || kind == 19)
                return kind + 46;
            if (kind >= 20 && kind <= 64)
                return kind - 3;
            if (kind == 65)
                return 63;
            if (kind == 129)
                return 130;
            if (kind == 130)
                return 129;
            return kind;
        }
    }
}
