/*
 * Location in text, held as character offset, column and line.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public struct Pos 
	{
		public int pos;
		public int col;
		public int line;
	}

}
