/*
 * Where condition formatting breaks lines: nowhere, topmost OR, topmost or all logical operators.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum SQLBuilderConditionFormatNL
	{
		None,
		TopmostOr,
		TopmostLogical,
		AllLogical
	}
}
