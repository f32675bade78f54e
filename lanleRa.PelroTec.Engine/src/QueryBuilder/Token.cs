/*
 * Holds one scanned token: a kind code, a Pos and its text.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class Token
	{
        public int kind;
        public Pos pos;
        public string val;
    }
}
