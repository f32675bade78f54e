/*
 * Four-valued answer, including Maybe and Unknown, about connected-server syntax support.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum SyntaxSupportsConectedServer
	{
		Yes,
		No,
		Maybe,
		Unknown
	}
}
