/*
 * Loads the Generic connector from a copied assembly and drives it through the engine. The tests
 * cover connector discovery, adding its NHibernate mappings to a session configuration, reading an
 * XML file into a map, writing records to XML and CSV destinations with the calls a map run makes,
 * and key handling in a change data source. Maps are made without their constructor and filled by
 * hand, so no program database is opened. The tests that read through a map share one connector
 * registration under Guid.Empty, made by whichever of them runs first. Each helper call that needs
 * files gets a fresh temp folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class GenericConnectorTests
    {
        private static string NewFolder()
        {
            // A new GUID in the folder name keeps the files of every call apart.
            var folder = Path.Combine(Path.GetTempPath(), "generic-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The connectors folder as the setup config names it: install path + connector path.</summary>
        private static ConnectorFactory FactoryWithGenericConnector()
        {
            // The trailing separator lets Connectors be joined to the install path by plain
            // concatenation.
            var install = NewFolder() + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(install + "Connectors");
            // The test project references the Generic connector, so its loaded assembly file is
            // copied, under the connector's file name, into the folder the factory scans.
            File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(install + "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"));
            return new ConnectorFactory(install + "Connectors");
        }

        /// <summary>
        /// The session's connectors as the engine registers them (unless a session already has),
        /// loaded without their stored setup (reading it needs the program's database).
        /// </summary>
        private static void UseConnectors()
        {
            // A registration already under Guid.Empty is reused, so the connectors are registered
            // only once per process.
            if (SessionFactory.GetConnectors(Guid.Empty) != null) return;
            var factory = FactoryWithGenericConnector();
            factory.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(Guid.Empty, factory);
        }

        /// <summary>
        /// A map holding an XML file data source, made without its constructor (a new Map reads the
        /// setup record from the program's database, which these tests do not open).
        /// </summary>
        private static Map MapReadingXml(string xmlFile)
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = "XMLMAP";
            // Empty lists are set so the source reading and the destination setup can add columns
            // and lines to them.
            map.Columns = new List<ColumnBase>();
            map.Lines = new List<MapLine>();
            map.KeyColumns = new List<KeyColumn>();
            // A null Path is accepted here; the refusal only comes when the source is validated.
            map.DataSource = new XmlDataSource(map) { Path = xmlFile };
            return map;
        }

        private static string WriteOrders(string folder)
        {
            var file = Path.Combine(folder, "orders.xml");
            // Two Order records with Id and Customer become the map's two source columns and two
            // rows.
            File.WriteAllText(file, "<Orders><Order><Id>1001</Id><Customer>Smith</Customer></Order><Order><Id>1002</Id><Customer>Jones</Customer></Order></Orders>");
            return file;
        }

        [Fact]
        public void LoadConnectorsFindsGenericConnectorWithItsParts()
        {
            // Only one assembly is in the scanned folder, so exactly one connector is expected.
            var connectors = FactoryWithGenericConnector().LoadConnectors(false);

            var generic = Assert.Single(connectors);
            Assert.IsType<GenericConnector>(generic);
            Assert.Equal("PelroTec Generic Connector", generic.Name);
            Assert.Equal(new Guid("6ef0520c-ec5d-4d3b-a8d4-10beaec40802"), generic.Id);
            // Data sources and destinations are listed with their types, and the XML source also
            // carries its display name.
            Assert.Contains(generic.DataSources, d => d.Type == typeof(XmlDataSource) && d.Name == "XML File");
            Assert.Contains(generic.DataSources, d => d.Type == typeof(TextFileDataSource));
            Assert.Contains(generic.Destinations, d => d.Type == typeof(XmlFileDestination));
            Assert.Contains(generic.Destinations, d => d.Type == typeof(GenericFileDestination));
            Assert.Contains(generic.Mappings, m => m.ColumnType == typeof(AddDestinationLine));
            // The connector brings four mappings, AddDestinationLine among them.
            Assert.Equal(4, generic.Mappings.Count);
        }

        [Fact]
        public void GenericMapsJoinTheSessionMappings()
        {
            // The mapping callback the engine's session factory runs over its registered connectors.
            var key = Guid.NewGuid();
            SessionFactoryContainer.Current.AddConnectors(key, FactoryWithGenericConnector());
            // GetConnectorMappings is non-public, so it is invoked by reflection on a WebSession
            // for the key. The result is the mapping callback that the fluent configuration below
            // runs.
            var mappings = (Action<MappingConfiguration>)typeof(WebSession).GetMethod("GetConnectorMappings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new WebSession(key), null);

            // Only a configuration is built and its mappings compiled; no session factory is
            // created from it.
            var configuration = Fluently.Configure()
                .Database(MsSqlConfiguration.MsSql2005.ConnectionString("Server=127.0.0.1;Database=PelroTec"))
                .Mappings(mappings)
                .BuildConfiguration();
            configuration.BuildMappings();

            // Class mappings are named by full type name. The connector, its XML source, its XML
            // destination and OdbcDataSourceDefault must all be present.
            var entities = configuration.ClassMappings.Select(m => m.EntityName).ToList();
            Assert.Contains(typeof(GenericConnector).FullName, entities);
            Assert.Contains(typeof(XmlDataSource).FullName, entities);
            Assert.Contains(typeof(XmlFileDestination).FullName, entities);
            Assert.Contains(typeof(OdbcDataSourceDefault).FullName, entities);
        }

        [Fact]
        public void XmlDataSourceBuildsTableThroughTheMap()
        {
            var map = MapReadingXml(WriteOrders(NewFolder()));
            UseConnectors();

            DataTable table;
            // The map starts with no columns. Once the source is validated, Columns holds Id and
            // Customer in element order, and the table holds both rows as text.
            Assert.True(map.ValidateDataSource(out table, true));

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("1002", table.Rows[1]["Id"]);
            Assert.Equal(new[] { "Id", "Customer" }, map.Columns.Select(c => c.Name).ToArray());
        }

        [Fact]
        public void XmlDataSourceWithoutPathIsRefused()
        {
            var map = MapReadingXml(null);
            DataTable table;
            // Without a Path the call throws rather than returning false, and any exception type
            // passes.
            Assert.ThrowsAny<Exception>(() => map.ValidateDataSource(out table, true));
        }

        /// <summary>
        /// The lanleRa attributes give each template node's kind and content. Number is required
        /// and Name is not. Sale is the element written once per record, inside the Export root.
        /// </summary>
        private const string SaleFormat = "<Export lanleRaXmlNodeType=\"Element\"><Sale lanleRaXmlNodeType=\"Element\"><Number lanleRaRequired=\"true\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /><Name lanleRaRequired=\"false\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /></Sale></Export>";

        /// <summary>
        /// Reads orders.xml through the map, maps Id and Customer onto the template's Number and
        /// Name, and makes the destination calls a map run makes, record by record.
        /// </summary>
        private static void ExportOrders(string folder, bool separateFiles)
        {
            var map = MapReadingXml(WriteOrders(folder));
            UseConnectors();
            DataTable table;
            // The validation result is not checked here; XmlDataSourceBuildsTableThroughTheMap
            // covers it.
            map.ValidateDataSource(out table, true);

            // The destination's path is joined with '\' as on Windows (MONO_IOMAP=all maps it).
            var destination = new XmlFileDestination
            {
                Map = map,
                Path = Path.Combine(folder, "out", "export.xml").Replace('/', '\\'),
                OverwriteExisting = true,
                SeparateFiles = separateFiles,
                XmlFormat = SaleFormat
            };
            map.Destination = destination;
            // A single default line is expected. Its default parameters follow the template,
            // Number first and Name second.
            var line = destination.HandleGetDefaultDestinationLines().Single();
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            // Parameter 0 takes Id and parameter 1 takes Customer, so each Sale gets Number from
            // Id and Name from Customer.
            line.Parameters[0].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Id"));
            line.Parameters[1].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Customer"));

            // HandleMapBegin runs once before the records and HandleRunEnded once after them. For
            // each record the order is line begin, parameters begin, then begin, value and end for
            // each parameter, then parameters end, then Send.
            Assert.True(destination.HandleMapBegin());
            var tenant = new GenericTenant(map) { Name = "Generic" };
            for (var record = 0; record < table.Rows.Count; record++)
            {
                destination.HandleLineBegin(line, new[] { table.Rows[record] });
                /// <summary>
                /// Record numbers start at 1, and the separate-file names end in -1 and -2 from
                /// them.
                /// </summary>
                destination.HandleLineParametersBegin(line, record + 1, tenant.Name);
                foreach (var parameter in line.Parameters)
                {
                    destination.HandleParameterBegin(parameter, record + 1, tenant.Name);
                    destination.HandleParamterColumnValue(parameter, table.Rows[record], record + 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                    destination.HandleParameterEnd(parameter, record + 1, tenant.Name);
                }
                destination.HandleLineParametersEnd(line, record + 1, tenant.Name);
                /// <summary>
                /// Send returns a result per record; its Error is shown when Success is false.
                /// </summary>
                var sent = destination.Send(tenant, record + 1, map);
                Assert.True(sent.Success, sent.Error);
            }
            // The output files are only read after this final call.
            destination.HandleRunEnded();
        }

        private static string[] Sales(string file, string element)
        {
            // Takes the named child of each Sale directly under the root, in document order.
            return XDocument.Load(file).Root.Elements("Sale").Select(s => s.Element(element).Value).ToArray();
        }

        [Fact]
        public void XmlFileDestinationWritesEveryRecordIntoOneFile()
        {
            var folder = NewFolder();
            ExportOrders(folder, false);

            // The output is read at the path with '/' separators, though the destination was given
            // '\' ones.
            var output = Path.Combine(folder, "out", "export.xml");
            Assert.Equal(new[] { "1001", "1002" }, Sales(output, "Number"));
            Assert.Equal(new[] { "Smith", "Jones" }, Sales(output, "Name"));
        }

        [Fact]
        public void XmlFileDestinationSeparateFilesWritesOneNumberedFilePerRecord()
        {
            var folder = NewFolder();
            ExportOrders(folder, true);

            // With SeparateFiles set, the plain export.xml is absent. Each record goes to its own
            // file, named with -n before the extension, where n is its record number.
            Assert.False(File.Exists(Path.Combine(folder, "out", "export.xml")));
            Assert.Equal(new[] { "1001" }, Sales(Path.Combine(folder, "out", "export-1.xml"), "Number"));
            Assert.Equal(new[] { "Jones" }, Sales(Path.Combine(folder, "out", "export-2.xml"), "Name"));
        }

        [Fact]
        public void CsvExportKeepsAnEmptyFirstValueInItsColumn()
        {
            var folder = NewFolder();
            var xml = Path.Combine(folder, "orders.xml");
            // The first Customer element is empty, so the first record's first field should be
            // empty.
            File.WriteAllText(xml, "<Orders><Order><Id>1001</Id><Customer></Customer></Order><Order><Id>1002</Id><Customer>Jones</Customer></Order></Orders>");
            var map = MapReadingXml(xml);
            UseConnectors();
            DataTable table;
            map.ValidateDataSource(out table, true);

            var output = Path.Combine(folder, "export.csv");
            // Csv file type, given the same backslash path form as the XML export.
            var destination = new GenericFileDestination { Map = map, Path = output.Replace('/', '\\'), FileType = GenericFileDestination.FileTypes.Csv };
            map.Destination = destination;
            var line = destination.HandleGetDefaultDestinationLines().Single();
            map.Lines.Add(line);
            // The parameters are built by hand rather than from defaults. Customer is number 1 and
            // Id is number 2, so the empty value leads its line.
            line.Parameters = new List<MapLineParameter>();
            foreach (var name in new[] { "Customer", "Id" })
                line.Parameters.Add(new MapLineParameter(line) { Number = line.Parameters.Count + 1, ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == name)) });

            // The calls follow the same order as ExportOrders, without the per-parameter begin and
            // end calls.
            destination.HandleMapBegin();
            var tenant = new GenericTenant(map) { Name = "Generic" };
            for (var record = 0; record < table.Rows.Count; record++)
            {
                destination.HandleLineBegin(line, new[] { table.Rows[record] });
                destination.HandleLineParametersBegin(line, record + 1, tenant.Name);
                foreach (var parameter in line.Parameters)
                    destination.HandleParamterColumnValue(parameter, table.Rows[record], record + 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                destination.HandleLineParametersEnd(line, record + 1, tenant.Name);
                Assert.True(destination.Send(tenant, record + 1, map).Success);
            }
            destination.HandleRunEnded();

            // No header row is expected, only the two records. The empty first value stays as an
            // empty field before the comma.
            Assert.Equal(new[] { ",1001", "Jones,1002" }, File.ReadAllLines(output));
        }

        [Fact]
        public void ChangeSourceSwitchedToAnotherTableDropsTheKeysOfTheOldOne()
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = "CHANGEMAP";
            // Saved on [dbo].[Orders] with its key column and query; no server is set, so no key
            // column can be read for another table.
            var source = new MssqlChangeDataSource(map) { QueryText = "select * from [dbo].[sc_gen_Orders_tracking_CHANGEMAP]", MssqlTable = "[dbo].[Orders]" };
            // One key field describes the table as saved and is linked back to the source that
            // owns it.
            source.MssqlChangeTableField = new List<MssqlChangeTableField> { new MssqlChangeTableField { FieldName = "OrderId", FieldType = "int", FieldParam = "int", IsKey = true, MssqlChangeDataSource = source } };

            // The same table written without its schema keeps them.
            source.MssqlTable = "Orders";
            Assert.Contains(source.MssqlChangeTableField, f => f.FieldName == "OrderId");

            // A different table: its key field cannot be read without a server, and the old one
            // must not remain.
            source.MssqlTable = "[dbo].[Order_Lines]";

            Assert.DoesNotContain(source.MssqlChangeTableField, f => f.FieldName == "OrderId");
        }
    }
}
