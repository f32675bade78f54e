/*
 * Combinable bit flags marking non-visual, visual and SQL builder properties.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	using System;

	[Flags]
	public enum QueryBuilderProperties
	{
		NonVisual = 1,
		Visual = 2,
		SqlBuilder = 4
	};

}
