/*
 * The Universal parser comes from the older copy of the component, whose grammar numbered the
 * statement separator right after the aggregate names, and LIKE, ESCAPE, BETWEEN and IN after
 * NULL; MapKind turns this scanner's kinds into that numbering.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class UniversalScanner
    {
        protected override int MapKind(int kind)
        {
            switch (kind)
            {
                case _LIKE: return 53;
                case _BETWEEN: return 55;
                case _IN: return 56;
                case 20: return 17;
                case 56: return 54;
            }
            if (kind >= 21 && kind <= 55)
                return kind - 3;
            return kind;
        }
    }
}
