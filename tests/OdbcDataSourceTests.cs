using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Mono.Data.Sqlite;
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The Generic connector's ODBC data sources read through unixODBC: text files and workbooks
    /// through the stand-in driver (stubs/Odbc), a SQLite data source name through Debian's SQLite
    /// driver. Each map is read with Map.ValidateDataSource as a run reads it (all rows).
    /// </summary>
    [Collection("ProgramDatabase")]
    public class OdbcDataSourceTests
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "odbc-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// unixODBC reads ODBCSYSINI (the stand-in's odbcinst.ini, written by its build) and ODBCINI
        /// (this test's data source names) once per process, at its first call: they are set when the
        /// test assembly loads, before any test class makes one.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void SetOdbcEnvironment()
        {
            // A web site's domain (WcfTests) loads this assembly too; the process has them already.
            if (System.Web.Hosting.HostingEnvironment.IsHosted)
                return;
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "Odbc")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            Environment.SetEnvironmentVariable("ODBCSYSINI", Path.Combine(root, "stubs", "Odbc", "bin", "Debug", "net48"));
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "odbc.ini"), "[PelroTecPeople]\nDriver=SQLite3\nDatabase=" + Path.Combine(Folder, "people.sqlite") + "\n");
            Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(Folder, "odbc.ini"));
        }

        public OdbcDataSourceTests(ProgramDatabaseFixture database)
        {
            // The data sources find their connector in the session, as in the runner's install folder.
            if (SessionFactory.GetConnectors().FindConnector(typeof(TextFileDataSource).ToString()) == null)
            {
                File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"), true);
                var connection = SessionFactory.GetSetup().ConnectionString;
                SessionFactoryContainer.SessionFactoryCache.Remove(connection);
                Setup.CreateSession(Setup.SetupConnectorPath, connection);
            }
        }

        private static string NewFolder(string name)
        {
            var folder = Path.Combine(Folder, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static DataTable Read(Map map)
        {
            DataTable table;
            Assert.True(map.ValidateDataSource(out table, true));
            return table;
        }

        [Fact]
        public void CommaDelimitedTextFileGivesItsRows()
        {
            var file = Path.Combine(NewFolder("text"), "orders.csv");
            File.WriteAllText(file, "Id,Customer,Amount\r\n1001,Smith,12.50\r\n1002,\"Jones, Ann\",7\r\n");
            var map = new Map { Id = "ODBCTEXT" };
            map.DataSource = new TextFileDataSource(map) { Path = file, QueryText = "orders.csv" };

            var table = Read(map);

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(1002, table.Rows[1]["Id"]);
            Assert.Equal("Jones, Ann", table.Rows[1]["Customer"]);
            Assert.Equal(12.5, table.Rows[0]["Amount"]);
            Assert.Equal(new[] { "Id", "Customer", "Amount" }, map.Columns.Select(c => c.Name).ToArray());

            // The same file in a folder whose name holds the file name.
            var named = Path.Combine(NewFolder("orders.csv.in"), "orders.csv");
            File.Copy(file, named);
            map.DataSource = new TextFileDataSource(map) { Path = named, QueryText = "orders.csv" };
            Assert.Equal(2, Read(map).Rows.Count);
        }

        [Fact]
        public void XlsxSheetGivesItsRows()
        {
            var workbook = Path.Combine(NewFolder("excel"), "orders.xlsx");
            using (var package = ZipFile.Open(workbook, ZipArchiveMode.Create))
            {
                Action<string, string> part = (name, xml) =>
                {
                    using (var writer = new StreamWriter(package.CreateEntry(name).Open()))
                        writer.Write(xml);
                };
                const string main = "xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"";
                part("xl/workbook.xml", "<workbook " + main + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Orders\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                part("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                part("xl/sharedStrings.xml", "<sst " + main + "><si><t>Id</t></si><si><t>Customer</t></si><si><t>Smith</t></si><si><t>Jones</t></si></sst>");
                part("xl/worksheets/sheet1.xml", "<worksheet " + main + "><sheetData><row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"B1\" t=\"s\"><v>1</v></c></row>"
                    + "<row r=\"2\"><c r=\"A2\"><v>1001</v></c><c r=\"B2\" t=\"s\"><v>2</v></c></row><row r=\"3\"><c r=\"A3\"><v>1002</v></c><c r=\"B3\" t=\"s\"><v>3</v></c></row></sheetData></worksheet>");
            }
            var map = new Map { Id = "ODBCXLSX" };
            map.DataSource = new Excel2007DataSource(map) { Workbook = workbook, QueryText = "Orders$" };

            var table = Read(map);

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(1002.0, table.Rows[1]["Id"]);
            Assert.Equal("Jones", table.Rows[1]["Customer"]);
        }

        [Fact]
        public void FolderOfTwoTextFilesGivesTheRowsOfEach()
        {
            var template = Path.Combine(NewFolder("template"), "template.csv");
            File.WriteAllText(template, "Id,Customer\n1,Template\n");
            var source = NewFolder("in");
            File.WriteAllText(Path.Combine(source, "monday.csv"), "Id,Customer\n1001,Smith\n1002,Jones\n");
            File.WriteAllText(Path.Combine(source, "tuesday.csv"), "Id,Customer\n1003,Brown\n1004,Green\n");
            var map = new Map { Id = "ODBCFOLDER" };
            map.DataSource = new FolderDataSource(map)
            {
                FileType = FolderDataSource.FileTypes.Text,
                TemplateFile = template,
                QueryText = "template.csv",
                SourceFolder = source,
                SuccessFolder = NewFolder("done"),
                FailureFolder = NewFolder("failed")
            };

            var table = Read(map);

            // Each row names the file it came from (the files are read in the folder's order).
            var rows = table.Rows.Cast<DataRow>().OrderBy(r => (int)r["Id"]).ToList();
            Assert.Equal(new object[] { "Smith", "Jones", "Brown", "Green" }, rows.Select(r => r["Customer"]).ToArray());
            Assert.Equal(Path.Combine(source, "tuesday.csv"), rows[3][FolderDataSource.COLUMN_NAME]);

            // With a preview count the template's own rows are read too, but they are not data.
            map.DataSource.PreviewCount = 10;
            Assert.Equal(4, Read(map).Rows.Count);
        }

        [Fact]
        public void OdbcDataSourceReadsSqliteDataSourceName()
        {
            using (var sqlite = new SqliteConnection("Data Source=" + Path.Combine(Folder, "people.sqlite")))
            {
                sqlite.Open();
                using (var command = new SqliteCommand("create table Customer (Id integer, Name text); insert into Customer values (1, 'Smith'), (2, 'Jones');", sqlite))
                    command.ExecuteNonQuery();
            }
            var map = new Map { Id = "ODBCDSN" };
            map.DataSource = new OdbcDataSource(map) { ConnectionString = "DSN=PelroTecPeople", QueryText = "select Id, Name from Customer order by Id" };

            var table = Read(map);

            Assert.Equal(new object[] { "Smith", "Jones" }, table.Rows.Cast<DataRow>().Select(r => r["Name"]).ToArray());
            // Its details hide the credentials under the long key and keys in any case.
            ((OdbcDataSource)map.DataSource).ConnectionString = "DSN=PelroTecPeople;uid=sa;Password=secret";
            Assert.Contains("DSN=PelroTecPeople;uid=xxx;Password=xxx", map.DataSource.GetDataSourceDetails());
        }

        [Fact]
        public void MissingTextFileGivesTheProgramsError()
        {
            var file = Path.Combine(NewFolder("missing"), "missing.csv");
            var map = new Map { Id = "ODBCMISSING" };
            map.DataSource = new TextFileDataSource(map) { Path = file, QueryText = "missing.csv" };

            DataTable table;
            // The map logs the driver's message under its id and throws it again as its own error.
            var error = Assert.Throws<Exception>(() => map.ValidateDataSource(out table, true));
            Assert.Contains("'missing.csv' was not found", error.Message);
            Assert.Contains(EntityBase.GetList<LogEventLog>(), l => l.Message.StartsWith("ODBCMISSING: ") && l.Message.EndsWith(error.Message));
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>net48 lacks the attribute; the compiler runs the marked method when the module loads.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
