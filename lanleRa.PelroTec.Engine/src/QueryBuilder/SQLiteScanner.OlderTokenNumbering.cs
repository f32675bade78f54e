/*
 * The SQLite parser comes from the older copy of the component, whose grammar numbered LIKE,
 * BETWEEN and IN after the keywords that follow them here (kinds lined up by scanning the same
 * text with this scanner and the older copy's); MapKind turns this scanner's kinds into that
 * numbering.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class SQLiteScanner
    {
        protected override int MapKind(int kind)
        {
            if (kind == _LIKE)
                return 55;
            if (kind == _BETWEEN || kind == _IN)
                return kind + 40;
            if (kind >= 21 && kind <= 57)
                return kind - 3;
            if (kind >= 58 && kind <= 60)
                return kind - 2;
            return kind;
        }
    }
}
