/*
 * Error callback with the SQL text, message, offending token and its Pos.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {


	public delegate void SqlErrorEvenHandler(object sender, string sql, string error, string errorToken, Pos errorTokenPos);
}
