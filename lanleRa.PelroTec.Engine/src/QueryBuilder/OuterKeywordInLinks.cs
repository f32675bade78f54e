/*
 * Choice of when the OUTER keyword is printed in join links.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OuterKeywordInLinks
	{
		DontCare,
		SkipIfPossible,
		PrintAlways
	}
}
