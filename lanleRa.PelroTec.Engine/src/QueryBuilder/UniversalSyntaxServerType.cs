/*
 * Database server dialects the universal syntax distinguishes, plus Unknown.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum UniversalSyntaxServerType
	{
		MSSQL,
		MSAccess,
		MySQL,
		Oracle,
		PostgreSQL,
		Firebird,
		DB2,
		Sybase,
		Informix,
		SQLite,
		VistaDB,
		Unknown
	}
}
