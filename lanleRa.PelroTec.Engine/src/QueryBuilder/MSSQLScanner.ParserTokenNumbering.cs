/*
 * The MSSQL parser of the Engine copy was generated from a later grammar than this scanner, so
 * its token numbers differ; MapKind turns this scanner's kinds into the parser's. Worked out by
 * lining up the rules both versions of the parser share: the later grammar adds a third
 * identifier kind (6), four tokens after the string literals (10-13), a fourth parameter prefix
 * (244) and two built-in names (266, 267); it reads most data type names as plain identifiers
 * (only CHAR and CHARACTER stay keywords, at 247 and 248); and it numbers CAST and the table
 * hints before the "." and @@ tokens. It also reads "@name", ":name" and "?" as one parameter
 * token each (10 to 12), where this scanner gives the sign and the name separately, and has the
 * date functions DATENAME, DATEPART, DATEDIFF and DATEADD as keywords (241 to 244).
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class MSSQLScanner
    {
        private const int oldQuestion = 236, oldColon = 237, oldAt = 238;

        protected override Token ReadToken()
        {
            Token t = heldToken ?? NextToken();
            heldToken = null;
            if (t.kind == oldColon || t.kind == oldAt)
            {
                Token name = NextToken();
                if (name.kind == _NonQuotedIdentifier && name.pos.pos == t.pos.pos + 1)
                {
                    t.val += name.val;
                    t.kind = t.kind == oldColon ? 11 : 12;
                    return t;
                }
                heldToken = name;
                t.kind = noSym + 5;
                return t;
            }
            if (t.kind == oldQuestion)
            {
                t.kind = 10;
                return t;
            }
            if (t.kind == _NonQuotedIdentifier)
            {
                switch (t.val.ToLowerInvariant())
                {
                    case "datename": t.kind = 241; return t;
                    case "datepart": t.kind = 242; return t;
                    case "datediff": t.kind = 243; return t;
                    case "dateadd": t.kind = 244; return t;
                }
            }
            t.kind = MapKind(t.kind);
            return t;
        }

        protected override int MapKind(int kind)
        {
            if (kind <= _QuotedIdentifier)
                return kind;
            if (kind <= _UnicodeStringLiteral)
                return kind + 1;
            if (kind <= 235)
                return kind + 5;
            if (kind == 239)
                return 245;
            if (kind <= 267)
            {
                if (kind == 262) return 247;
                if (kind == 263) return 248;
                return _NonQuotedIdentifier;
            }
            if (kind <= 284)
                return kind - 19;
            if (kind <= 318)
                return kind - 17;
            return kind + 5;
        }
    }
}
