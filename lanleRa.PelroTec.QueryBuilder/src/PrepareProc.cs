/*
 * Parameterless delegate type with no return value, named as a prepare step.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	internal delegate void PrepareProc();
}
