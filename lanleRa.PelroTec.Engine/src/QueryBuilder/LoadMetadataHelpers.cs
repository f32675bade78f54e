/*
 * Detects which database server an ADO.NET connection reaches and loads that server's catalog into
 * the query builder's metadata model, with one group of static methods per server. Detection
 * methods run a probe statement that only the target server accepts, and they answer Yes, Maybe,
 * No or Unknown. Version helpers choose which catalog queries a server can run. Loader methods
 * build a catalog query, give it to a fetcher object together with column-name mappings, call
 * ValidateQuery, and then call LoadMetadata, LoadDatabases or LoadSchemas to fill the caller's
 * container or list. The Oracle relation loader finds parent tables among objects already in the
 * container, so for Oracle, objects are loaded before relations. Most failures are swallowed and
 * reported as false, null or a fallback version.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Holds no state: every method takes the context or provider it works on, so calls made for
	/// different connections share only the constants below.
	/// </summary>
	internal static class LoadMetadataHelpers
	{
		public const int serverVersionMSSQL7 = 7;
		public const int serverVersionMSSQL2000 = 8;
		public const int serverVersionMSSQL2005 = 9;
		public const int serverVersionMSSQL2008 = 10;
		/// <summary>
		/// Equals serverVersionMSSQL2005 (9), which is also the value CalcServerVersionMSSQL
		/// returns when the version cannot be read.
		/// </summary>
		public const int serverVersionMSSQLDefault = serverVersionMSSQL2005;
		/// <summary>
		/// The Oracle major version assumed when the banner cannot be read or parsed. Because it is
		/// at least 9, it lets LoadMetadataObjectsOracle go on to load pipelined functions.
		/// </summary>
		private const int serverVersionOracleDefault = 11;

		/// <summary>
		/// Doubles every single quote so that a name can sit inside a '...' SQL literal; for
		/// example, Q1's becomes Q1''s. Null passes through as null, and string concatenation then
		/// treats it as empty.
		/// </summary>
		private static string EscapeLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Probes for an INFORMATION_SCHEMA.TABLES view. A reader with columns gives Yes, a missing
		/// reader or one without columns gives Maybe, a thrown statement gives No, and a missing
		/// provider or one that cannot execute SQL gives Unknown. Unlike most detectors in this
		/// class, this one accepts a null provider.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsSQL92(BaseMetadataProvider metadataProvider)
		{
			SyntaxSupportsConectedServer result;
			IDataReader myQuery = null;
			if( metadataProvider != null && metadataProvider.CanExecSQL )
			{
				try
				{
					// FB/Interbase 6 doesn't support this statement
					// DB2 doesn't support 'Information_Schema'
					// SQLServer6.0 doesn't support attribute_name in WHERE CLAUSE
					myQuery = metadataProvider.ExecSQL("select 1 from information_schema.tables", false);
					// A reader without columns does not prove that the view is absent, so the
					// answer is Maybe rather than No.
					if( myQuery != null && myQuery.FieldCount > 0 )
						result = SyntaxSupportsConectedServer.Yes;
					else
						result = SyntaxSupportsConectedServer.Maybe;
				}
				catch
				{
					// Access doesn't support this statement
					// Oracle doesn't support 'Information_Schema'
					result = SyntaxSupportsConectedServer.No;
				}
				finally
				{
					// Closing in finally covers every outcome, including the exception path, so no
					// reader is left open on the provider's connection.
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				result = SyntaxSupportsConectedServer.Unknown;
			return result;
		}

		/// <summary>
		/// Loads tables and views from INFORMATION_SCHEMA. Returns false when the provider is
		/// missing, cannot execute SQL, lacks information_schema.tables, or the table query fails
		/// validation. Returns true once tables are loaded, whether or not the views step runs.
		/// </summary>
		public static bool LoadMetadataObjectsSQL92(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataObjectFetcherFromQuery metaDataObjectFetcher;
			string strDBName;
			string strWhere;
			SQLQualifiedName defaultDatabaseName;
			bool result = false;

			// Oracle doesn't support 'Information_Schema'
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			// The existence check turns this loader into a false-returning no-op on servers
			// without the view. Connect is called above only when the provider can create its own
			// connection; otherwise the current connection is used as it is.
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && sqlContext.IsTableExists("information_schema.tables") )
			{
				// The default catalog decides whether the queries need a database prefix. Only a
				// requested database that is non-empty and differs from a known default gets one.
				defaultDatabaseName = GetDefaultDatabaseNameSQL92(sqlContext);

				// Example: requesting Sales when the default is master gives the prefix Sales. and
				// the filter where TABLE_CATALOG='Sales'. Requesting master, an empty name, or any
				// name when the default is unknown gives neither, so the current catalog is read.
				if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
				{
					// The prefix uses the server's quoted identifier form, while the literal below
					// uses the unquoted form, because TABLE_CATALOG holds bare names.
					strDBName = database.SimpleSQL(sqlContext.SQLBuilderExpressionForServer) + ".";
					strWhere = " where TABLE_CATALOG='" + EscapeLiteral(database.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes)) + "'";
				}
				else
				{
					strDBName = "";
					strWhere = "";
				}

				// Tables/Views
				metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);

				// DB2 doesn't support specifing database name for 'Information_Schema'.Tables, 
				//  so we have to ignore it in the queries.
				metaDataObjectFetcher.Query = "select table_schema as TABLE_SCHEMA, table_name as TABLE_NAME, "+
					"table_type as TABLE_TYPE from " + strDBName +"information_schema.tables"+strWhere;

				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.SchemaFieldName = "TABLE_SCHEMA";
				metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
				metaDataObjectFetcher.TypeFieldName = "TABLE_TYPE";
				// Rows whose TABLE_TYPE is TABLE or BASE TABLE count as tables, and SYSTEM TABLE
				// rows as system tables. No view type is set on this fetcher; views come from the
				// second query, which has MetadataView as its default class.
				metaDataObjectFetcher.TableType = new string[]{"TABLE", "BASE TABLE"};
				metaDataObjectFetcher.SystemTableType = new string[]{"SYSTEM TABLE"};

				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				// result becomes true here, before the views step, so a server without
				// information_schema.views still reports success.
				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;

				// Views
				if( sqlContext.IsTableExists("information_schema.views") )
				{
					// A fresh fetcher is created because the first one still carries the table
					// query and its type settings.
					metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
					metaDataObjectFetcher.Query = "select table_schema as TABLE_SCHEMA, table_name as TABLE_NAME from " +
						strDBName + "information_schema.views"+strWhere;
					metaDataObjectFetcher.MetadataFilter = metadataFilter;
					metaDataObjectFetcher.SchemaFieldName = "TABLE_SCHEMA";
					metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
					metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataView);

					metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				}
			}

			return result;
		}

		/// <summary>
		/// Loads foreign-key relations from INFORMATION_SCHEMA and needs both
		/// referential_constraints and key_column_usage. The database prefix follows the same rule
		/// as in LoadMetadataObjectsSQL92, but no catalog filter is added, so the server returns
		/// the relations of the prefixed or current catalog.
		/// </summary>
		public static bool LoadMetadataRelationsSQL92(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			string strDBName;
			SQLQualifiedName defaultDatabaseName;
			MetadataRelationsFetcherFromQuery metadataRelationsFetcher;
			bool result = false;
			// FB 2.0 and MSSQL 6.0 don't support this feature
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL
				&& sqlContext.IsTableExists("information_schema.referential_constraints")
				&& sqlContext.IsTableExists("information_schema.key_column_usage") )
			{
				defaultDatabaseName = GetDefaultDatabaseNameSQL92(sqlContext);

				if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
					strDBName = database.SimpleSQL(sqlContext.SQLBuilderExpressionForServer) + ".";
				else
					strDBName = "";

				metadataRelationsFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
				// rc links each foreign key (its columns through ff) to the unique key it
				// references (its columns through pf). Matching ff and pf on ORDINAL_POSITION
				// pairs the columns of a multi-column key one by one, so a two-column key gives
				// two rows. String.Format fills all three {0} placeholders with the same prefix.
				metadataRelationsFetcher.Query = String.Format("select " +
					"  pf.TABLE_CATALOG as PK_TABLE_DATABASE," +
					"  pf.TABLE_SCHEMA as PK_SCHEMA_NAME," +
					"  pf.TABLE_NAME as PK_TABLE_NAME," +
					"  pf.COLUMN_NAME as PK_FIELD_NAME," +
					"  ff.TABLE_CATALOG as FK_TABLE_DATABASE," +
					"  ff.TABLE_SCHEMA as FK_SCHEMA_NAME," +
					"  ff.TABLE_NAME as FK_TABLE_NAME," +
					"  ff.COLUMN_NAME as FK_FIELD_NAME," +
					"  pf.ORDINAL_POSITION as ORDINAL " +
					"from {0}INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc," +
					"  {0}INFORMATION_SCHEMA.KEY_COLUMN_USAGE ff," +
					"  {0}INFORMATION_SCHEMA.KEY_COLUMN_USAGE pf " +
					"where (rc.CONSTRAINT_NAME = ff.CONSTRAINT_NAME) and " +
					"  (rc.CONSTRAINT_SCHEMA = ff.CONSTRAINT_SCHEMA) and " +
					"  (rc.CONSTRAINT_CATALOG = ff.CONSTRAINT_CATALOG) and " +
					"  (rc.UNIQUE_CONSTRAINT_NAME = pf.CONSTRAINT_NAME) and " +
					"  (rc.UNIQUE_CONSTRAINT_SCHEMA = pf.CONSTRAINT_SCHEMA) and " +
					"  (rc.UNIQUE_CONSTRAINT_CATALOG = pf.CONSTRAINT_CATALOG) and " +
					"  (ff.ORDINAL_POSITION = pf.ORDINAL_POSITION) " +
					"order by pf.TABLE_SCHEMA, pf.TABLE_NAME, ff.TABLE_SCHEMA, ff.TABLE_NAME, pf.ORDINAL_POSITION",
					strDBName);

				// These map the query's aliases onto the fetcher; they must stay in step with the
				// select list above.
				metadataRelationsFetcher.PkDatabaseFieldName = "PK_TABLE_DATABASE";
				metadataRelationsFetcher.PkSchemaFieldName = "PK_SCHEMA_NAME";
				metadataRelationsFetcher.PkNameFieldName = "PK_TABLE_NAME";
				metadataRelationsFetcher.PkFieldName = "PK_FIELD_NAME";
				metadataRelationsFetcher.FkDatabaseFieldName = "FK_TABLE_DATABASE";
				metadataRelationsFetcher.FkSchemaFieldName = "FK_SCHEMA_NAME";
				metadataRelationsFetcher.FkNameFieldName = "FK_TABLE_NAME";
				metadataRelationsFetcher.FkFieldName = "FK_FIELD_NAME";
				metadataRelationsFetcher.OrdinalFieldName = "Ordinal";

				// Validate query
				if( !metadataRelationsFetcher.ValidateQuery() )
					return false;

				metadataRelationsFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns the first row of the distinct TABLE_CATALOG values as a new one-part name.
		/// Returns null when the view is missing, the query throws, or no row comes back. There is
		/// no ORDER BY, so on a server with several catalogs the chosen name is whichever row the
		/// server returns first. Connect is called unconditionally before the query.
		/// </summary>
		public static SQLQualifiedName GetDefaultDatabaseNameSQL92(BaseSQLContext sqlContext)
		{
			IDataReader myQuery = null;
			SQLQualifiedName result = null;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL
				&& sqlContext.IsTableExists("information_schema.tables") )
			{
				sqlContext.MetadataProvider.Connect();
				try
				{
					myQuery = sqlContext.MetadataProvider.ExecSQL("select distinct table_catalog from information_schema.tables", false);
					if( myQuery.Read() )
					{
						result = new SQLQualifiedName(sqlContext);
						result.AddName(Convert.ToString(myQuery.GetValue(0)), false);
					}
				}
				catch
				{
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			// The caller receives either null or a newly built name that nobody else references.
			return result;
		}

		#region MSSQL
		/// <summary>
		/// Runs sp_server_info for attribute 1 and compares attribute_value with Microsoft SQL
		/// Server: a match gives Yes, any other value gives Maybe, and no row gives No. A missing
		/// column makes GetOrdinal throw in standard ADO.NET readers, which also ends in No. The
		/// provider is used before the try, so it must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsMSSQL(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					// FB/Interbase 6 doesn't support this statement
					// DB2 doesn't support 'Information_Schema'
					// SQLServer6.0 doesn't support attribute_name in WHERE CLAUSE
					myQuery = metadataProvider.ExecSQL("exec sp_server_info 1", false);
					if( myQuery != null && myQuery.Read() && myQuery.GetOrdinal("attribute_value") >= 0 )
					{
						if( Convert.ToString(myQuery.GetValue(myQuery.GetOrdinal("attribute_value"))) == "Microsoft SQL Server" )
							return SyntaxSupportsConectedServer.Yes;
						else
							return SyntaxSupportsConectedServer.Maybe;
					}
					else
						return SyntaxSupportsConectedServer.No;
				}
				catch
				{
					// Access doesn't support this statement
					// Oracle doesn't support 'Information_Schema'
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		public static int CalcServerVersionMSSQL(BaseMetadataProvider metadataProvider)
		{
			int result;
			if( metadataProvider != null && metadataProvider.CanExecSQL )
			{
				try
				{
					IDataReader myQuery = metadataProvider.ExecSQL("SELECT (@@microsoftversion / 0x1000000) & 0xff AS [VersionMajor]", false);
					try
					{
						myQuery.Read();
						switch( myQuery.GetInt32(0) )
						{
							case 7:
								result = serverVersionMSSQL7;
								break;
							case 8:
								result = serverVersionMSSQL2000;
								break;
							case 9:
								result = serverVersionMSSQL2005;
								break;
							case 10:
								result = serverVersionMSSQL2008;
								break;
							// Majors outside 7 to 10 are clamped: anything above 10 counts as 10
							// and anything below 7 as 7, so 15 gives 10 and 6 gives 7. Callers
							// therefore only ever see values from 7 to 10.
							default:
								if( myQuery.GetInt32(0) > serverVersionMSSQL2008 )
									result = serverVersionMSSQL2008;
								else
									result = serverVersionMSSQL7;
								break;
						}
					}
					finally
					{
						// The inner finally releases the reader even when Read or GetInt32 throws
						// and the outer catch supplies the fallback.
						myQuery.Close();
					}
				}
				catch
				{
					// The fallback 9 sends callers down the 2005-and-later paths.
					// GetDatabaseListMSSQL then still retries with the older catalog queries if
					// the newer one fails validation.
					result = 9;
				}
			}
			else
				result = 9;
			return result;
		}

		/// <summary>
		/// Asks for the current database with DB_NAME(DB_ID()) after connecting, and wraps it in a
		/// new one-part name. Returns null when there is no provider, it cannot execute SQL, the
		/// query throws, or no row is returned.
		/// </summary>
		public static SQLQualifiedName GetDefaultDatabaseNameMSSQL(BaseSQLContext sqlContext)
		{
			SQLQualifiedName result = null;
			IDataReader myQuery = null;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				sqlContext.MetadataProvider.Connect();
				try
				{
					myQuery = sqlContext.MetadataProvider.ExecSQL("select DB_NAME(DB_ID())", false);
					if( myQuery.Read() )
					{
						result = new SQLQualifiedName(sqlContext);
						result.AddName(Convert.ToString(myQuery.GetValue(0)), false);
					}
				}
				catch
				{
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Adds the current user name to defaultSchemaNames, then dbo unless an identifier with the
		/// same text is already there. Existing entries are kept.
		/// </summary>
		public static bool GetDefaultSchemaNamesMSSQL(BaseSQLContext sqlContext,
			SQLIdentifiersCollection defaultSchemaNames)
		{
			bool result = false;
			IDataReader myQuery = null;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				try
				{
					// Example: for user sales_app the collection gains sales_app and dbo; for user
					// dbo it gains only one dbo. A query that runs but returns no row still adds
					// dbo and returns true. An exception skips dbo and returns false.
					myQuery = sqlContext.MetadataProvider.ExecSQL("select user_name()", false);
					if( myQuery.Read() )
						defaultSchemaNames.AddIdentifier(Convert.ToString(myQuery.GetValue(0)));
					if( !defaultSchemaNames.ContainsSameIdStr("dbo") )
						defaultSchemaNames.AddIdentifier("dbo");
					result = true;
				}
				catch
				{
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Lists databases by trying catalog queries from the newest form to the oldest until one
		/// passes ValidateQuery.
		/// </summary>
		public static bool GetDatabaseListMSSQL(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
		{
			// Each attempt builds its own fetcher and returns false when the provider cannot run
			// SQL or the query fails validation. The || chains below therefore move on to the next
			// query and stop at the first success, and only that attempt calls LoadDatabases, so
			// databaseList is filled once.
			Bool_StringString_Delegate tryGetDatabaseList = (string query, string nameField) =>
			{
				bool result = false;
				if (sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL)
				{
					MetadataDatabasesFetcherFromQuery metaDataDBFetcher = new MetadataDatabasesFetcherFromQuery(sqlContext);
					metaDataDBFetcher.Query = query;
					metaDataDBFetcher.NameFieldName = nameField;

					// Validate query
					if (!metaDataDBFetcher.ValidateQuery())
						return false;

					metaDataDBFetcher.LoadDatabases(databaseList);
					result = true;
				}
				return result;
			};

			int serverVersion = LoadMetadataHelpers.CalcServerVersionMSSQL(sqlContext.MetadataProvider);

			// Version 9 and above, including the fallback used when the version probe fails, tries
			// master.sys.databases, then master.dbo.sysdatabases, then sp_databases. Versions 7
			// and 8 skip sys.databases.
			if (serverVersion >= serverVersionMSSQL2005)
			{
				return tryGetDatabaseList(@"SELECT dtb.name AS DATABASE_NAME FROM master.sys.databases AS dtb ORDER BY DATABASE_NAME ASC", "DATABASE_NAME")
					|| tryGetDatabaseList(@"SELECT dtb.name AS DATABASE_NAME FROM master.dbo.sysdatabases AS dtb ORDER BY DATABASE_NAME ASC", "DATABASE_NAME")
					|| tryGetDatabaseList(@"EXEC sp_databases", @"DATABASE_NAME");
			}

			if (serverVersion >= serverVersionMSSQL7)
			{
				return tryGetDatabaseList(@"SELECT dtb.name AS DATABASE_NAME FROM master.dbo.sysdatabases AS dtb ORDER BY DATABASE_NAME ASC", "DATABASE_NAME")
					|| tryGetDatabaseList(@"EXEC sp_databases", @"DATABASE_NAME");
			}

			return tryGetDatabaseList(@"EXEC sp_databases", @"DATABASE_NAME");
		}

		/// <summary>
		/// Loads tables, views, table-valued functions and synonyms from SQL Server. Tables and
		/// views come from sp_tables; functions are read only on 2000 and on 2005 and later, and
		/// synonyms only on 2005 and later. Returns false when there is no provider, it cannot
		/// execute SQL, or the sp_tables call fails validation; otherwise it returns true once
		/// tables load, whatever the later steps do.
		/// </summary>
		public static bool LoadMetadataObjectsMSSQL(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataObjectFetcherFromQuery metaDataObjectFetcher;
			string strDBName;
			string query;
			SQLQualifiedName defaultDatabaseName;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				defaultDatabaseName = GetDefaultDatabaseNameMSSQL(sqlContext);

				// The prefix uses QualifiedNameForServer, so when Sales is not the current
				// database, exec Sales.dbo.sp_tables runs the procedure in Sales.
				if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
					strDBName = database.QualifiedNameForServer + ".";
				else
					strDBName = "";

				// Tables
				metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
				// With an empty prefix this becomes exec dbo.sp_tables and lists the current
				// database.
				metaDataObjectFetcher.Query = "exec " + strDBName + "dbo.sp_tables";

				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.SchemaFieldName = "TABLE_OWNER";
				metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
				metaDataObjectFetcher.TypeFieldName = "TABLE_TYPE";
				// The TABLE_TYPE values from sp_tables are sorted into tables, system tables,
				// views and system views. Objects owned by sys or information_schema are also
				// treated as system objects through SystemSchemaNames.
				metaDataObjectFetcher.TableType = new string[]{"TABLE"};
				metaDataObjectFetcher.SystemTableType = new string[]{"SYSTEM TABLE"};
				metaDataObjectFetcher.ViewType = new string[] { "VIEW" };
				metaDataObjectFetcher.SystemViewType = "SYSTEM VIEW";
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sys");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("information_schema");

				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;

				// The version is read only after tables have loaded, so a failed probe cannot stop
				// the table list. Version 7 gets neither functions nor synonyms.
				int serverVersion = CalcServerVersionMSSQL(sqlContext.MetadataProvider);

				// Stored Procedures
				if (serverVersion == serverVersionMSSQL2000)
				{
					// SQL Server 2000 branch: the query is built only if sysobjects and sysusers
					// both exist in the target database; otherwise query is set to empty and the
					// step is skipped.
					if( sqlContext.IsTableExists(strDBName + "dbo.sysobjects") && sqlContext.IsTableExists(strDBName + "dbo.sysusers") )
					{
						// Among objects of xtype TF, FN or IF, the inner CASE maps scalar
						// functions to 1, table functions to 2 and inline functions to 3, and only
						// 2 and 3 are kept, so scalar functions drop out. The final bit test
						// excludes shipped and system objects, so every row here is typed
						// PROCEDURE.
						query = "SELECT sudf.name AS PROCEDURE_SCHEMA, udf.name AS PROCEDURE_NAME, "+
							"CASE WHEN (OBJECTPROPERTY(udf.id, N'IsMSShipped')=1) or (1=OBJECTPROPERTY(udf.id, N'IsSystemTable')) "+
							"THEN N'SYSTEM PROCEDURE' ELSE N'PROCEDURE' END as PROCEDURE_TYPE " +
							"FROM " + strDBName + "dbo.sysobjects AS udf " +
							"INNER JOIN " + strDBName + "dbo.sysusers AS sudf " +
							"ON sudf.uid = udf.uid " +
							"WHERE (udf.xtype in ( 'TF', 'FN', 'IF') "+
							"and udf.name not like N'#%%')"+
							"and (((case when 1 = OBJECTPROPERTY(udf.id, N'IsScalarFunction') then 1 " +
							"when 1 = OBJECTPROPERTY(udf.id, N'IsInlineFunction') then 3 " +
							"when 1 = OBJECTPROPERTY(udf.id, N'IsTableFunction') then 2 else 0 end) in (3,2))"+
							"and CAST(CASE WHEN (OBJECTPROPERTY(udf.id, N'IsMSShipped')=1) THEN 1 "+
							"WHEN 1 = OBJECTPROPERTY(udf.id, N'IsSystemTable') THEN 1 ELSE 0 END AS bit)=0) " +
							"ORDER BY PROCEDURE_SCHEMA, PROCEDURE_NAME";
					}
					else
						query = "";
				}
				else if (serverVersion >= serverVersionMSSQL2005)
				{
					if( sqlContext.IsTableExists(strDBName + "sys.all_objects") )
					{
						// 2005-and-later branch: the first predicate admits five function types
						// and the second narrows them to IF, TF and FT, which are inline,
						// table-valued and CLR table-valued functions. is_ms_shipped chooses
						// between PROCEDURE and SYSTEM PROCEDURE. The tab before WHERE keeps the
						// alias udf apart from the keyword.
						query = "SELECT SCHEMA_NAME(udf.schema_id) AS PROCEDURE_SCHEMA, " +
							"udf.name AS PROCEDURE_NAME, " +
							"CASE udf.is_ms_shipped WHEN 0 THEN N'PROCEDURE' WHEN 1 THEN N'SYSTEM PROCEDURE' END AS PROCEDURE_TYPE " +
							"FROM " + strDBName + "sys.all_objects AS udf" +
							"\tWHERE (udf.type in ('TF', 'FN', 'IF', 'FS', 'FT'))and"+
							" (('IF' = udf.type) or ('TF' = udf.type) or ('FT' = udf.type))" +
							" ORDER BY PROCEDURE_SCHEMA, PROCEDURE_NAME";
					}
					else
						query = "";
				}
				else
					query = "";

				// An empty query means that the version or the catalog check ruled this step out.
				// A non-empty one loads the functions as procedures through PROCEDURE_TYPE, with
				// no ValidateQuery call before it.
				if( query != "" )
				{
					// A new fetcher avoids carrying over the table and view type settings from the
					// sp_tables fetcher.
					metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
					metaDataObjectFetcher.Query = query;

					metaDataObjectFetcher.MetadataFilter = metadataFilter;
					metaDataObjectFetcher.SchemaFieldName = "PROCEDURE_SCHEMA";
					metaDataObjectFetcher.NameFieldName = "PROCEDURE_NAME";
					metaDataObjectFetcher.TypeFieldName = "PROCEDURE_TYPE";
					metaDataObjectFetcher.ProcedureType = "PROCEDURE";
					metaDataObjectFetcher.SystemProcedureType = "SYSTEM PROCEDURE";

					metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				}
				// Synonyms are read only from 2005 on, and the sys.all_objects check gates the
				// sys.synonyms query. Each else branch resets query to empty so that the function
				// query from the previous step is not run again as a synonym query.
				if (serverVersion >= serverVersionMSSQL2005)
				{
					if( sqlContext.IsTableExists(strDBName + "sys.all_objects") )
					{
						// base_object_name, the synonym's target as text, becomes
						// REFERENCED_OBJECT_NAME. is_ms_shipped chooses between SYNONYM and SYSTEM
						// SYNONYM, which map to SynonymType and SystemSynonymType.
						query = "SELECT SCHEMA_NAME(syn.schema_id) AS SYNONYM_SCHEMA, syn.name AS SYNONYM_NAME, "
							+ "CASE syn.is_ms_shipped WHEN 0 THEN N'SYNONYM' WHEN 1 THEN N'SYSTEM SYNONYM' END AS SYNONYM_TYPE, "
							+ " syn.base_object_name as REFERENCED_OBJECT_NAME "
							+ "FROM " + strDBName + "sys.synonyms AS syn"
							+ " ORDER BY SYNONYM_SCHEMA,SYNONYM_NAME";
					}
					else
						query = "";
				}
				else
					query = "";

				if(query != "")
				{
					// This fetcher carries only synonym settings, so the rows are classified
					// solely through SYNONYM_TYPE.
					metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
					metaDataObjectFetcher.Query = query;

					metaDataObjectFetcher.MetadataFilter = metadataFilter;
					metaDataObjectFetcher.SchemaFieldName = "SYNONYM_SCHEMA";
					metaDataObjectFetcher.NameFieldName = "SYNONYM_NAME";
					metaDataObjectFetcher.TypeFieldName = "SYNONYM_TYPE";
					metaDataObjectFetcher.SynonymType = "SYNONYM";
					metaDataObjectFetcher.SystemSynonymType = "SYSTEM SYNONYM";
					metaDataObjectFetcher.ReferencedObjectNameFieldName = "REFERENCED_OBJECT_NAME";

					metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				}
			}
			return result;
		}

		/// <summary>
		/// Loads SQL Server foreign keys through INFORMATION_SCHEMA. The prefix rule is the same as
		/// in LoadMetadataObjectsMSSQL, and both views are checked for existence in the target
		/// database, with the prefix, before the query is built. Returns false when the provider is
		/// missing or either view is absent.
		/// </summary>
		public static bool LoadMetadataRelationsMSSQL(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			string strDBName;
			MetadataRelationsFetcherFromQuery metadataRelationsFetcher;
			SQLQualifiedName defaultDatabaseName;
			bool result = false;
			// MSSQL 6.0 doesn't support tables INFORMATION_SCHEMA.*
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				defaultDatabaseName = GetDefaultDatabaseNameMSSQL(sqlContext);

				if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
					strDBName = database.QualifiedNameForServer + ".";
				else
					strDBName = "";

				if( sqlContext.IsTableExists(strDBName + "INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS")
					&& sqlContext.IsTableExists(strDBName + "INFORMATION_SCHEMA.KEY_COLUMN_USAGE") )
				{
					metadataRelationsFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
					// The join is the same as in the SQL-92 loader: rc links each foreign key to
					// its referenced unique key, and equal ORDINAL_POSITION values pair their
					// columns. Ordering by the referenced table, then the referencing table, then
					// position keeps the rows of one key together and in column order.
					metadataRelationsFetcher.Query = String.Format("select pf.TABLE_CATALOG as PK_TABLE_DATABASE," +
						"  pf.TABLE_SCHEMA as PK_SCHEMA_NAME," +
						"  pf.TABLE_NAME as PK_TABLE_NAME," +
						"  pf.COLUMN_NAME as PK_FIELD_NAME," +
						"  ff.TABLE_CATALOG as FK_TABLE_DATABASE," +
						"  ff.TABLE_SCHEMA as FK_SCHEMA_NAME," +
						"  ff.TABLE_NAME as FK_TABLE_NAME," +
						"  ff.COLUMN_NAME as FK_FIELD_NAME," +
						"  pf.ORDINAL_POSITION as ORDINAL " +
						"from {0}INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc," +
						"  {0}INFORMATION_SCHEMA.KEY_COLUMN_USAGE ff," +
						"  {0}INFORMATION_SCHEMA.KEY_COLUMN_USAGE pf " +
						"where (rc.CONSTRAINT_NAME=ff.CONSTRAINT_NAME) and " +
						"  (rc.CONSTRAINT_SCHEMA=ff.CONSTRAINT_SCHEMA) and " +
						"  (rc.CONSTRAINT_CATALOG=ff.CONSTRAINT_CATALOG) and " +
						"  (rc.UNIQUE_CONSTRAINT_NAME=pf.CONSTRAINT_NAME) and " +
						"  (rc.UNIQUE_CONSTRAINT_SCHEMA=pf.CONSTRAINT_SCHEMA) and " +
						"  (rc.UNIQUE_CONSTRAINT_CATALOG=pf.CONSTRAINT_CATALOG) and " +
						"  (ff.ORDINAL_POSITION=pf.ORDINAL_POSITION) " +
						"order by pf.TABLE_SCHEMA, pf.TABLE_NAME, ff.TABLE_SCHEMA, ff.TABLE_NAME, pf.ORDINAL_POSITION",
						strDBName);
					metadataRelationsFetcher.PkDatabaseFieldName = "PK_TABLE_DATABASE";
					metadataRelationsFetcher.PkSchemaFieldName = "PK_SCHEMA_NAME";
					metadataRelationsFetcher.PkNameFieldName = "PK_TABLE_NAME";
					metadataRelationsFetcher.PkFieldName = "PK_FIELD_NAME";
					metadataRelationsFetcher.FkDatabaseFieldName = "FK_TABLE_DATABASE";
					metadataRelationsFetcher.FkSchemaFieldName = "FK_SCHEMA_NAME";
					metadataRelationsFetcher.FkNameFieldName = "FK_TABLE_NAME";
					metadataRelationsFetcher.FkFieldName = "FK_FIELD_NAME";
					metadataRelationsFetcher.OrdinalFieldName = "Ordinal";

					// Validate query
					if( !metadataRelationsFetcher.ValidateQuery() )
						return false;

					metadataRelationsFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Lists the schemas of fromDatabase, or of the current database when fromDatabase is
		/// empty. Unlike the loaders, it makes no comparison with the default database, so any
		/// named database gets a prefix. The version is read before CanExecSQL is consulted.
		/// </summary>
		public static bool GetSchemaListMSSQL(BaseSQLContext sqlContext, SQLIdentifiersCollection schemasList,
			SQLQualifiedName fromDatabase)
		{
			MetadataSchemasFetcherFromQuery metaDataSchemaFetcher;
			string strQry;
			string strDBName = "";
			bool result = false;
			int serverVersion = CalcServerVersionMSSQL(sqlContext.MetadataProvider);

			if( sqlContext.MetadataProvider.CanExecSQL )
			{
				if( !Helpers.IsQualifiedNameEmpty(fromDatabase) )
					strDBName = fromDatabase.QualifiedNameForServer + ".";
				// 2005 and later read SYS.SCHEMAS. Older servers read SYSUSERS without SQL roles
				// and application roles, leaving the plain users that act as schemas there.
				if( serverVersion >= serverVersionMSSQL2005 )
					strQry = "select NAME from {0}SYS.SCHEMAS order by NAME";
				else
					strQry = "select NAME from {0}SYSUSERS where ISSQLROLE=0 and ISAPPROLE=0 order by NAME";

				metaDataSchemaFetcher = new MetadataSchemasFetcherFromQuery(sqlContext);
				metaDataSchemaFetcher.Query = String.Format(strQry, strDBName);
				metaDataSchemaFetcher.NameFieldName = "NAME";

				// Validate query
				if( !metaDataSchemaFetcher.ValidateQuery() )
					return false;

				// Schemas are added to schemasList only after validation passes, so a failed query
				// leaves the list as it was.
				metaDataSchemaFetcher.LoadSchemas(schemasList);
				result = true;
			}
			return result;
		}
		#endregion
		#region MSSQLCE
		/// <summary>
		/// A reader with columns (FieldCount &gt; 0), even with no rows, gives Yes. No reader or no
		/// columns gives No, an exception gives No, and Unknown comes only from a provider that
		/// cannot execute SQL. The provider must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsMSSQLCE(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					// SQL Server CE doesn't use a full SELECT syntax
					// but security restrictions allow us only to invoke SELECT.
					// Thus we execute the following SELECT statement which returns empty set
					// and retrieves field names (metadata)
					myQuery = metadataProvider.ExecSQL("select top (0) * from INFORMATION_SCHEMA.INDEXES", false);
					if( myQuery != null && myQuery.FieldCount > 0 )
						return SyntaxSupportsConectedServer.Yes;
					else
						return SyntaxSupportsConectedServer.No;
				}
				catch
				{
					// Access doesn't support this statement
					// Oracle doesn't support 'Information_Schema'
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Loads SQL Server CE tables from INFORMATION_SCHEMA.TABLES with only name and type and no
		/// schema field; rows typed TABLE become tables. Returns true even when the provider is
		/// absent or cannot execute SQL, and false only when the query fails validation.
		/// </summary>
		public static bool LoadMetadataObjectsMSSQLCE(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				MetadataObjectFetcherFromQuery metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
				// No metadata filter is set on this fetcher; the filter is only passed to
				// LoadMetadata.
				metaDataObjectFetcher.Query =  "SELECT TABLE_NAME, TABLE_TYPE FROM INFORMATION_SCHEMA.TABLES";
				metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
				metaDataObjectFetcher.TypeFieldName = "TABLE_TYPE";
				metaDataObjectFetcher.TableType = new string[]{"TABLE"};

				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
			}
			return true;
		}

		/// <summary>
		/// Loads SQL Server CE foreign keys by joining constraints on name alone, with no schema or
		/// catalog columns, and pairs key columns by ORDINAL_POSITION. Like
		/// LoadMetadataObjectsMSSQLCE, it returns true unless validation fails.
		/// </summary>
		public static bool LoadMetadataRelationsMSSQLCE(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				MetadataRelationsFetcherFromQuery metadataRelationsFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
				metadataRelationsFetcher.Query = @"select pf.TABLE_NAME as PK_TABLE_NAME,
  pf.COLUMN_NAME as PK_FIELD_NAME,
  ff.TABLE_NAME as FK_TABLE_NAME,
  ff.COLUMN_NAME as FK_FIELD_NAME,
  pf.ORDINAL_POSITION as ORDINAL
 from INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc,
  INFORMATION_SCHEMA.KEY_COLUMN_USAGE ff,
  INFORMATION_SCHEMA.KEY_COLUMN_USAGE pf
 where (rc.CONSTRAINT_NAME=ff.CONSTRAINT_NAME) and
  (rc.UNIQUE_CONSTRAINT_NAME=pf.CONSTRAINT_NAME) and
  (ff.ORDINAL_POSITION=pf.ORDINAL_POSITION)
 order by pf.TABLE_NAME, ff.TABLE_NAME, pf.ORDINAL_POSITION";

				metadataRelationsFetcher.PkNameFieldName = "PK_TABLE_NAME";
				metadataRelationsFetcher.PkFieldName = "PK_FIELD_NAME";
				metadataRelationsFetcher.FkNameFieldName = "FK_TABLE_NAME";
				metadataRelationsFetcher.FkFieldName = "FK_FIELD_NAME";
				metadataRelationsFetcher.OrdinalFieldName = "ORDINAL";

				// Validate query
				if( !metadataRelationsFetcher.ValidateQuery() )
					return false;

				metadataRelationsFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
			}
			return true;
		}
		#endregion

		#region MySQL
		/// <summary>
		/// Any reader from this select of DATABASE(), VERSION() and SCHEMA() counts as MySQL;
		/// servers that lack these functions throw and give No. The provider must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsMySQL(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select DATABASE(), VERSION(), SCHEMA()", false);
					if( myQuery != null )
						return SyntaxSupportsConectedServer.Yes;
					else
						return SyntaxSupportsConectedServer.No;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Turns a dotted version string into one number. The first digit group is multiplied by
		/// 10000; the second by 1000 if it has one digit, otherwise by 100; the third by 10 if it
		/// has one digit, otherwise added as it is. The groups are read with Helpers.SkipSeparators
		/// and GetDigits from one shared position.
		/// </summary>
		public static int ParseServerVersionMySQL(string version)
		{
			string sVer1, sVer2, sVer3;
			int result, iPos;

			iPos = 0;
			Helpers.SkipSeparators(version, ref iPos);
			sVer1 = Helpers.GetDigits(version, ref iPos);
			Helpers.SkipSeparators(version, ref iPos);
			sVer2 = Helpers.GetDigits(version, ref iPos);
			Helpers.SkipSeparators(version, ref iPos);
			sVer3 = Helpers.GetDigits(version, ref iPos);

			// A string without a first group is rejected with QueryBuilderException; a missing
			// second or third group adds nothing.
			if( !String.IsNullOrEmpty(sVer1) )
				result = int.Parse(sVer1) * 10000;
			else
				throw new QueryBuilderException(version + " is invalid version value.");

			// Examples: the groups 5, 7 and 21 give 50000 + 7000 + 21 = 57021; the groups 5, 0 and
			// 3 give 50000 + 0 + 30 = 50030; the groups 5 and 10 give 50000 + 1000 = 51000.
			if( !String.IsNullOrEmpty(sVer2) )
			{
				if( sVer2.Length == 1 )
					result += int.Parse(sVer2) * 1000;
				else
					result += int.Parse(sVer2) * 100;
			}

			if( !String.IsNullOrEmpty(sVer3) )
			{
				if( sVer3.Length == 1 )
					result += int.Parse(sVer3) * 10;
				else
					result += int.Parse(sVer3);
			}

			return result;
		}

		/// <summary>
		/// Reads version() and parses it with ParseServerVersionMySQL. A failed query, an empty
		/// value or an unparsable string gives 30000, which is below the 50000 threshold in
		/// LoadMetadataObjectsMySQL and so selects the show tables path. A provider that cannot
		/// execute SQL gives 0.
		/// </summary>
		public static int CalcServerVersionMySQL(BaseMetadataProvider metadataProvider)
		{
			int result;
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select version()", false);
					myQuery.Read();
					if( myQuery.FieldCount > 0 && !String.IsNullOrEmpty(Convert.ToString(myQuery.GetValue(0))) )
					{
						try
						{
							result = ParseServerVersionMySQL(Convert.ToString(myQuery.GetValue(0)));
						}
						catch
						{
							result = 30000;
						}
					}
					else
						result = 30000;
				}
				catch
				{
					result = 30000;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				result = 0;
			return result;
		}

		/// <summary>
		/// Returns the current database as a new one-part name, after connecting. Returns null when
		/// no database is selected (DATABASE() yields NULL, caught by IsDBNull), when the provider
		/// is missing, or when the query fails.
		/// </summary>
		public static SQLQualifiedName GetDefaultDatabaseNameMySQL(BaseSQLContext sqlContext)
		{
			IDataReader myQuery = null;
			SQLQualifiedName result = null;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				// MySQL 3.23 does not create threads with separate schemas - any client should always be connected to default schema
				//  because there can be only one active default schema in comparison with MSSQL where default schema is specified
				//  per user (by user_name() function). In the case of MySQL there is no mechanism to ask if connection is lost.
				// Transaction isolation level for MySQL supports repetable read as well. It means that data is read during connection is opened, and 
				//  doesn't change during connection is alive. This behaviour is dangerous for long living connections.
				sqlContext.MetadataProvider.Connect();
				try
				{
					myQuery = sqlContext.MetadataProvider.ExecSQL("select DATABASE()", false);
					if( myQuery.Read() && myQuery.FieldCount > 0 && !myQuery.IsDBNull(0) )
					{
						result = new SQLQualifiedName(sqlContext);
						result.AddName(Convert.ToString(myQuery.GetValue(0)), false);
					}
				}
				catch
				{
					// If something throws after the object was created, the half-built name is
					// disposed, so no partial result escapes.
					if( result != null )
					{
						result.Dispose();
						result = null;
					}
					// Can throw if schema is not selected - result should be null
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Lists databases with show databases, reading the DATABASE column. Returns false when the
		/// provider is missing, cannot execute SQL, or the query fails validation.
		/// </summary>
		public static bool GetDatabaseListMySQL(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
		{
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				MetadataDatabasesFetcherFromQuery metaDataDBFetcher = new MetadataDatabasesFetcherFromQuery(sqlContext);
				metaDataDBFetcher.Query = "show databases";
				metaDataDBFetcher.NameFieldName = "DATABASE";

				// Validate query
				if( !metaDataDBFetcher.ValidateQuery() )
					return false;

				metaDataDBFetcher.LoadDatabases(databaseList);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Loads MySQL tables and views. Servers at 50000 or above that have
		/// information_schema.tables are read through that view with type mapping. Older servers,
		/// and those whose version fell back to 30000, use show tables, and every row becomes a
		/// MetadataTable.
		/// </summary>
		public static bool LoadMetadataObjectsMySQL(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataObjectFetcherFromQuery metaDataObjectFetcher;
			SQLQualifiedName defaultDatabase;
			string strDBName;
			bool result = false;

			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				// MySQL 5.0 supports Information_Schema for MSSQL compatibility reasons
				if (CalcServerVersionMySQL(sqlContext.MetadataProvider) >= 50000 && sqlContext.IsTableExists("information_schema.tables"))
				{
					// The name goes into the literal without quotes and escaped by EscapeLiteral.
					// With no database requested, the current database is used; if none is
					// selected, the pattern '%' matches every schema. Example: requesting shop
					// gives table_schema like 'shop'.
					if (Helpers.IsQualifiedNameEmpty(database))
					{
						// The 'Information_Schema' values are case sensitivie
						defaultDatabase = GetDefaultDatabaseNameMySQL(sqlContext);
						if (!Helpers.IsQualifiedNameEmpty(defaultDatabase))
							strDBName = "'" + EscapeLiteral(defaultDatabase.QualifiedNameWithoutQuotes) + "'";
						else
							strDBName = "'%'";
					}
					else
						strDBName = "'" + EscapeLiteral(database.QualifiedNameWithoutQuotes) + "'";

					metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
					// No prefix is needed because information_schema is shared; the schema is
					// chosen through the LIKE pattern alone.
					metaDataObjectFetcher.Query = "select table_name, table_type from information_schema.tables where table_schema like " + strDBName;
					metaDataObjectFetcher.MetadataFilter = metadataFilter;
					metaDataObjectFetcher.NameFieldName = "table_name";
					metaDataObjectFetcher.TypeFieldName = "table_type";
					// The table_type values BASE TABLE, SYSTEM TABLE, VIEW and SYSTEM VIEW are
					// sorted into ordinary and system tables and views.
					metaDataObjectFetcher.TableType = "BASE TABLE";
					metaDataObjectFetcher.SystemTableType = "SYSTEM TABLE";
					metaDataObjectFetcher.ViewType = "VIEW";
					metaDataObjectFetcher.SystemViewType = "SYSTEM VIEW";

					// Validate query
					if( !metaDataObjectFetcher.ValidateQuery() )
						return false;

					metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
					result = true;
				}
				else
				{
					// Legacy path: show tables lists names only, optionally from a named database,
					// so the default class makes every row a table.
					if (Helpers.IsQualifiedNameEmpty(database))
						strDBName = "";
					else
						strDBName = " from " + database.QualifiedName;

					metaDataObjectFetcher = new MySQLMetadataObjectFetcherFromQuery(sqlContext);
					// For example, requesting shop gives show tables from shop, using
					// QualifiedName, while an empty name gives plain show tables for the current
					// database.
					metaDataObjectFetcher.Query = "show tables" + strDBName;
					metaDataObjectFetcher.MetadataFilter = metadataFilter;
					metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataTable);

					// Validate query
					if( !metaDataObjectFetcher.ValidateQuery() )
						return false;

					metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Loads MySQL foreign keys from key_column_usage alone, using the same schema pattern rule
		/// as LoadMetadataObjectsMySQL. The provider is not checked for null here, so it must
		/// exist.
		/// </summary>
		public static bool LoadMetadataRelationsMySQL(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			SQLQualifiedName defaultDatabase;
			string strDBName;
			MetadataRelationsFetcherFromQuery metadataRelationsFetcher;
			bool result = false;
			// MySQL 3.23 doesn't support Information_Schema syntax
			if( sqlContext.MetadataProvider.CanExecSQL && sqlContext.IsTableExists("information_schema.key_column_usage") )
			{
				if (Helpers.IsQualifiedNameEmpty(database))
				{
					// The 'Information_Schema' values are case sensitivie
					defaultDatabase = GetDefaultDatabaseNameMySQL(sqlContext);
					if (!Helpers.IsQualifiedNameEmpty(defaultDatabase))
						strDBName = "'" + EscapeLiteral(defaultDatabase.QualifiedNameWithoutQuotes) + "'";
					else
						strDBName =  "'%'";
				}
				else
					strDBName = "'" + EscapeLiteral(database.QualifiedNameWithoutQuotes) + "'";

				metadataRelationsFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);

				// Each row pairs a key column with its REFERENCED_ columns: the PK_ aliases come
				// from the row's own table and the FK_ aliases from the referenced table. No
				// schema aliases are mapped, because the MySQL schema plays the database role.
				// Ordering by both tables and then ORDINAL keeps each key's columns adjacent and
				// in order.
				string strQry = "select " +
					"  kcu.TABLE_SCHEMA as PK_TABLE_DATABASE," +
					"  kcu.TABLE_NAME as PK_TABLE_NAME," +
					"  kcu.COLUMN_NAME as PK_FIELD_NAME," +
					"  kcu.REFERENCED_TABLE_SCHEMA as FK_TABLE_DATABASE," +
					"  kcu.REFERENCED_TABLE_NAME as FK_TABLE_NAME," +
					"  kcu.REFERENCED_COLUMN_NAME as FK_FIELD_NAME," +
					"  kcu.ORDINAL_POSITION as ORDINAL " +
					"from " +
					"  INFORMATION_SCHEMA.KEY_COLUMN_USAGE kcu where " +
					"  kcu.TABLE_SCHEMA like {0} " +
					"order by " +
					"  PK_TABLE_DATABASE," +
					"  PK_TABLE_NAME," +
					"  FK_TABLE_DATABASE," +
					"  FK_TABLE_NAME," +
					"  ORDINAL";
				metadataRelationsFetcher.Query = String.Format(strQry, strDBName);
				metadataRelationsFetcher.PkDatabaseFieldName = "PK_TABLE_DATABASE";
				metadataRelationsFetcher.PkNameFieldName = "PK_TABLE_NAME";
				metadataRelationsFetcher.PkFieldName = "PK_FIELD_NAME";
				metadataRelationsFetcher.FkDatabaseFieldName = "FK_TABLE_DATABASE";
				metadataRelationsFetcher.FkNameFieldName = "FK_TABLE_NAME";
				metadataRelationsFetcher.FkFieldName = "FK_FIELD_NAME";
				metadataRelationsFetcher.OrdinalFieldName = "Ordinal";

				// Validate query
				if( !metadataRelationsFetcher.ValidateQuery() )
					return false;

				metadataRelationsFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}
		#endregion

		#region Oracle
		/// <summary>
		/// Reads the first row of sys.V_$VERSION (RowNum&lt;2 keeps a single row). A first column
		/// containing Oracle gives Yes, any other result gives Maybe, and an exception gives No.
		/// The provider must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsOracle(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select * from sys.V_$VERSION at where RowNum<2", false);
					if (myQuery != null && myQuery.Read() && myQuery.FieldCount > 0
						&& Convert.ToString(myQuery.GetValue(0)).Contains("Oracle"))
							return SyntaxSupportsConectedServer.Yes;
					else
						return SyntaxSupportsConectedServer.Maybe;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Adds that schema as one identifier and returns true only when a row was read. Errors
		/// leave the collection unchanged and return false.
		/// </summary>
		public static bool GetDefaultSchemaNamesOracle(BaseSQLContext sqlContext,
			SQLIdentifiersCollection defaultSchemaNames)
		{
			IDataReader myQuery = null;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				try
				{
					// Reads the session's current schema from sys_context on the one-row table
					// dual.
					myQuery = sqlContext.MetadataProvider.ExecSQL("select sys_context('userenv','current_schema') from dual", false);
					if( myQuery.Read() )
					{
						defaultSchemaNames.AddIdentifier(Convert.ToString(myQuery.GetValue(0)));
						result = true;
					}
				}
				catch
				{
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Loads Oracle tables, views, synonyms and pipelined table functions. With no database
		/// requested, it reads the local ALL_ dictionary views; with a single-identifier name or a
		/// bare DB link, it reads tables and views through that link. It requires all_tables and
		/// all_views locally and returns true once tables load.
		/// </summary>
		public static bool LoadMetadataObjectsOracle(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataObjectFetcherFromQuery metaDataObjectFetcher;
			SQLIdentifiersCollection systemSchemaNames;
			SQLQualifiedName localDatabase = null;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL
				&& sqlContext.IsTableExists("all_tables") && sqlContext.IsTableExists("all_views") )
			{
				// This method owns the list and disposes it in finally. Each fetcher below borrows
				// it as its SystemSchemaNames, so it must outlive every LoadMetadata call.
				systemSchemaNames = new SQLIdentifiersCollection(sqlContext);
				try
				{
					systemSchemaNames.AddIdentifier("SYS");
					systemSchemaNames.AddIdentifier("SYSTEM");

					// the additional system schemas:
					systemSchemaNames.AddIdentifier("OUTLN");
					systemSchemaNames.AddIdentifier("WMSYS");
					systemSchemaNames.AddIdentifier("CTXSYS");
					systemSchemaNames.AddIdentifier("ORDSYS");
					systemSchemaNames.AddIdentifier("XDB");
					systemSchemaNames.AddIdentifier("MDSYS");
					systemSchemaNames.AddIdentifier("TSMSYS");
					systemSchemaNames.AddIdentifier("LBACSYS");

					// Tables
					// we AVOID TO INCLUDE TABLE_NAME TO THE QUERY, because it's case sensitive and may differ from identifier in SELECT..
					if( Helpers.IsQualifiedNameEmpty(database) )
					{
						// select * from (
						//   select ...
						// ) where ( global_table_filter_expression );
						// The following labels: tables, views, columns are using for func MetadataFilter.ValidateMetadataName()
						metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
						// The outer select * from (...) tables lets the filter macro refer to the
						// subquery's column names. The (+) outer joins keep tables that have no
						// row in all_tab_comments, whose COMMENTS is then null.
						metaDataObjectFetcher.Query = "select * from (" +
							"select t.owner as owner, t.table_name as table_name, c.comments as comments " +
							"from all_tables t, all_tab_comments c where " +
							"(t.owner=c.owner(+))and(t.table_name=c.table_name(+)) " +
							") tables where (" + Helpers.strTableFilterMacro + ")";

						metaDataObjectFetcher.MetadataFilter = metadataFilter;
						metaDataObjectFetcher.SchemaFieldName = "OWNER";
						metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
						metaDataObjectFetcher.LongDescriptionFieldName = "COMMENTS";
						metaDataObjectFetcher.SystemSchemaNames = systemSchemaNames;
						metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataTable);

						// Validate query
						if( !metaDataObjectFetcher.ValidateQuery() )
							return result;

						metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
						result = true;

						// Views
						metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
						// Views follow the same wrapper pattern, labelled views, with
						// all_tab_comments joined on the view name.
						metaDataObjectFetcher.Query = "select * from ("+
							"select t.owner as owner, t.view_name as view_name, c.comments as comments " +
							"from all_views t, all_tab_comments c where " +
							"(t.owner=c.owner(+))and(t.view_name=c.table_name(+)) " +
							") views where (" + Helpers.strViewFilterMacro + ")";

						metaDataObjectFetcher.MetadataFilter = metadataFilter;
						metaDataObjectFetcher.SchemaFieldName = "OWNER";
						metaDataObjectFetcher.NameFieldName = "VIEW_NAME";
						metaDataObjectFetcher.LongDescriptionFieldName = "COMMENTS";
						metaDataObjectFetcher.SystemSchemaNames = systemSchemaNames;
						metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataView);

						metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);

						// Synonyms
						metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
						// Only synonyms whose target appears in all_objects as a table, view or
						// synonym are loaded. DB_LINK, TABLE_OWNER and TABLE_NAME are mapped as
						// the referenced database, schema and name.
						metaDataObjectFetcher.Query = "select * from ("+
							"select s.owner, s.synonym_name, s.table_owner, s.table_name, s.db_link from all_synonyms s, all_objects o "+
							"where s.table_owner=o.owner and s.table_name=o.object_name and o.object_type in ('TABLE','VIEW','SYNONYM'))"+
							" where ("+Helpers.strSynonymFilterMacro+")";

						metaDataObjectFetcher.MetadataFilter = metadataFilter;
						metaDataObjectFetcher.SchemaFieldName = "OWNER";
						metaDataObjectFetcher.NameFieldName = "SYNONYM_NAME";
						metaDataObjectFetcher.ReferencedDatabaseFieldName = "DB_LINK";
						metaDataObjectFetcher.ReferencedSchemaFieldName = "TABLE_OWNER";
						metaDataObjectFetcher.ReferencedNameFieldName = "TABLE_NAME";
						metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataSynonym);
						metaDataObjectFetcher.SystemSchemaNames = systemSchemaNames;

						metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);

						// Pipelined functions are not read below version 9; the default of 11 from
						// a failed version probe lets this step run. result is already true here,
						// because tables loaded.
						if (CalcServerVersionOracle(sqlContext.MetadataProvider) < 9) // no pipelined in oracle8
							return result;

						// Functions and Procedures
						metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
						// Rows in all_procedures whose pipelined value is not NO are pipelined
						// functions. A null procedure_name keeps stand-alone objects and drops
						// package members, and distinct removes repeated owner and name pairs.
						metaDataObjectFetcher.Query = "select * from ("+
							"select distinct owner, object_name from all_procedures where pipelined<>'NO' and procedure_name is null)"+
							" where ("+Helpers.strProcedureFilterMacro+")";

						metaDataObjectFetcher.MetadataFilter = metadataFilter;
						metaDataObjectFetcher.SchemaFieldName = "OWNER";
						metaDataObjectFetcher.NameFieldName = "OBJECT_NAME";
						metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataProcedure);
						metaDataObjectFetcher.SystemSchemaNames = systemSchemaNames;

						metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
					}
					else
					{
						// Two shapes are accepted: an empty name with a non-empty DBLink, or a
						// single identifier without a DBLink, which is taken as the link name. Any
						// other shape loads nothing and returns false.
						if( database != null && (database.Count == 0 && database.DBLink != null && !database.DBLink.IsEmpty() ||
							database.Count == 1 && database.DBLink == null && database[0] is AstTokenIdentifier) )
						{
							// Tables
							systemSchemaNames.AddIdentifier("\"sys\"");
							systemSchemaNames.AddIdentifier("\"System\"");
							// the additional system schemas:
							systemSchemaNames.AddIdentifier("\"outln\"");
							systemSchemaNames.AddIdentifier("\"wmsys\"");
							systemSchemaNames.AddIdentifier("\"ctxsys\"");
							systemSchemaNames.AddIdentifier("\"ordsys\"");
							systemSchemaNames.AddIdentifier("\"xdb\"");
							systemSchemaNames.AddIdentifier("\"mdsys\"");
							systemSchemaNames.AddIdentifier("\"tsmsys\"");
							systemSchemaNames.AddIdentifier("\"lbacsys\"");
							systemSchemaNames.AddIdentifier("information_schema");
							// For the single-identifier shape, a clone is made, its first
							// identifier becomes the DBLink, and ExtractName runs on the clone, so
							// the caller's name is left untouched. finally disposes the clone
							// because localDatabase then differs from database.
							if( database.Count == 1 && database.DBLink == null && database[0] is AstTokenIdentifier )
							{
								localDatabase = database.Clone(sqlContext);
								localDatabase.DBLink = (AstTokenIdentifier)localDatabase[0];
								localDatabase.ExtractName();
							}
							else
								localDatabase = database;

							// select * from (
							//   select ...
							// ) where ( global_table_filter_expression );
							// The following labels: tables, views, columns are using for func MetadataFilter.ValidateMetadataName()
							metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
							// The link follows @ in the server's identifier form, so a link named
							// remote reads all_tables@remote. The filter macro is appended
							// directly, with no subquery wrapper and no comment join.
							metaDataObjectFetcher.Query = "select * from all_tables@" + localDatabase.DBLink.SimpleSQL(sqlContext.SQLBuilderExpressionForServer)
								+ " where "+Helpers.strTableFilterMacro;

							metaDataObjectFetcher.MetadataFilter = metadataFilter;
							metaDataObjectFetcher.SchemaFieldName = "OWNER";
							metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
							metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataTable);
							metaDataObjectFetcher.SystemSchemaNames = systemSchemaNames;

							// Validate query
							if( !metaDataObjectFetcher.ValidateQuery() )
								return result;

							// localDatabase, the form with the link set, is passed to LoadMetadata
							// in place of the caller's name.
							metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, localDatabase);
							result = true;

							// Views
							metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
							// Views are read through the same link and, unlike the local branch,
							// are validated before loading.
							metaDataObjectFetcher.Query = "select * from all_views@" + localDatabase.DBLink.SimpleSQL(sqlContext.SQLBuilderExpressionForServer)
								+ " where "+Helpers.strViewFilterMacro;

							metaDataObjectFetcher.MetadataFilter = metadataFilter;
							metaDataObjectFetcher.SchemaFieldName = "OWNER";
							metaDataObjectFetcher.NameFieldName = "VIEW_NAME";
							metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataView);
							metaDataObjectFetcher.SystemSchemaNames = systemSchemaNames;
							// Validate query
							if( !metaDataObjectFetcher.ValidateQuery() )
								return result;

							metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, localDatabase);
						}
					}
				}
				finally
				{
					// Disposes only what this method created: the clone, never the caller's
					// database, and the system schema list.
					if( localDatabase != null && localDatabase != database )
						localDatabase.Dispose();
					systemSchemaNames.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Builds Oracle foreign-key relations by hand in three passes: read the R, P and U
		/// constraints, attach their columns, then link each R constraint to the constraint it
		/// references. Parent tables are looked up in metadataContainer, so relations are made only
		/// for tables already loaded there.
		/// </summary>
		public static bool LoadMetadataRelationsOracle(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			ConstraintsList list = new ConstraintsList();
			Constraint constr;
			ConstraintColumn constrCol;
			IDataReader myQuery = null;
			string sCType;
			bool result = false;

			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				string strQry = "select owner, constraint_name, constraint_type, r_owner, r_constraint_name from all_constraints where (constraint_type in ('R','P','U'))";

				try
				{
					// Only this first query is guarded, and it returns false if it throws. The
					// second query below has no catch, so its exceptions reach the caller.
					myQuery = sqlContext.MetadataProvider.ExecSQL(strQry, false);
				}
				catch
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
					return false;
				}
				int ordinalOwner = myQuery.GetOrdinal("Owner");
				int ordinalConstraint_name = myQuery.GetOrdinal("constraint_name");
				int ordinalConstraint_type = myQuery.GetOrdinal("constraint_type");
				int ordinalR_owner = myQuery.GetOrdinal("r_owner");
				int ordinalR_constraint_name = myQuery.GetOrdinal("r_constraint_name");
				while( myQuery.Read() )
				{
					// This type test repeats the WHERE filter. R rows get ROwner and RName from
					// r_owner and r_constraint_name; P and U rows, where those columns are null,
					// get empty identifiers.
					sCType = Convert.ToString(myQuery.GetValue(ordinalConstraint_type));
					if( sCType == "R" || sCType == "P" || sCType == "U" )
					{
						// Fill list of contraints
						constr = new Constraint();
						// The constraint is added to the list before its fields are set;
						// FindConstraint later matches on Owner and Name.
						list.Add(constr);
						constr.Owner = new AstTokenIdentifier(sqlContext, Convert.ToString(myQuery.GetValue(ordinalOwner)), true);
						constr.Name = new AstTokenIdentifier(sqlContext, Convert.ToString(myQuery.GetValue(ordinalConstraint_name)), true);
						constr.ConstraintType = sCType;
						constr.ROwner = new AstTokenIdentifier(sqlContext,
							myQuery.IsDBNull(ordinalR_owner) ? "" : Convert.ToString(myQuery.GetValue(ordinalR_owner)), true);
						constr.RName = new AstTokenIdentifier(sqlContext,
							myQuery.IsDBNull(ordinalR_constraint_name) ? "" : Convert.ToString(myQuery.GetValue(ordinalR_constraint_name)), true);
					}
				}

				// The first reader is closed before the second query runs, so only one reader is
				// open at a time.
				if( !myQuery.IsClosed )
					myQuery.Close();

				// Fill columns for each contraint
				strQry = "select owner, constraint_name, table_name, column_name, position from all_cons_columns "+
					"order by owner, constraint_name, table_name, position";
				// The column query is ordered by position, so each constraint's Columns list is
				// filled in key order; the pairing loop below relies on that order.
				myQuery = sqlContext.MetadataProvider.ExecSQL(strQry, false);
				ordinalOwner = myQuery.GetOrdinal("owner");
				ordinalConstraint_name = myQuery.GetOrdinal("constraint_name");
				int ordinalTable_name = myQuery.GetOrdinal("table_name");
				int ordinalColumn_name = myQuery.GetOrdinal("column_name");
				int ordinalPosition = myQuery.GetOrdinal("position");
				while( myQuery.Read() )
				{
					// Rows with a null position are skipped. Rows whose constraint was not read in
					// the first pass find no match and are dropped.
					if( !myQuery.IsDBNull(ordinalPosition) )
					{
						AstTokenIdentifier tOwner = new AstTokenIdentifier(sqlContext, Convert.ToString(myQuery.GetValue(ordinalOwner)), true);
						AstTokenIdentifier tConsName = new AstTokenIdentifier(sqlContext, Convert.ToString(myQuery.GetValue(ordinalConstraint_name)), true);
						constr = list.FindConstraint(tOwner, tConsName);
						if( constr != null )
						{
							constrCol = new ConstraintColumn();
							constr.Columns.Add(constrCol);
							constrCol.Owner = tOwner;
							constrCol.Name = tConsName;
							constrCol.TableName = new AstTokenIdentifier(sqlContext, Convert.ToString(myQuery.GetValue(ordinalTable_name)), true);
							constrCol.ColName = new AstTokenIdentifier(sqlContext, Convert.ToString(myQuery.GetValue(ordinalColumn_name)), true);
							constrCol.Pos = Convert.ToInt32(myQuery.GetValue(ordinalPosition));
						}
					}
				}
				if( !myQuery.IsClosed )
					myQuery.Close();

				// Build relations
				for( int iConstr = 0; iConstr < list.Count; iConstr++ )
				{
					// Each listed constraint is used only when it is of type R and both reference
					// parts are set; fkConstr is the constraint that it names through ROwner and
					// RName.
					Constraint pkConstr = (Constraint)list[iConstr], fkConstr;
					if( pkConstr.ConstraintType == "R" && pkConstr.ROwner != null && !String.IsNullOrEmpty(pkConstr.ROwner.Token)
						&& pkConstr.RName != null && !String.IsNullOrEmpty(pkConstr.RName.Token) )
					{
						// We have found referenced key
						fkConstr = list.FindConstraint(pkConstr.ROwner, pkConstr.RName);
						// Both constraints need the same non-zero column count so that columns can
						// be paired by index. The parent table is found from the referenced
						// constraint's first column (table name and owner), and the R constraint's
						// first column gives the child table and schema.
						if( fkConstr != null && pkConstr.Columns.Count > 0 && pkConstr.Columns.Count == fkConstr.Columns.Count )
						{
							// Find parent table
							MetadataObject parentTable = metadataContainer.FindObjectByName(
								((ConstraintColumn)fkConstr.Columns[0]).TableName,
								((ConstraintColumn)fkConstr.Columns[0]).Owner,
								null);
							if( parentTable != null )
							{
								MetadataRelation relation = parentTable.Relations.Add();
								relation.ChildName = ((ConstraintColumn)pkConstr.Columns[0]).TableName;
								relation.ChildSchema = ((ConstraintColumn)pkConstr.Columns[0]).Owner;
								// Connect table fields
								for( int iCol = 0; iCol < fkConstr.Columns.Count; iCol++ )
								{
									// Key and child fields are added in pairs, in list order; for
									// example, a two-column key gives KeyFields A, B matched with
									// ChildFields X, Y.
									relation.KeyFields.Add(((ConstraintColumn)fkConstr.Columns[iCol]).ColName);
									relation.ChildFields.Add(((ConstraintColumn)pkConstr.Columns[iCol]).ColName);
								}
								// The new relation is last in the collection. If FindRelation
								// reports a match at an earlier index, the relation just added
								// duplicates it and is removed.
								if( relation.Relations.FindRelation(relation.KeyFields, relation.ChildSchema, relation.ChildName, relation.ChildFields, null) < relation.Relations.Count - 1 )
									relation.Relations.Remove(relation);
							}
						}
					}
				}

				// result is true once all three passes finish, even if no relation was built.
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Lists Oracle schemas as the user names in ALL_USERS, only when fromDatabase is empty; a
		/// named database returns false with nothing loaded.
		/// </summary>
		public static bool GetSchemasListOracle(BaseSQLContext sqlContext, SQLIdentifiersCollection schemasList,
			SQLQualifiedName fromDatabase)
		{
			MetadataSchemasFetcherFromQuery metaDataSchemaFetcher; 
			bool result = false;
			if( sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(fromDatabase) )
			{
				metaDataSchemaFetcher = new MetadataSchemasFetcherFromQuery(sqlContext);
				metaDataSchemaFetcher.Query = "select USERNAME from ALL_USERS order by USERNAME";
				metaDataSchemaFetcher.NameFieldName = "USERNAME";

				// Validate query
				if( !metaDataSchemaFetcher.ValidateQuery() )
					return false;

				metaDataSchemaFetcher.LoadSchemas(schemasList);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Reads the CORE line of the version banner, skips leading separators, and parses the
		/// digits found there as the major version. A missing column, failed query, non-numeric
		/// text or any exception gives serverVersionOracleDefault.
		/// </summary>
		public static int CalcServerVersionOracle(BaseMetadataProvider metadataProvider)
		{
			int result;
			IDataReader myQuery = null;

			if( metadataProvider != null && metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select BANNER from SYS.V_$VERSION where BANNER like 'CORE%'", false);
					myQuery.Read();
					int ordinalBanner = myQuery.GetOrdinal("BANNER");
					if( ordinalBanner != -1 )
					{
						try
						{
							string s = Convert.ToString(myQuery.GetValue(ordinalBanner));
							int iPos = 0;
							Helpers.SkipSeparators(s, ref iPos);
							if( !Int32.TryParse(Helpers.GetDigits(s, ref iPos), out result) )
								result = serverVersionOracleDefault;
						}
						catch
						{
							result = serverVersionOracleDefault;
						}
					}
					else
						result = serverVersionOracleDefault;
				}
				catch
				{
					result = serverVersionOracleDefault;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				result = serverVersionOracleDefault;
			return result;
		}
		#endregion

		#region Access
		/// <summary>
		/// Selects an Access-style #...# date literal. Servers that do not understand it throw and
		/// give No; a non-null value gives Yes; a null value gives Maybe; no row or a missing
		/// column gives No.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsMSAccess(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider != null && metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select #01/01/01# as AccessDate", false);
					if( myQuery != null && myQuery.Read() && myQuery.GetOrdinal("AccessDate") >= 0 )
					{
						if( myQuery.IsDBNull(myQuery.GetOrdinal("AccessDate")) )
							return SyntaxSupportsConectedServer.Maybe;
						else
							return SyntaxSupportsConectedServer.Yes;
					}
					else
						return SyntaxSupportsConectedServer.No;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}
		#endregion
		#region PostgreSQL
		/// <summary>
		/// Casts version() to char(10), so only its first ten characters are compared with
		/// PostgreSQL. The reference to pg_catalog.pg_class makes servers without that catalog
		/// throw, which gives No; any other text gives Maybe. The provider must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsPostgreSQL(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select cast(version() as char(10)), (select 1 from pg_catalog.pg_class) as t", false);
					if( myQuery != null && myQuery.Read() && Convert.ToString(myQuery.GetValue(0)) == "PostgreSQL" )
						return SyntaxSupportsConectedServer.Yes;
					else
						return SyntaxSupportsConectedServer.Maybe;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Connects, then returns current_database() as a new one-part name, or null on any
		/// failure.
		/// </summary>
		public static SQLQualifiedName GetDefaultDatabaseNamePostgreSQL(BaseSQLContext sqlContext)
		{
			SQLQualifiedName result = null;
			IDataReader myQuery = null;
			if (sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL)
			{
				sqlContext.MetadataProvider.Connect();
				try
				{
					myQuery = sqlContext.MetadataProvider.ExecSQL("select current_database()", false);
					if (myQuery.Read())
					{
						result = new SQLQualifiedName(sqlContext);
						result.AddName(Convert.ToString(myQuery.GetValue(0)), true);
					}
				}
				catch
				{
				}
				finally
				{
					if (myQuery != null && !myQuery.IsClosed)
						myQuery.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// current_schemas(true) includes the implicit schemas as well as the search path. The
		/// array is joined with ; on the server and split back in C#, so pg_catalog;public adds two
		/// identifiers in that order.
		/// </summary>
		public static bool GetDefaultSchemaNamesPostgreSQL(BaseSQLContext sqlContext,
			SQLIdentifiersCollection defaultSchemaNames)
		{
			IDataReader myQuery;
			bool result = false;
			if (sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL)
			{
				try
				{
					myQuery = sqlContext.MetadataProvider.ExecSQL("select array_to_string(current_schemas(true),';')", false);
					try
					{
						if (myQuery.Read())
						{
							String[] schemas = Convert.ToString(myQuery.GetValue(0)).Split(new char[] { ';' });
							foreach (String schema in schemas)
							{
								defaultSchemaNames.AddIdentifier(schema);
							}
							// true only when a row was read. Exceptions, including those from the
							// inner finally, are swallowed by the outer catch and leave false.
							result = true;
						}
					}
					finally
					{
						if (myQuery != null && !myQuery.IsClosed)
							myQuery.Close();
					}
				}
				catch
				{
				}
			}

			return result;
		}

		/// <summary>
		/// Loads PostgreSQL tables (relkind r) and views (relkind v) from pg_class joined to
		/// pg_namespace, only when no database is named. Other relation kinds fail both outer
		/// conditions and are not returned.
		/// </summary>
		public static bool LoadMetadataObjectsPostgreSQL(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			PostgreSQLMetadataObjectFetcherFromQuery metaDataObjectFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			// Postgre 7.x doesn't database names
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(database) 
				&& sqlContext.IsTableExists("pg_catalog.pg_class") )
			{
				metaDataObjectFetcher = new PostgreSQLMetadataObjectFetcherFromQuery(sqlContext);

				// The outer where applies the view filter macro to v rows and the table filter
				// macro to r rows, so each filter sees only its own kind.
				metaDataObjectFetcher.Query = "select * from (select ns.nspname as SCHEMANAME, c.relname as TABLENAME, " +
					"c.relkind as TABLETYPE " +
					"  from pg_catalog.pg_class c" +
					"    inner join pg_catalog.pg_namespace ns on c.relnamespace=ns.oid"+
					") q where (q.TABLETYPE='v' and "+Helpers.strViewFilterMacro+") or "+
					"  (q.TABLETYPE='r' and "+Helpers.strTableFilterMacro+")";

				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataTable);
				metaDataObjectFetcher.SchemaFieldName = "SCHEMANAME";
				metaDataObjectFetcher.NameFieldName = "TABLENAME";
				metaDataObjectFetcher.TypeFieldName = "TABLETYPE";
				// Single-letter relkind codes map to views and tables; pg_catalog and
				// information_schema objects are marked as system objects.
				metaDataObjectFetcher.ViewType = new string[] { "v" };
				metaDataObjectFetcher.TableType = new string[] { "r" };
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("pg_catalog");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("information_schema");
				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Loads PostgreSQL foreign keys from pg_constraint. A named database other than the
		/// current one returns false at once, because the query reads only the current database's
		/// catalog.
		/// </summary>
		public static bool LoadMetadataRelationsPostgreSQL(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			bool result = false;
			MetadataRelationsFetcherFromQuery metadataRelationsFetcher;
			SQLQualifiedName defaultDatabaseName = GetDefaultDatabaseNamePostgreSQL(sqlContext);
			if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
				return false;

			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL
				&& sqlContext.IsTableExists("INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS")
				&& sqlContext.IsTableExists("INFORMATION_SCHEMA.KEY_COLUMN_USAGE") )
			{
				metadataRelationsFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
				// conrelid, the constrained table, supplies the PK_ columns, and confrelid, the
				// referenced table, supplies the FK_ columns. Each constraint is one row: its
				// column names are collected from pg_attribute by testing attnum against conkey or
				// confkey and joined with ;.
				metadataRelationsFetcher.Query = @"select
                    current_database() as PK_TABLE_DATABASE,
					kn.nspname as PK_TABLE_SCHEMA,
					kt.relname as PK_TABLE_NAME,
					array_to_string(ARRAY(select attname from pg_catalog.pg_attribute where attrelid=kt.oid and ARRAY[attnum] <@ c.conkey),';') as pk_field_name,
                    current_database() as FK_TABLE_DATABASE,
					fn.nspname as FK_TABLE_SCHEMA,
					ft.relname as FK_TABLE_NAME,
					array_to_string(ARRAY(select attname from pg_catalog.pg_attribute where attrelid=ft.oid and ARRAY[attnum] <@ c.confkey),';') as fk_field_name
				from pg_catalog.pg_constraint c
					inner join pg_catalog.pg_class kt on c.conrelid=kt.oid
					inner join pg_catalog.pg_namespace kn on kt.relnamespace=kn.oid
					inner join pg_catalog.pg_class ft on c.confrelid=ft.oid
					inner join pg_catalog.pg_namespace fn on ft.relnamespace=fn.oid
				where c.contype='f'";

				metadataRelationsFetcher.PkDatabaseFieldName = "PK_TABLE_DATABASE";
				metadataRelationsFetcher.PkSchemaFieldName = "PK_TABLE_SCHEMA";
				metadataRelationsFetcher.PkNameFieldName = "PK_TABLE_NAME";
				metadataRelationsFetcher.PkFieldName = "PK_FIELD_NAME";
				metadataRelationsFetcher.FkDatabaseFieldName = "FK_TABLE_DATABASE";
				metadataRelationsFetcher.FkSchemaFieldName = "FK_TABLE_SCHEMA";
				metadataRelationsFetcher.FkNameFieldName = "FK_TABLE_NAME";
				metadataRelationsFetcher.FkFieldName = "FK_FIELD_NAME";
				// Because each row carries a whole ;-joined column list, FieldsSeparator is set
				// and no ordinal field is mapped.
				metadataRelationsFetcher.FieldsSeparator = ";";

				// Validate query
				if( !metadataRelationsFetcher.ValidateQuery() )
					return false;

				metadataRelationsFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Lists every namespace from pg_namespace for the current database only; a named
		/// fromDatabase returns false.
		/// </summary>
		public static bool GetSchemaListPostgreSQL(BaseSQLContext sqlContext, SQLIdentifiersCollection schemasList,
			SQLQualifiedName fromDatabase)
		{
			MetadataSchemasFetcherFromQuery metaDataSchemaFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(fromDatabase) )
			{
				metaDataSchemaFetcher = new MetadataSchemasFetcherFromQuery(sqlContext);
				metaDataSchemaFetcher.Query = "select nspname as name from pg_catalog.pg_namespace order by name";
				metaDataSchemaFetcher.NameFieldName = "NAME";

				// Validate query
				if( !metaDataSchemaFetcher.ValidateQuery() )
					return false;

				metaDataSchemaFetcher.LoadSchemas(schemasList);
				result = true;
			}
			return result;
		}
		#endregion

		#region Firebird
		/// <summary>
		/// Any reader from the rdb$relations system table gives Yes and a thrown statement gives
		/// No. The provider must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsFirebird(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select * from rdb$relations", false);
					if( myQuery != null )
						return SyntaxSupportsConectedServer.Yes;
					else
						return SyntaxSupportsConectedServer.No;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Loads Firebird tables, views and procedures from the RDB$ system tables, only when no
		/// database is named. A relation is a view when RDB$VIEW_BLR is set and a table otherwise.
		/// </summary>
		public static bool LoadMetadataObjectsFirebird(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataObjectFetcherFromQuery metaDataObjectFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(database)
				&& sqlContext.IsTableExists("rdb$relations") )
			{
				// Tables
				metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);

				// The following labels: tables, views, columns are using for func MetadataFilter.ValidateMetadataName()
				metaDataObjectFetcher.Query = "select rdb$relation_name table_name, rdb$system_flag table_system "+
					"from rdb$relations where rdb$view_blr is null";

				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataTable);
				metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
				// It seems Firebird doesn't support table type, but to know that table is system we can check FLAG field
				metaDataObjectFetcher.SystemFieldName = "TABLE_SYSTEM";
				// Rows whose system flag equals 1 are treated as system objects; TrimSpaces
				// removes the trailing blanks of the fixed-width name columns.
				metaDataObjectFetcher.SystemFieldValue = 1;
				metaDataObjectFetcher.TrimSpaces = true;

				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;

				// Views
				metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
				metaDataObjectFetcher.Query = "select rdb$relation_name table_name, rdb$system_flag table_system "+
					"from rdb$relations where rdb$view_blr is not null";

				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataView);
				metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
				// It seems Firebird doesn't support table type, but to know that table is system we can check FLAG field
				metaDataObjectFetcher.SystemFieldName = "TABLE_SYSTEM";
				metaDataObjectFetcher.SystemFieldValue = 1;
				metaDataObjectFetcher.TrimSpaces = true;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);

				// Stored Procedures
				if (sqlContext.IsTableExists("RDB$PROCEDURES"))
				{
					// Procedures are loaded only when RDB$PROCEDURES exists, without
					// ValidateQuery, and all of them become MetadataProcedure.
					metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
					metaDataObjectFetcher.Query = "select RDB$PROCEDURE_NAME as TABLE_NAME from RDB$PROCEDURES";

					metaDataObjectFetcher.MetadataFilter = metadataFilter;
					metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataProcedure);
					metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
					metaDataObjectFetcher.TrimSpaces = true;

					metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				}
			}
			return result;
		}

		/// <summary>
		/// Loads Firebird foreign keys: ct is a foreign-key index whose RDB$FOREIGN_KEY names the
		/// referenced index pt. The index segments of the two are paired by RDB$FIELD_POSITION,
		/// giving one row per key column.
		/// </summary>
		public static bool LoadMetadataRelationsFirebird(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataRelationsFetcherFromQuery metadataRelationsFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(database)
				&& sqlContext.IsTableExists("rdb$indices")
				&& sqlContext.IsTableExists("rdb$index_segments") )
			{
				metadataRelationsFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
				metadataRelationsFetcher.Query = "select " +
					"  pt.RDB$RELATION_NAME as PK_TABLE_NAME," +
					"  pc.RDB$FIELD_NAME as PK_FIELD_NAME," +
					"  ct.RDB$RELATION_NAME as FK_TABLE_NAME," +
					"  cc.RDB$FIELD_NAME as FK_FIELD_NAME," +
					"  cc.RDB$FIELD_POSITION as ORDINAL " +
					"from rdb$indices pt,  "+
					"  rdb$index_segments pc,"+
					"  rdb$indices ct,"+
					"  rdb$index_segments cc "+
					"where pt.RDB$INDEX_NAME=ct.RDB$FOREIGN_KEY"+
					"  and pc.RDB$INDEX_NAME=pt.RDB$INDEX_NAME"+
					"  and cc.RDB$INDEX_NAME=ct.RDB$INDEX_NAME"+
					"  and pc.RDB$FIELD_POSITION=cc.RDB$FIELD_POSITION";

				metadataRelationsFetcher.PkNameFieldName = "PK_TABLE_NAME";
				metadataRelationsFetcher.PkFieldName = "PK_FIELD_NAME";
				metadataRelationsFetcher.FkNameFieldName = "FK_TABLE_NAME";
				metadataRelationsFetcher.FkFieldName = "FK_FIELD_NAME";
				metadataRelationsFetcher.OrdinalFieldName = "ORDINAL";
				// Name columns come back blank-padded, so they are trimmed before tables are
				// matched.
				metadataRelationsFetcher.TrimSpaces = true;

				// Validate query
				if( !metadataRelationsFetcher.ValidateQuery() )
					return false;

				metadataRelationsFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}
		#endregion

		#region DB2
		/// <summary>
		/// A readable SYSIBM.SYSDUMMY1, DB2's one-row dummy table, gives Yes and a thrown statement
		/// gives No. The provider must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsDB2(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select USER as USER_NAME from SYSIBM.SYSDUMMY1", false);
					if( myQuery != null )
						return SyntaxSupportsConectedServer.Yes;
					else
						return SyntaxSupportsConectedServer.No;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Connects, then returns CURRENT_SERVER as a new one-part name when SYSIBM.SYSDUMMY1
		/// exists; otherwise returns null.
		/// </summary>
		public static SQLQualifiedName GetDefaultDatabaseNameDB2(BaseSQLContext sqlContext)
		{
			IDataReader myQuery = null;
			SQLQualifiedName result = null;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && sqlContext.IsTableExists("SYSIBM.SYSDUMMY1") )
			{
				sqlContext.MetadataProvider.Connect();
				try
				{
					// Examples of default database names: DB2, Test
					myQuery = sqlContext.MetadataProvider.ExecSQL("select CURRENT_SERVER as CATALOG_NAME from SYSIBM.SYSDUMMY1", false);
					if( myQuery.Read() )
					{
						result = new SQLQualifiedName(sqlContext);
						result.AddName(Convert.ToString(myQuery.GetValue(0)), false);
					}
				}
				catch
				{
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Adds CURRENT SCHEMA as one identifier. The query runs before the try, so an exception
		/// from it reaches the caller, while read errors after that are swallowed.
		/// </summary>
		public static bool GetDefaultSchemaNamesDB2(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
		{
			IDataReader myQuery = null;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && sqlContext.IsTableExists("SYSIBM.SYSDUMMY1") )
			{
				myQuery = sqlContext.MetadataProvider.ExecSQL("select CURRENT SCHEMA from SYSIBM.SYSDUMMY1", false);
				try
				{
					if( myQuery.Read() )
					{
						AstTokenIdentifier id = defaultSchemaNames.Add();
						id.Token = Convert.ToString(myQuery.GetValue(0));
						// The identifier is marked case-sensitive unless the syntax provider
						// reports csInsensitive.
						id.CaseSensitive = sqlContext.SyntaxProvider.IdentCaseSens != IdentCaseSensitivity.Insensitive;
						result = true;
					}
				}
				catch
				{
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Loads DB2 tables, views and synonyms in one query over sysibm.systables, then table
		/// functions from sysibm.sysroutines. The database prefix follows the usual rule, compared
		/// against CURRENT_SERVER.
		/// </summary>
		public static bool LoadMetadataObjectsDB2(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataObjectFetcherFromQuery metaDataObjectFetcher;
			string strDBName;
			SQLQualifiedName defaultDatabaseName;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && sqlContext.IsTableExists("sysibm.systables") )
			{
				defaultDatabaseName = GetDefaultDatabaseNameDB2(sqlContext);

				if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
					strDBName = database.QualifiedName + ".";
				else
					strDBName = "";

				// Tables
				metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);

				// The casts give the fetcher fixed types. Each TYPE group is tested with its own
				// filter macro, so tables, views and synonyms are filtered separately. BASE_SCHEMA
				// and BASE_NAME hold the referenced schema and name, and for fetch only opens a
				// read-only cursor.
				metaDataObjectFetcher.Query = @"select * from
  (select
    cast(creator as varchar(254)) as TABLE_SCHEMA,
    cast(name as varchar(254)) as TABLE_NAME,
    cast(type as char(1)) as TABLE_TYPE,
    cast(base_schema as varchar(254)) as REF_TABLE_SCHEMA,
    cast(base_name as varchar(254)) as REF_TABLE_NAME
   from " + strDBName + @"sysibm.systables) as q
 where
 (TABLE_TYPE in ('H','L','P','T','U')) and (" + Helpers.strTableFilterMacro + @") or
 (TABLE_TYPE in ('V','W','S','M')) and (" + Helpers.strViewFilterMacro + @") or
 (TABLE_TYPE in ('N','A')) and (" + Helpers.strSynonymFilterMacro + ") for fetch only";

				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.SchemaFieldName = "TABLE_SCHEMA";
				metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
				metaDataObjectFetcher.TypeFieldName = "TABLE_TYPE";
				metaDataObjectFetcher.ReferencedSchemaFieldName = "REF_TABLE_SCHEMA";
				metaDataObjectFetcher.ReferencedNameFieldName = "REF_TABLE_NAME";
				metaDataObjectFetcher.TableType = new string[] {"H", "L", "P", "T", "U"}; // "H" and "L" TABLE types are not in DB2 documentation, but it's a hint - it seems it is possible to create tables of such types
				metaDataObjectFetcher.ViewType = new string[] { "V", "W", "S", "M" };
				metaDataObjectFetcher.SynonymType = new string[] { "N", "A" };
				metaDataObjectFetcher.TrimSpaces = true;

				// Objects owned by these catalog schemas are treated as system objects. The same
				// names are added again to the routine fetcher below because each fetcher has its
				// own list.
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("syscat");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysfun");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysibm");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysstat");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysproc");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("systools");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysibmadm");

				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;

				// Functions and Procedures
				if (sqlContext.IsTableExists("sysibm.sysroutines"))
				{
					metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
					// routinetype F with function_type T selects table functions. This query reads
					// the current database's catalog even when a prefix was built above.
					metaDataObjectFetcher.Query = "select * from sysibm.sysroutines "
						+ "where routinetype = 'F' and function_type = 'T' and (" + Helpers.strProcedureFilterMacro + ")";

					metaDataObjectFetcher.MetadataFilter = metadataFilter;
					metaDataObjectFetcher.DefaultObjectClass = typeof(MetadataProcedure);
					metaDataObjectFetcher.SchemaFieldName = "ROUTINESCHEMA";
					metaDataObjectFetcher.NameFieldName = "ROUTINENAME";
					metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("syscat");
					metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysfun");
					metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysibm");
					metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysstat");
					metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysproc");
					metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("systools");
					metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sysibmadm");

					metaDataObjectFetcher.TrimSpaces = true;

					metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				}
			}

			return result;
		}

		/// <summary>
		/// Loads DB2 foreign keys from sysibm.sqlforeignkeys when that table exists. Rows are
		/// ordered by both tables and then by KEY_SEQ, which becomes the column ordinal.
		/// </summary>
		public static bool LoadMetadataRelationsDB2(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			string strDBName;
			MetadataRelationsFetcherFromQuery metaDataRelFetcher;
			SQLQualifiedName defaultDatabaseName;
			bool result = false;
			// DB2 75 doesn't support sqlforeignkeys and sqlprimarykeys in SYSIBM schema
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL
				&& sqlContext.IsTableExists("sysibm.sqlforeignkeys") )
			{
				defaultDatabaseName = GetDefaultDatabaseNameDB2(sqlContext);

				if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
					strDBName = database.QualifiedName + ".";
				else
					strDBName = "";

				// db2 69: db2 returns weird data relations when we have self referenced table,
				//  becase it returns from this table no only foreign keys, but also all system tables
				//  in default database.
				metaDataRelFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
				// The where clause drops rows whose primary and foreign sides share schema, table
				// and column, so a self-reference between different columns of one table still
				// passes.
				metaDataRelFetcher.Query = "select * from " + strDBName + "sysibm.sqlforeignkeys where pktable_schem <> fktable_schem or pktable_name <> fktable_name or pkcolumn_name <> fkcolumn_name order by pktable_schem, pktable_name, fktable_schem, fktable_name, key_seq";

				metaDataRelFetcher.PkSchemaFieldName = "PKTABLE_SCHEM";
				metaDataRelFetcher.PkNameFieldName = "PKTABLE_NAME";
				metaDataRelFetcher.PkFieldName = "PKCOLUMN_NAME";
				metaDataRelFetcher.FkSchemaFieldName = "FKTABLE_SCHEM";
				metaDataRelFetcher.FkNameFieldName = "FKTABLE_NAME";
				metaDataRelFetcher.FkFieldName = "FKCOLUMN_NAME";
				metaDataRelFetcher.OrdinalFieldName = "KEY_SEQ";

				// Validate query
				if( !metaDataRelFetcher.ValidateQuery() )
					return false;

				metaDataRelFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Lists schemas from SYSCAT.SCHEMATA, only for the current database.
		/// </summary>
		public static bool GetSchemaListDB2(BaseSQLContext sqlContext, SQLIdentifiersCollection schemasList,
			SQLQualifiedName fromDatabase)
		{
			MetadataSchemasFetcherFromQuery metaDataSchemaFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(fromDatabase) )
			{
				metaDataSchemaFetcher = new MetadataSchemasFetcherFromQuery(sqlContext);
				metaDataSchemaFetcher.Query = "select SCHEMANAME as NAME from SYSCAT.SCHEMATA order by NAME";
				metaDataSchemaFetcher.NameFieldName = "NAME";

				// Validate query
				if( !metaDataSchemaFetcher.ValidateQuery() )
					return false;

				metaDataSchemaFetcher.LoadSchemas(schemasList);
				result = true;
			}
			return result;
		}
		#endregion

		#region Sybase
		/// <summary>
		/// Yes when the ASA probe or the ASE probe succeeds, tried in that order. Both probes
		/// swallow their own errors, so this catch only sees failures outside them.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsSybase(BaseMetadataProvider metadataProvider)
		{
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					if( IsConnectedServerIsSybaseASA(metadataProvider) )
						return SyntaxSupportsConectedServer.Yes;
					if( IsConnectedServerIsSybaseASE(metadataProvider) )
						return SyntaxSupportsConectedServer.Yes;
					return SyntaxSupportsConectedServer.No;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Calls xp_msver('CompanyName'); a value containing iAnywhere or Sybase is taken as SQL
		/// Anywhere. CanExecSQL is not checked, and every failure, including a null provider, gives
		/// false.
		/// </summary>
		public static bool IsConnectedServerIsSybaseASA(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			try
			{
				myQuery = metadataProvider.ExecSQL("select xp_msver('CompanyName')", false);
				if( myQuery != null && myQuery.Read() && myQuery.FieldCount > 0
					&& (Convert.ToString(myQuery.GetValue(0)).Contains("iAnywhere")
					|| Convert.ToString(myQuery.GetValue(0)).Contains("Sybase")) )
				{
					return true;
				}
				else
					return false;
			}
			catch
			{
				return false;
			}
			finally
			{
				if( myQuery != null && !myQuery.IsClosed )
					myQuery.Close();
			}
		}

		public static bool IsConnectedServerIsSybaseASE(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			try
			{
				myQuery = metadataProvider.ExecSQL("select @@version", false);
				if( myQuery != null && myQuery.Read() && myQuery.FieldCount > 0
					&& Convert.ToString(myQuery.GetValue(0)).Contains("Adaptive Server Enterprise") )
				{
					return true;
				}
				else
					return false;
			}
			catch
			{
				return false;
			}
			finally
			{
				if( myQuery != null && !myQuery.IsClosed )
					myQuery.Close();
			}
		}


		/// <summary>
		/// Uses the same DB_NAME(DB_ID()) query as SQL Server and connects first. The provider is
		/// used without a null check.
		/// </summary>
		public static SQLQualifiedName GetDefaultDatabaseNameSybase(BaseSQLContext sqlContext)
		{
			IDataReader myQuery = null;
			SQLQualifiedName result = null;
			if( sqlContext.MetadataProvider.CanExecSQL )
			{
				sqlContext.MetadataProvider.Connect();
				try
				{
					myQuery = sqlContext.MetadataProvider.ExecSQL("select DB_NAME(DB_ID())", false);
					if( myQuery.Read() )
					{
						result = new SQLQualifiedName(sqlContext);
						result.AddName(Convert.ToString(myQuery.GetValue(0)), false);
					}
				}
				catch
				{
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Adds the current user name when it can be read, then dbo unless it is already present.
		/// There is no provider check: every error, even from a null provider, is swallowed, and
		/// dbo is still added.
		/// </summary>
		public static bool GetDefaultSchemaNamesSybase(BaseSQLContext sqlContext,
			SQLIdentifiersCollection defaultSchemaNames)
		{
			bool result = false;
			IDataReader myQuery = null;
			try
			{
				myQuery = sqlContext.MetadataProvider.ExecSQL("select user_name()", false);
				if( myQuery.Read() )
				{
					defaultSchemaNames.AddIdentifier( Convert.ToString(myQuery.GetValue(0)));
					result = true;
				}
			}
			catch
			{
			}
			finally
			{
				if( myQuery != null && !myQuery.IsClosed )
					myQuery.Close();
			}

			// Example: a failed user query on an empty collection still returns true, because dbo
			// is added here. false comes only when dbo was already present and no user row was
			// read.
			if( !defaultSchemaNames.ContainsSameIdStr("dbo") )
			{
				defaultSchemaNames.AddIdentifier("dbo");
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Lists databases with sp_databases after making sure a connection is open; any exception
		/// returns false.
		/// </summary>
		public static bool GetDatabaseListSybase(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
		{
			MetadataDatabasesFetcherFromQuery metaDataDBFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				// Sybase 9.0.3 could crash if try returns database list without open database
				if( !sqlContext.MetadataProvider.Connected )
					sqlContext.MetadataProvider.Connect();
				try
				{
					metaDataDBFetcher = new MetadataDatabasesFetcherFromQuery(sqlContext);
					metaDataDBFetcher.Query = "exec sp_databases";
					metaDataDBFetcher.NameFieldName = "DATABASE_NAME";

					// Validate query
					if( !metaDataDBFetcher.ValidateQuery() )
						return false;

					// LoadDatabases runs only after validation, so a rejected query leaves
					// databaseList untouched.
					metaDataDBFetcher.LoadDatabases(databaseList);
					result = true;
				}
				catch
				{
				}
			}
			return result;
		}

		/// <summary>
		/// Loads Sybase tables and views with sp_tables, in the named database when database is not
		/// null. Types map as in the SQL Server loader, and sys and rs_systabgroup are the system
		/// schemas.
		/// </summary>
		public static bool LoadMetadataObjectsSybase(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataObjectFetcherFromQuery metaDataObjectFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider.CanExecSQL )
			{
				// Tables/Views
				metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);
				if( database == null )
					metaDataObjectFetcher.Query = "exec dbo.sp_tables";
				else
					metaDataObjectFetcher.Query = "exec " + database.QualifiedName + ".dbo.sp_tables";

				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.SchemaFieldName = "TABLE_OWNER";
				metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
				metaDataObjectFetcher.TypeFieldName = "TABLE_TYPE";
				metaDataObjectFetcher.TableType = new string[] { "TABLE" };
				metaDataObjectFetcher.SystemTableType = new string[] { "SYSTEM TABLE" };
				metaDataObjectFetcher.ViewType = new string[] { "VIEW" };
				metaDataObjectFetcher.SystemViewType = "SYSTEM VIEW";

				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("sys");
				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("rs_systabgroup");

				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Chooses the relation query by probing the server again, ASA first and then ASE, and
		/// returns false for neither. Each probe runs its own statement.
		/// </summary>
		public static bool LoadMetadataRelationsSybase(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			if (IsConnectedServerIsSybaseASA(sqlContext.MetadataProvider))
				return LoadMetadataRelationsSybaseASA(sqlContext, metadataContainer, metadataFilter, database);
			else if (IsConnectedServerIsSybaseASE(sqlContext.MetadataProvider))
				return LoadMetadataRelationsSybaseASE(sqlContext, metadataContainer, metadataFilter, database);
			else
				return false;
		}

		/// <summary>
		/// Loads ASA foreign keys. The prefix rule is the usual one, compared against
		/// DB_NAME(DB_ID()). Rows are ordered by foreign table and key id, which keeps one key's
		/// columns together.
		/// </summary>
		public static bool LoadMetadataRelationsSybaseASA(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			string strDBName;
			MetadataRelationsFetcherFromQuery metaDataRelFetcher;
			SQLQualifiedName defaultDatabaseName;
			bool result = false;
			if( sqlContext.MetadataProvider.CanExecSQL )
			{
				defaultDatabaseName = GetDefaultDatabaseNameSybase(sqlContext);

				if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
					strDBName = database.QualifiedName + ".";
				else
					strDBName = "";

				metaDataRelFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
				// SYSFKCOL holds one row per column pair of a key. The joins resolve the table,
				// column and owner names of both sides through SYSCOLUMN, SYSTABLE and
				// SYSUSERPERM.
				metaDataRelFetcher.Query = String.Format(@"select
 pktbluser.user_name as PK_SCHEMA_NAME, pktbl.table_name as PK_TABLE_NAME, pkcol.column_name as PK_FIELD_NAME,
 fktbluser.user_name as FK_SCHEMA_NAME, fktbl.table_name as FK_TABLE_NAME, fkcol.column_name as FK_FIELD_NAME,
 fkcols.foreign_key_id as FOREIGN_KEY_ID
from SYSFOREIGNKEY fk
 inner join {0}SYS.SYSFKCOL fkcols on fk.foreign_table_id=fkcols.foreign_table_id and fk.foreign_key_id=fkcols.foreign_key_id
 inner join {0}SYS.SYSCOLUMN pkcol on fk.primary_table_id=pkcol.table_id and fkcols.primary_column_id=pkcol.column_id
 inner join {0}SYS.SYSCOLUMN fkcol on fk.foreign_table_id=fkcol.table_id and fkcols.foreign_column_id =fkcol.column_id
 inner join {0}SYS.SYSTABLE pktbl on fk.primary_table_id=pktbl.table_id
 inner join {0}SYS.SYSUSERPERM pktbluser on pktbluser.user_id=pktbl.creator
 inner join {0}SYS.SYSTABLE fktbl on fk.foreign_table_id=fktbl.table_id
 inner join {0}SYS.SYSUSERPERM fktbluser on fktbluser.user_id=fktbl.creator
order by fk.foreign_table_id, fk.foreign_key_id", strDBName);
				metaDataRelFetcher.PkSchemaFieldName = "PK_SCHEMA_NAME";
				metaDataRelFetcher.PkNameFieldName = "PK_TABLE_NAME";
				metaDataRelFetcher.PkFieldName = "PK_FIELD_NAME";
				metaDataRelFetcher.FkSchemaFieldName = "FK_SCHEMA_NAME";
				metaDataRelFetcher.FkNameFieldName = "FK_TABLE_NAME";
				metaDataRelFetcher.FkFieldName = "FK_FIELD_NAME";
				// FOREIGN_KEY_ID is mapped in place of an ordinal field, so the columns are tied
				// to their key by id rather than by position.
				metaDataRelFetcher.ForeignKeyIdFieldName = "FOREIGN_KEY_ID";

				// Validate query
				if( !metaDataRelFetcher.ValidateQuery() )
					return false;

				metaDataRelFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}


		/// <summary>
		/// Loads ASE foreign keys from dbo.sysreferences, which keeps each key's column pairs in
		/// numbered slots of one row.
		/// </summary>
		public static bool LoadMetadataRelationsSybaseASE(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			string strDBName;
			string strDefaultDB;
			MetadataRelationsFetcherFromQuery metaDataRelFetcher;
			SQLQualifiedName defaultDatabaseName;
			bool result = false;
			if( sqlContext.MetadataProvider.CanExecSQL )
			{
				defaultDatabaseName = GetDefaultDatabaseNameSybase(sqlContext);

				if( !Helpers.IsQualifiedNameEmpty(database) && !Helpers.IsQualifiedNameEmpty(defaultDatabaseName) && !sqlContext.IsQualifiedNamesEqual(database, defaultDatabaseName) )
				{
					strDefaultDB = database.QualifiedName;
					strDBName = strDefaultDB + ".";
				}
				else
				{
					strDefaultDB = "";
					strDBName = "";
				}

				metaDataRelFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
				// The union turns slots 1 to 4 (refkeyN with fokeyN) into separate rows, each only
				// when fokeyN is non-zero, so a two-column key gives two rows with the same
				// constrid. {0} is the prefix, and {1} is the escaped database name used when
				// db_name returns null.
				metaDataRelFetcher.Query = String.Format(@"select
    pk_table_id,
    pk_database_name = isnull(db_name(r.pk_database_id), '{1}'),
    pk_schema_name = user_name(pko.uid),
    pk_table_name = object_name(r.pk_table_id, r.pk_database_id),
    pk_field_name = col_name(r.pk_table_id,r.pk_field_id,r.pk_database_id),
    fk_table_id,
    fk_database_name = isnull(db_name(r.fk_database_id), '{1}'),
    fk_schema_name = user_name(fko.uid),
    fk_table_name = object_name(r.fk_table_id, r.fk_database_id),
    fk_field_name = col_name(r.fk_table_id,r.fk_field_id,r.fk_database_id),
    foreign_key_id
from 
    (
        select pk_database_id = pmrydbid,
            pk_table_id = reftabid,
            pk_field_id=refkey1,
            fk_database_id = frgndbid,
            fk_table_id = tableid,
            fk_field_id=fokey1,
            foreign_key_id=constrid
        from {0}dbo.sysreferences
        where fokey1!=0
        union
        select pmrydbid, reftabid, refkey2, frgndbid, tableid, fokey2, constrid
        from {0}dbo.sysreferences
        where fokey2!=0
        union
        select pmrydbid, reftabid, refkey3, frgndbid, tableid, fokey3, constrid
        from {0}dbo.sysreferences
        where fokey3!=0
        union
        select pmrydbid, reftabid, refkey4, frgndbid, tableid, fokey4, constrid
        from {0}dbo.sysreferences
        where fokey4!=0
    ) r,
    {0}dbo.sysobjects pko,
    {0}dbo.sysobjects fko
where (r.pk_table_id=pko.id)
    and (r.fk_table_id=fko.id)
order by pk_table_id, fk_table_id, foreign_key_id", strDBName, EscapeLiteral(strDefaultDB));

				metaDataRelFetcher.PkDatabaseFieldName = "PK_DATABASE_NAME";
				metaDataRelFetcher.PkSchemaFieldName = "PK_SCHEMA_NAME";
				metaDataRelFetcher.PkNameFieldName = "PK_TABLE_NAME";
				metaDataRelFetcher.PkFieldName = "PK_FIELD_NAME";
				metaDataRelFetcher.FkDatabaseFieldName = "FK_DATABASE_NAME";
				metaDataRelFetcher.FkSchemaFieldName = "FK_SCHEMA_NAME";
				metaDataRelFetcher.FkNameFieldName = "FK_TABLE_NAME";
				metaDataRelFetcher.FkFieldName = "FK_FIELD_NAME";
				metaDataRelFetcher.ForeignKeyIdFieldName = "FOREIGN_KEY_ID";

				// Validate query
				if( !metaDataRelFetcher.ValidateQuery() )
					return false;

				metaDataRelFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;

				// The default name fetched above is disposed once loading is done, since nothing
				// else references it.
				if( defaultDatabaseName != null )
					defaultDatabaseName.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Lists schemas as the names in SYSUSERS, only for the current database.
		/// </summary>
		public static bool GetSchemaListSybase(BaseSQLContext sqlContext, SQLIdentifiersCollection schemasList,
			SQLQualifiedName fromDatabase)
		{
			MetadataSchemasFetcherFromQuery metaDataSchemaFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(fromDatabase) )
			{
				metaDataSchemaFetcher = new MetadataSchemasFetcherFromQuery(sqlContext);
				metaDataSchemaFetcher.Query = "select NAME from SYSUSERS order by NAME";
				metaDataSchemaFetcher.NameFieldName = "NAME";

				// Validate query
				if( !metaDataSchemaFetcher.ValidateQuery() )
					return false;

				metaDataSchemaFetcher.LoadSchemas(schemasList);
				result = true;
			}
			return result;
		}
		#endregion

		#region Informix
		/// <summary>
		/// Any reader from systables gives only Maybe and a thrown statement gives No. The provider
		/// must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsInformix(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select * from systables", false);
					if( myQuery != null )
						return SyntaxSupportsConectedServer.Maybe; // There is not any unique system table in Informix
					else
						return SyntaxSupportsConectedServer.No;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Loads Informix objects from systables, only when no database is named. The
		/// Informix-specific fetcher receives tabtype as the type field, objects owned by INFORMIX
		/// are system objects, and names are trimmed.
		/// </summary>
		public static bool LoadMetadataObjectsInformix(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			InformixMetadataObjectFetcherFromQuery metaDataObjectFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(database)
				&& sqlContext.IsTableExists("systables") )
			{
				metaDataObjectFetcher = new InformixMetadataObjectFetcherFromQuery(sqlContext);

				// The following labels: tables, views, columns are using for func MetadataFilter.ValidateMetadataName()
				metaDataObjectFetcher.Query =  "select tabname as TABLE_NAME, owner as TABLE_OWNER, tabtype as TABLE_TYPE from systables";
				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.SchemaFieldName = "TABLE_OWNER";
				metaDataObjectFetcher.NameFieldName = "TABLE_NAME";
				metaDataObjectFetcher.TypeFieldName = "TABLE_TYPE";
				metaDataObjectFetcher.TrimSpaces = true;

				metaDataObjectFetcher.SystemSchemaNames.AddIdentifier("INFORMIX");

				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Loads Informix foreign keys from five catalog tables, only when no database is named and
		/// all five exist.
		/// </summary>
		public static bool LoadMetadataRelationsInformix(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataRelationsFetcherFromQuery metadataRelationsFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(database)
				&& sqlContext.IsTableExists("syscolumns") && sqlContext.IsTableExists("systables") 
				&& sqlContext.IsTableExists("sysconstraints") && sqlContext.IsTableExists("sysreferences") 
				&& sqlContext.IsTableExists("sysindexes") )
			{
				metadataRelationsFetcher = new MetadataRelationsFetcherFromQuery(sqlContext);
				// For each R constraint, the index's part1 gives the referencing column c, and p
				// is column 1 of the referenced table n. Each constraint therefore gives one row
				// pairing its first index column with the referenced table's first column.
				metadataRelationsFetcher.Query = "select " +
					"  n.owner as PK_SCHEMA_NAME,"+
					"  n.tabname as PK_TABLE_NAME,"+
					"  p.colname as PK_FIELD_NAME,"+
					"  t.owner as FK_SCHEMA_NAME,"+
					"  t.tabname as FK_TABLE_NAME,"+
					"  c.colname as FK_FIELD_NAME,"+
					"  p.colno as ORDINAL "+
					"from syscolumns c,"+
					"  systables t,"+
					"  sysconstraints s,"+
					"  sysreferences r,"+
					"  systables n,"+
					"  sysindexes i,"+
					"  syscolumns p "+
					"where t.tabid = c.tabid"+
					"  AND t.tabid = s.tabid"+
					"  AND s.constrtype = 'R'"+
					"  AND i.idxname = s.idxname"+
					"  AND i.part1 = c.colno"+
					"  AND r.constrid = s.constrid"+ 
					"  AND p.tabid = r.ptabid"+
					"  AND p.colno = 1"+
					"  AND n.tabid = r.ptabid"+
					" ORDER BY t.tabname";

				metadataRelationsFetcher.PkSchemaFieldName = "PK_SCHEMA_NAME";
				metadataRelationsFetcher.PkNameFieldName = "PK_TABLE_NAME";
				metadataRelationsFetcher.PkFieldName = "PK_FIELD_NAME";
				metadataRelationsFetcher.FkSchemaFieldName = "FK_SCHEMA_NAME";
				metadataRelationsFetcher.FkNameFieldName = "FK_TABLE_NAME";
				metadataRelationsFetcher.FkFieldName = "FK_FIELD_NAME";
				metadataRelationsFetcher.OrdinalFieldName = "ORDINAL";
				metadataRelationsFetcher.TrimSpaces = true;

				// Validate query
				if( !metadataRelationsFetcher.ValidateQuery() )
					return false;

				metadataRelationsFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Lists the distinct owners in SYSTABLES as schemas, only for the current database.
		/// </summary>
		public static bool GetSchemaListInformix(BaseSQLContext sqlContext, SQLIdentifiersCollection schemasList,
			SQLQualifiedName fromDatabase)
		{
			MetadataSchemasFetcherFromQuery metaDataSchemaFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider.CanExecSQL && Helpers.IsQualifiedNameEmpty(fromDatabase) )
			{
				metaDataSchemaFetcher = new MetadataSchemasFetcherFromQuery(sqlContext);
				metaDataSchemaFetcher.Query = "select distinct OWNER as NAME from SYSTABLES order by NAME";
				metaDataSchemaFetcher.NameFieldName = "NAME";

				// Validate query
				if( !metaDataSchemaFetcher.ValidateQuery() )
					return false;

				metaDataSchemaFetcher.LoadSchemas(schemasList);
				result = true;
			}
			return result;
		}
		#endregion

		#region SQLite
		/// <summary>
		/// A readable sqlite_master, the SQLite schema table, gives Yes and a thrown statement
		/// gives No. The provider must not be null.
		/// </summary>
		public static SyntaxSupportsConectedServer IsConnectedServerIsSQLite(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("select NAME from sqlite_master", false);
					if( myQuery == null )
						return SyntaxSupportsConectedServer.No;
					else
						return SyntaxSupportsConectedServer.Yes;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}

		/// <summary>
		/// Loads the tables and views of one SQLite database from its sqlite_master, classifying
		/// rows typed table or view and trimming names.
		/// </summary>
		public static bool LoadMetadataObjectsSQLite(BaseSQLContext sqlContext, MetadataContainer metadataContainer,
			MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			MetadataObjectFetcherFromQuery metaDataObjectFetcher;
			string strDBName;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanCreateInternalConnection() )
				sqlContext.MetadataProvider.Connect();
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				// An empty name, or main in any letter case, reads main.sqlite_master; any other
				// name, such as an attached database aux, reads aux.sqlite_master.
				if (Helpers.IsQualifiedNameEmpty(database) || String.Compare(database.QualifiedNameForServer, "main", true) == 0)
					strDBName = "main";
				else
					strDBName = database.QualifiedNameForServer;

				metaDataObjectFetcher = new MetadataObjectFetcherFromQuery(sqlContext);

				metaDataObjectFetcher.Query = "select * from " + strDBName + ".sqlite_master";

				metaDataObjectFetcher.MetadataFilter = metadataFilter;
				metaDataObjectFetcher.NameFieldName = "NAME";
				metaDataObjectFetcher.TypeFieldName = "TYPE";
				metaDataObjectFetcher.TableType = new string[] { "table" };
				metaDataObjectFetcher.ViewType = new string[] { "view" };

				metaDataObjectFetcher.TrimSpaces = true;
				// Validate query
				if( !metaDataObjectFetcher.ValidateQuery() )
					return false;

				metaDataObjectFetcher.LoadMetadata(metadataContainer, metadataFilter, database);
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Runs no query: SQLite's primary database is always named main, so a new one-part name
		/// main is returned, owned by the caller.
		/// </summary>
		public static SQLQualifiedName GetDefaultDatabaseNameSQLite(BaseSQLContext sqlContext)
		{
			SQLQualifiedName result = new SQLQualifiedName(sqlContext);
			result.AddName("main", false);
			return result;
		}

		public static bool GetDatabaseListSQLite(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
		{
			MetadataDatabasesFetcherFromQuery metaDataDBFetcher;
			bool result = false;
			if( sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL )
			{
				if( !sqlContext.MetadataProvider.Connected )
					sqlContext.MetadataProvider.Connect();
				try
				{
					metaDataDBFetcher = new MetadataDatabasesFetcherFromQuery(sqlContext);
					metaDataDBFetcher.Query = "pragma database_list";
					metaDataDBFetcher.NameFieldName = "NAME";

					// Validate query
					if( !metaDataDBFetcher.ValidateQuery() )
						return false;

					metaDataDBFetcher.LoadDatabases(databaseList);
					result = true;
				}
				catch
				{
				}
			}
			return result;
		}
		#endregion
		#region VistaDB
		public static SyntaxSupportsConectedServer IsConnectedServerIsVistaDB(BaseMetadataProvider metadataProvider)
		{
			IDataReader myQuery = null;
			if( metadataProvider.CanExecSQL )
			{
				try
				{
					myQuery = metadataProvider.ExecSQL("SELECT @@VERSION;", false);
					if (myQuery != null && myQuery.Read() && myQuery.FieldCount > 0
						&& Convert.ToString(myQuery.GetValue(0)).Contains("VistaDB"))
						return SyntaxSupportsConectedServer.Yes;

					return SyntaxSupportsConectedServer.Maybe;
				}
				catch
				{
					return SyntaxSupportsConectedServer.No;
				}
				finally
				{
					if( myQuery != null && !myQuery.IsClosed )
						myQuery.Close();
				}
			}
			else
				return SyntaxSupportsConectedServer.Unknown;
		}
		#endregion
	}
}
