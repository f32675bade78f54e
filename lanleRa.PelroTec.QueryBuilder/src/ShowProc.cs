/*
 * Parameterless delegate type with no return value, named as a show step.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	internal delegate void ShowProc();
}
