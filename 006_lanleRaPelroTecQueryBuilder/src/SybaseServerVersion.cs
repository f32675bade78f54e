namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// SybaseASA is 0 and is the default.
	/// </summary>
	public enum SybaseServerVersion {SybaseASA, SybaseASE}
}
