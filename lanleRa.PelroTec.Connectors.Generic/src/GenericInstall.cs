/*
 * Runs install-time setup against the application database through EntityBase.ExecuteSQLQuery and
 * the entity layer. InstallAll runs three steps in a fixed order. First it recreates the SQL
 * functions stored as strings in the assembly's resources. Then it seeds or refreshes the
 * connection string templates with ids 1 to 35. Last it runs upgrade statements that fill nulls
 * and drop a column. Each step can run again on an installed database, because functions are
 * dropped before being recreated, templates are looked up by id, and updates touch only rows that
 * are still null.
 */
#region

using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Resources;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    public static class GenericInstall
    {
        #region Public methods

        public static void InstallAll()
        {
            InstallFunctions();
            CreateConnectionStrings();
            Upgrade();
        }

        public static void InstallFunctions()
        {
            try
            {
                // Install the functions in the resource files
                var assemVLERM = Assembly.GetExecutingAssembly();
                // The base name must equal the default namespace plus Properties.Resources, or
                // GetResourceSet throws MissingManifestResourceException.
                const string resourceNameVLERM = "lanleRa.PelroTec.Connectors.Generic.Properties.Resources";
                var vlermRoutines = new ResourceManager(resourceNameVLERM, assemVLERM);
                // Both flags are true, so when no set exists for the current culture it falls back
                // through parent cultures to the neutral resources.
                IDictionaryEnumerator enVLERM = vlermRoutines.GetResourceSet(CultureInfo.CurrentCulture, true, true).GetEnumerator();
                while (enVLERM.MoveNext())
                {
                    // Only string resources are considered; any other resource type is skipped.
                    if (enVLERM.Value is string)
                    {
                        // The key doubles as the function name: only keys starting with fnE1 are
                        // installed, and the value is run as the statement that creates the
                        // function.
                        if (enVLERM.Key.ToString().StartsWith("fnE1"))
                        {
                            // Drops an existing scalar function of that name (type FN) first,
                            // because CREATE FUNCTION fails for an existing name; quotes in the
                            // key are doubled for the N'' literal.
                            EntityBase.ExecuteSQLQuery("if exists (select NAME from dbo.sysobjects where id = object_id(N'" + enVLERM.Key.ToString().Replace("'", "''") + "') and [type] = 'FN') DROP FUNCTION " + enVLERM.Key.ToString().Replace("'", "''"));
                            EntityBase.ExecuteSQLQuery(enVLERM.Value.ToString());
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each statement changes only rows still holding null, or drops a column only when it
        /// exists, so running Upgrade again after a successful run changes nothing.
        /// </summary>
        public static void Upgrade()
        {
            #region Fixing Quering issues for new MssqlDefaultConnection column in MssqlChangeDataSource table

            EntityBase.ExecuteSQLQuery("update [MssqlChangeDataSource] set MssqlDefaultConnection = '' where MssqlDefaultConnection is null");

            #endregion

            #region Fixing Quering issues for new OdbcDefaultId column in OdbcDataSource table

            EntityBase.ExecuteSQLQuery("update [OdbcDataSource] set OdbcDefaultId = '' where OdbcDefaultId is null");

            #endregion

            #region Fixing Quering issues for new OledbDefaultId column in OleDbDataSource table

            EntityBase.ExecuteSQLQuery("update [OleDbDataSource] set OledbDefaultId = '' where OledbDefaultId is null");

            #endregion

            EntityBase.ExecuteSQLQuery("update [SchemaHeader] set [ColNameHeader] = 0 where [ColNameHeader] is null");

            #region Fixing Null Value Issues

            // Null XslPath values become empty strings, so readers get an empty path rather than
            // null.
            EntityBase.ExecuteSQLQuery("update [XmlQueryDataSource] set [XslPath] = '' where [XslPath] is null");
            // Missing descriptions take the row's own id, e.g. a row with id X and no Description
            // gets Description X.
            EntityBase.ExecuteSQLQuery("update [OdbcDataSourceDefault] set [Description] = [OdbcDataSourceDefaultId] where [Description] is null");
            EntityBase.ExecuteSQLQuery("update [OledbDataSourceDefault] set [Description] = [OledbDataSourceDefaultId] where [Description] is null");
            // Looks for the IncludeChildren column on XmlQueryDataSource in sysobjects and
            // syscolumns and drops it only when present, because ALTER TABLE DROP COLUMN fails on
            // a missing column.
            EntityBase.ExecuteSQLQuery("if exists(select so.id , c.* from sysobjects so inner join syscolumns c on c.id = so.id where so.name = 'XmlQueryDataSource' and c.name = 'IncludeChildren') alter table XmlQueryDataSource drop column IncludeChildren");
            #endregion
        }

        /// <summary>
        /// Fixed ids 1 to 35 make each call hit the same template rows on every install, and the
        /// names, sample selects and connection strings shown here replace whatever those rows
        /// held.
        /// </summary>
        public static void CreateConnectionStrings()
        {
            // Ids 1 to 12 pair two variants per driver: odd ids carry Uid and Pwd, even ids carry
            // Trusted_Connection.
            CreateConnectionString(1, "Microsoft SQL  Server 2000 - SQL Security", "Select * from MyTable", "Driver={SQL Server};Server=;Database=;Uid=;Pwd=;");
            CreateConnectionString(2, "Microsoft SQL  Server  2000 - Integrated Security", "Select * from MyTable", "Driver={SQL Server};Server=;Database=;Trusted_Connection=Yes;");
            CreateConnectionString(3, "Microsoft SQL  Server 2005 - SQL Security", "Select * from MyTable", "Driver={SQL Native Client};Server=;Database=;Uid=;Pwd=;");
            CreateConnectionString(4, "Microsoft SQL  Server  2005 - Integrated Security", "Select * from MyTable", "Driver={SQL Native Client};Server=;Database=;Trusted_Connection=yes;");
            CreateConnectionString(5, "Microsoft SQL  Server 2008 - SQL Security", "Select * from MyTable", "Driver={SQL Server Native Client 10.0};Server=;Database=;Uid=;Pwd=;");
            CreateConnectionString(6, "Microsoft SQL  Server  2008 - Integrated Security", "Select * from MyTable", "Driver={SQL Server Native Client 10.0};Server=;Database=;Trusted_Connection=yes;");
            CreateConnectionString(7, "Microsoft SQL  Server 2012 - SQL Security", "Select * from MyTable", "Driver={SQL Server Native Client 11.0};Server=;Database=;Uid=;Pwd=;");
            CreateConnectionString(8, "Microsoft SQL  Server  2012 - Integrated Security", "Select * from MyTable", "Driver={SQL Server Native Client 11.0};Server=;Database=;Trusted_Connection=yes;");
            CreateConnectionString(9, "Microsoft SQL  Server 2014 - SQL Security", "Select * from MyTable", "Driver={SQL Server Native Client 11.0};Server=;Database=;Uid=;Pwd=;");
            CreateConnectionString(10, "Microsoft SQL  Server  2014 - Integrated Security", "Select * from MyTable", "Driver={SQL Server Native Client 11.0};Server=;Database=;Trusted_Connection=yes;");
            CreateConnectionString(11, "Microsoft SQL  Server 2016 - SQL Security", "Select * from MyTable", "Driver={SQL Server Native Client 11.0};Server=;Database=;Uid=;Pwd=;");
            CreateConnectionString(12, "Microsoft SQL  Server  2016 - Integrated Security", "Select * from MyTable", "Driver={SQL Server Native Client 11.0};Server=;Database=;Trusted_Connection=yes;");
            // Ids 13 to 17 use the sheet-style sample select Select * from [Sheet1$], while most
            // others select from MyTable.
            CreateConnectionString(13, "Excel", "Select * from [Sheet1$]", "Driver={Microsoft Excel Driver (*.xls)};");
            CreateConnectionString(14, "Excel 2007", "Select * from [Sheet1$]", "Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};");
            CreateConnectionString(15, "Excel 2010", "Select * from [Sheet1$]", "Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};");
            CreateConnectionString(16, "Excel 2013", "Select * from [Sheet1$]", "Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};");
            CreateConnectionString(17, "Excel 2016", "Select * from [Sheet1$]", "Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};");
            CreateConnectionString(18, "TextFile", "Select * from MyTextFile.txt", "Driver={Microsoft Text Driver (*.txt; *.csv)};Dbq=c:\\;Extensions=asc,csv,tab,txt;");
            CreateConnectionString(19, "Select a DSN", "Select * from MyTable", "DSN=");
            CreateConnectionString(20, "Access", "Select * from MyTable", "Driver={Microsoft Access Driver (*.mdb)};Dbq=C:\\;Uid=;Pwd=;");
            CreateConnectionString(21, "Access (2007, 2010, 2013)", "Select * from MyTable", "Driver={Microsoft Access Driver (*.mdb, *.accdb)};Dbq=C:\\;Uid=Admin;Pwd=;");
            CreateConnectionString(22, "Oracle - New", "Select * from MyTable", "Driver={Microsoft ODBC for Oracle};Server=;Uid=;Pwd=;");
            CreateConnectionString(23, "Oracle - Old", "Select * from MyTable", "Driver={Microsoft ODBC Driver for Oracle};ConnectString=OracleServer.world;Uid=;Pwd=;");
            CreateConnectionString(24, "MySQL - MyODBC 2.50 Local database", "Select * from MyTable", "Driver={mySQL};Server=localhost;Option=16834;Database=;");
            CreateConnectionString(25, "MySQL - MyODBC 2.50 Remote database", "Select * from MyTable", "Driver={mySQL};Server=;Port=3306;Option=131072;Stmt=;Database=;Uid=;Pwd=;");
            CreateConnectionString(26, "MySQL - MyODBC 3.51 Local database", "Select * from MyTable", "Driver={MySQL ODBC 3.51 Driver};Server=localhost;Database=;User=;Password=;Option=3;");
            CreateConnectionString(27, "MySQL - MyODBC 3.51 Remote database", "Select * from MyTable", "Driver={MySQL ODBC 3.51 Driver};Server=data.domain.com;Port=3306;Database=;User=;Password=;Option=3;");
            CreateConnectionString(28, "Interbase - ODBC, Easysoft - Local computer", "Select * from MyTable", "Driver={Easysoft IB6 ODBC};Server=localhost;Database=localhost:C:\\;Uid=;Pwd=;");
            CreateConnectionString(29, "Interbase - ODBC, Easysoft - Remote computer", "Select * from MyTable", "Driver={Easysoft IB6 ODBC};Server=;Database=ComputerName:C:\\;Uid=;Pwd=;");
            CreateConnectionString(30, "IBM DB2", "Select * from MyTable", "Driver={IBM DB2 ODBC DRIVER};Database=;Hostname=;Port=1234;Protocol=TCPIP;Uid=;Pwd=;");
            CreateConnectionString(31, "Sybase - Standard Sybase System 12 Enterprise Open Client", "Select * from MyTable", "Driver={SYBASE ASE ODBC Driver};Srvr=;Uid=;Pwd=;");
            CreateConnectionString(32, "Mimer SQL", "Select * from MyTable", "Driver={MIMER};Database=;Uid=;Pwd=;");
            CreateConnectionString(33, "Postgre SQL - PostgreSQL driver", "Select * from MyTable", "Driver={PostgreSQL};Server=IP address;Port=5432;Database=;Uid=;Pwd=;");
            CreateConnectionString(34, "Paradox - 5.X", "Select * from MyTable", "Driver={Microsoft Paradox Driver (*.db )};DriverID=538;Fil=Paradox 5.X;DefaultDir=c:\\;Dbq=c:\\;CollatingSequence=ASCII;");
            CreateConnectionString(35, "Pervasive", "Select * from MyTable", "Driver={Pervasive ODBC Client Interface};ServerName=;dbq=@dbname;");
        }

        /// <summary>
        /// Loads the template with this id, or starts a new one when none exists, then sets every
        /// field and saves, so an existing row's values are fully replaced.
        /// </summary>
        public static void CreateConnectionString(int id, string name, string selection, string connectionString)
        {
            var template = EntityBase.Get<ConnectionStringTemplate>(id);

            if (template == null)
                template = new ConnectionStringTemplate();

            // Id is set explicitly so a newly created template is saved under the requested id.
            template.Id = id;
            template.ConnectionString = connectionString;
            template.Name = name;
            template.Selection = selection;
            template.Save();
        }

        #endregion
    }
}
