using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using lanleRa.PelroTec.Connectors.Xero;
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json.Linq;
using XeroApi;
using XeroApi.Model;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The Xero connector in the program's connectors folder, loaded by the program's own session
    /// code, with the example application's consumer key and certificate set, and the Xero
    /// stand-in's organisation that they open, read for each test from a fresh copy of its example
    /// data file.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class XeroConnectorTests : IDisposable
    {
        private const string Key = "EXAMPLECONSUMERKEY";
        private const string Password = "example";
        private readonly byte[] _certificate;
        private readonly string _dataFile = StandInData.Use("Xero", LocalOrganisation.DataFileVariable);
        private readonly XeroConnector _connector;

        public XeroConnectorTests(ProgramDatabaseFixture database)
        {
            if (SessionFactory.GetConnectors().FindConnector(typeof(XeroConnector).ToString()) == null)
            {
                File.Copy(typeof(XeroConnector).Assembly.Location, Path.Combine(database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Xero.dll"), true);
                File.Copy(typeof(Repository).Assembly.Location, Path.Combine(database.InstallFolder, "Connectors", "XeroApi.dll"), true);
                var connection = SessionFactory.GetSetup().ConnectionString;
                SessionFactoryContainer.SessionFactoryCache.Remove(connection);
                Setup.CreateSession(Setup.SetupConnectorPath, connection);
            }
            _connector = SessionFactory.GetConnectors().Connectors.OfType<XeroConnector>().Single();
            _certificate = File.ReadAllBytes(StandInData.Stub("Xero", "example.p12"));
            _connector.ConsumerKey = Key;
            _connector.CertificateBinary = _certificate;
            _connector.CertificatePassword = Password;
        }

        public void Dispose()
        {
            File.Delete(_dataFile);
        }

        /// <summary>A private application's certificate with its key, as a PKCS#12 file.</summary>
        /// <remarks>About one new key in a hundred is read back by Mono without it; such a file is made again.</remarks>
        private static byte[] NewCertificate(string subject)
        {
            byte[] bytes;
            do
            {
                var key = new RSACryptoServiceProvider(1024);
                var builder = new Mono.Security.X509.X509CertificateBuilder(3) { SerialNumber = new byte[] { 1 }, IssuerName = subject, SubjectName = subject, NotBefore = DateTime.Now.AddDays(-1), NotAfter = DateTime.Now.AddYears(1), SubjectPublicKey = key };
                var pkcs12 = new Mono.Security.X509.PKCS12 { Password = Password };
                pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(key)));
                pkcs12.AddPkcs8ShroudedKeyBag(key);
                bytes = pkcs12.GetBytes();
            }
            while (!new System.Security.Cryptography.X509Certificates.X509Certificate2(bytes, Password).HasPrivateKey);
            return bytes;
        }

        private Repository Org
        {
            get { return _connector.Helper.Repository; }
        }

        private static DataTable Read(Map map, string entity, string fields, params XeroDataSourceCondition[] conditions)
        {
            var source = new XeroQueryDataSource(map) { EntityName = entity, FieldsString = fields };
            foreach (var condition in conditions)
            {
                condition.XeroQueryDataSource = source;
                source.Conditions.Add(condition);
            }
            map.DataSource = source;
            DataTable table;
            Assert.True(map.ValidateDataSource(out table, true));
            return table;
        }

        private static XeroDataSourceCondition Where(string property, string op, string value)
        {
            return new XeroDataSourceCondition { EntityProperty = property, Operator = op, RowValue = value };
        }

        /// <summary>
        /// A map whose Xero destination writes contacts (update if exists): its default line and
        /// parameters, Name and ContactNumber mapped from the given source columns.
        /// </summary>
        private static XeroDestination ContactDestination(Map map, string nameColumn, string numberColumn)
        {
            var destination = new XeroDestination(map) { SelectedEntities = "XeroApi.Model.Contact" };
            map.Destination = destination;
            var line = destination.HandleGetDefaultDestinationLines().Single();
            line.UpdateIfExists = true;
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            line.Parameters.Single(p => p.TechnicalName == "Name").ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == nameColumn));
            line.Parameters.Single(p => p.TechnicalName == "ContactNumber").ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == numberColumn));
            return destination;
        }

        /// <summary>The calls a map run makes for one source row: one document, one line, its values, Send.</summary>
        private static SendEventArgs SendRow(Map map, DataRow row, long number)
        {
            var destination = map.Destination;
            var line = map.Lines.Single();
            var tenant = destination.CreateDefinedDestinationTenant("Xero");
            Assert.True(destination.HandleMapBegin());
            destination.HandleLineParametersBegin(line, number, tenant.Name);
            foreach (var parameter in line.Parameters.Where(p => p.ColumnSetting != null))
                destination.HandleParamterColumnValue(parameter, row, number, tenant.Name, null, new List<KeyValuePair<string, object>>());
            return destination.Send(tenant, number, map);
        }

        [Fact]
        public void EngineLoadsTheConnectorFromTheFolderWithItsStoredSettings()
        {
            _connector.Save();

            var loaded = new ConnectorFactory(Setup.SetupInstallPath + Setup.SetupConnectorPath).LoadConnectors(true).OfType<XeroConnector>().Single();

            Assert.Equal("PelroTec Xero Connector", loaded.Name);
            Assert.Equal(Key, loaded.ConsumerKey);
            Assert.Equal(_certificate, loaded.CertificateBinary);
            Assert.Contains(loaded.DataSources, d => d.Type == typeof(XeroQueryDataSource));
            Assert.Contains(loaded.Destinations, d => d.Type == typeof(XeroDestination));
            Assert.Contains(loaded.Destinations, d => d.Type == typeof(XeroFileDestination));
        }

        /// <summary>
        /// On the example organisation: with no consumer key stored the query says that the
        /// connector is not set up, a key the organisation does not know is refused, and with the
        /// example application's key the query reads the contacts its condition selects.
        /// </summary>
        [Fact]
        public void QueryDataSourceReturnsTheRecordsItsConditionSelects()
        {
            var map = new Map { Id = "XEROCONTACTS" };
            _connector.ConsumerKey = string.Empty;
            Assert.Equal("The Xero connector has not been set up", Assert.Throws<Exception>(() => Read(map, "XeroApi.Model.Contact", "Name")).Message);
            _connector.ConsumerKey = "WRONGKEY";
            Assert.Equal("The consumer key 'WRONGKEY' is not registered with any organisation.", Assert.Throws<Exception>(() => Read(map, "XeroApi.Model.Contact", "Name")).Message);
            _connector.ConsumerKey = Key;

            var table = Read(map, "XeroApi.Model.Contact", "Name,EmailAddress", Where("ContactStatus", "=", "ACTIVE"));

            Assert.Equal(new[] { "Name", "EmailAddress" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(new[] { "Acme", "Crane" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).OrderBy(n => n).ToArray());
        }

        /// <summary>
        /// A helper made with the path of the application's certificate file opens the example
        /// organisation, as one made with the certificate's bytes does.
        /// </summary>
        [Fact]
        public void HelperMadeWithTheCertificateFileOpensTheOrganisation()
        {
            XeroHelper helper = null;
            var messages = MapTaskScreenTests.AnswerMessageBoxes(() => helper = new XeroHelper(Key, StandInData.Stub("Xero", "example.p12"), Password));

            Assert.Empty(messages);
            Assert.Equal(Org.Contacts.Count(), helper.Repository.Contacts.Count());
        }

        /// <summary>
        /// Every condition must hold, each compares as its property's type (a decimal total of 25
        /// is under 100, though "25" sorts after "100"), and a field can read a property of a
        /// record the entity holds (the invoice's contact name).
        /// </summary>
        [Fact]
        public void QueryConditionsAllHoldAndCompareAsTheirPropertiesType()
        {
            var table = Read(new Map { Id = "XEROINVOICES" }, "XeroApi.Model.Invoice", "InvoiceNumber,Contact_Name,Total",
                Where("Total", ">=", "100"), Where("Status", "=", "AUTHORISED"));

            Assert.Equal("INV-1|Acme|250", string.Join(";", table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray))));
        }

        /// <summary>
        /// Reads the organisation's items C-1 and C-2 and writes a contact for each through the
        /// destination: the contact that has the item's name is updated (its other values kept),
        /// the other is created, and the organisation's data file keeps them.
        /// </summary>
        [Fact]
        public void DestinationCreatesAndUpdatesContacts()
        {
            var map = new Map { Id = "XEROITEMS" };
            var table = Read(map, "XeroApi.Model.Item", "Code,Description", Where("Code", "<", "C-3"));
            ContactDestination(map, "Description", "Code");

            for (var record = 0; record < table.Rows.Count; record++)
            {
                var result = SendRow(map, table.Rows[record], record + 1);
                Assert.True(result.Success, result.Error);
            }

            var contacts = JArray.Parse(File.ReadAllText(_dataFile))[0]["Records"]["Contact"].OrderBy(c => (string)c["Name"]);
            Assert.Equal(new[] { "Acme|C-1|acme@example.org", "Bolt||bolt@example.org", "Crane||crane@example.org", "Dove|C-2|" },
                contacts.Select(c => c["Name"] + "|" + c["ContactNumber"] + "|" + c["EmailAddress"]).ToArray());
        }

        /// <summary>
        /// One document whose line is built for two records sends both: the contact that has the
        /// first item's name is updated and the second is created.
        /// </summary>
        [Fact]
        public void DestinationSendsEveryRecordOfADocument()
        {
            var map = new Map { Id = "XEROITEMSDOC" };
            var table = Read(map, "XeroApi.Model.Item", "Code,Description", Where("Code", "<", "C-3"));
            var destination = ContactDestination(map, "Description", "Code");
            var line = map.Lines.Single();
            var tenant = destination.CreateDefinedDestinationTenant("Xero");
            Assert.True(destination.HandleMapBegin());
            foreach (DataRow row in table.Rows)
            {
                destination.HandleLineParametersBegin(line, 1, tenant.Name);
                foreach (var parameter in line.Parameters.Where(p => p.ColumnSetting != null))
                    destination.HandleParamterColumnValue(parameter, row, 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
            }
            var result = destination.Send(tenant, 1, map);
            Assert.True(result.Success, result.Error);

            var contacts = JArray.Parse(File.ReadAllText(_dataFile))[0]["Records"]["Contact"].OrderBy(c => (string)c["Name"]);
            Assert.Equal(new[] { "Acme|C-1|acme@example.org", "Bolt||bolt@example.org", "Crane||crane@example.org", "Dove|C-2|" },
                contacts.Select(c => c["Name"] + "|" + c["ContactNumber"] + "|" + c["EmailAddress"]).ToArray());
        }

        /// <summary>
        /// A contact with no values (from item C-3, which has no description) is refused with
        /// Xero's validation message, and a contact sent with a certificate that the organisation
        /// does not accept for the connector's key with its error.
        /// </summary>
        [Fact]
        public void DestinationRefusesAnEmptyContactAndARefusedRequest()
        {
            var map = new Map { Id = "XEROEMPTY" };
            var table = Read(map, "XeroApi.Model.Item", "Code,Description", Where("Code", "=", "C-3"));
            ContactDestination(map, "Description", "Description");

            var empty = SendRow(map, table.Rows[0], 1);
            Assert.False(empty.Success);
            Assert.Equal("Failed to import Contact :  - A Contact needs a Name. ", empty.Error);
            Assert.Equal(3, Org.Contacts.Count());

            var other = new Map { Id = "XEROOTHER" };
            var dove = Read(other, "XeroApi.Model.Item", "Code,Description", Where("Code", "=", "C-2")).Rows[0];
            _connector.CertificateBinary = NewCertificate("CN=Other");
            ContactDestination(other, "Description", "Description");
            var refused = SendRow(other, dove, 2);
            Assert.False(refused.Success);
            Assert.Equal("Failed to import Contact: Dove - The request is not signed with the certificate registered for consumer key '" + Key + "'.", refused.Error);
        }

        /// <summary>
        /// The file destination writes a file for each entity of a parent line: a second invoice
        /// line writes its own invoice, and the line item line writes no file, its item being
        /// inside its invoice's file.
        /// </summary>
        [Fact]
        public void FileDestinationWritesEachLinesOwnEntity()
        {
            var map = new Map { Id = "XEROFILES" };
            var table = Read(map, "XeroApi.Model.Item", "Code,Description", Where("Code", "<", "C-3"));
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var destination = new XeroFileDestination(map) { SelectedEntities = "XeroApi.Model.Invoice", Path = folder };
            map.Destination = destination;
            var lines = destination.HandleGetDefaultDestinationLines();
            lines.Add(new MapLine(map) { Description = "Second", TechnicalName = lines[0].TechnicalName, TechnicalValue = lines[0].TechnicalValue });
            var tenant = destination.CreateDefinedDestinationTenant("Xero");
            Assert.True(destination.HandleMapBegin());
            for (var i = 0; i < lines.Count; i++)
            {
                // Invoice: Reference C-1; its line item: Description Acme; Second: Reference C-2
                lines[i].Parameters = destination.HandleGetDefaultDestinationLineParameters(lines[i]);
                map.Lines.Add(lines[i]);
                var parameter = lines[i].Parameters.Single(p => p.TechnicalName == (i == 1 ? "Description" : "Reference"));
                parameter.ColumnSetting = new ColumnSetting(lines[i], map.Columns.Single(c => c.Name == (i == 1 ? "Description" : "Code")));
                destination.HandleLineParametersBegin(lines[i], 1, tenant.Name);
                destination.HandleParamterColumnValue(parameter, table.Rows[i == 2 ? 1 : 0], 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
            }
            Assert.True(destination.Send(tenant, 1, map).Success);

            var files = Directory.GetFiles(folder).OrderBy(f => f)
                .Select(f => Path.GetFileName(f) + ":" + string.Join(",", System.Xml.Linq.XDocument.Load(f).Descendants().Where(e => e.Name == "Reference" || e.Name == "Description").Select(e => e.Value)));
            Assert.Equal(new[] { "SC-XEROFILES-Invoice-Invoice-0.xml:C-1,Acme", "SC-XEROFILES-Invoice-Second-0.xml:C-2" }, files.ToArray());
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A tracking category sent for delete reaches the organisation with the status DELETED.
        /// </summary>
        [Fact]
        public void DestinationDeletesATrackingCategory()
        {
            Org.Create(new TrackingCategory { Name = "Region", Status = "ACTIVE" });

            var result = _connector.Helper.CreateOrUpdate(new XeroTenant(), new TrackingCategory { Name = "Region", Status = "ACTIVE" }, false, true);

            Assert.True(result.Success, result.Error);
            Assert.Equal("DELETED", Org.TrackingCategories.Single().Status);
        }

        /// <summary>
        /// A lookup field whose column is mapped on the invoice line (among unmapped fields) but
        /// not yet computed for the row has no value, not the one an earlier row gave it.
        /// </summary>
        [Fact]
        public void LookupFieldKeepsNoValueOfAnEarlierRow()
        {
            var map = new Map { Id = "XEROLOOKUP" };
            var row = Read(map, "XeroApi.Model.Item", "Code,Description", Where("Code", "=", "C-1")).Rows[0];
            var who = new LocalConstantColumn(map) { Name = "Who", ReturnValue = "Acme" };
            var lookup = new XeroEntityLookupColumn(map) { Name = "Customer", Entity = "XeroApi.Model.Contact" };
            lookup.Fields.Add(new XeroEntityLookupField(lookup) { EntityAttribute = "Name", ColumnName = "Who" });
            map.Columns.Add(who);
            map.Columns.Add(lookup);
            var destination = new XeroDestination(map) { SelectedEntities = "XeroApi.Model.Invoice" };
            var line = destination.HandleGetDefaultDestinationLines().First();
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            line.Parameters.Single(p => p.TechnicalName == "Reference").ColumnSetting = new ColumnSetting(line, who);
            var contact = line.Parameters.Single(p => p.TechnicalName == "Contact");
            contact.ColumnSetting = new ColumnSetting(line, lookup);

            lookup.GetColumnValue(contact, row, null, new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("Who", "Acme") }, string.Empty);
            Assert.Equal("Acme", lookup.Fields[0].RowValue);
            lookup.GetColumnValue(contact, row, null, new List<KeyValuePair<string, object>>(), string.Empty);
            Assert.Null(lookup.Fields[0].RowValue);
        }

        private static Engine.Entities.MapLineParameter Field(string technicalName, bool updateBlanks)
        {
            return new Engine.Entities.MapLineParameter(new MapLine { UpdateBlanks = updateBlanks }) { TechnicalName = technicalName };
        }

        /// <summary>
        /// A tracking slot mapped with UpdateBlanks on or off adds the category its id finds to the
        /// line item's tracking, and a receipt reference puts that receipt in the claim's receipts.
        /// </summary>
        [Fact]
        public void CollectionFieldsReceiveTheRecordTheirValueFinds()
        {
            var region = Org.Create(new TrackingCategory { Name = "Region", Status = "ACTIVE" });
            Org.Create(new Receipt { Reference = "R-1", Contact = new Contact { Name = "Acme" }, User = new XeroApi.Model.User { UserID = "U-1" } });
            var item = new LineItem();
            var other = new LineItem();
            var claim = new ExpenseClaim();

            _connector.Helper.SetProperty(item, Field("Tracking_1", true), region.TrackingCategoryID.ToString(), null);
            _connector.Helper.SetProperty(other, Field("Tracking_1", false), region.TrackingCategoryID.ToString(), null);
            _connector.Helper.SetProperty(claim, Field("Receipts", false), "R-1", null);

            Assert.Equal(region.TrackingCategoryID, item.Tracking.Single().TrackingCategoryID);
            Assert.Equal(region.TrackingCategoryID, other.Tracking.Single().TrackingCategoryID);
            Assert.Equal("R-1", claim.Receipts.Single().Reference);
        }

        /// <summary>
        /// A sub-entity added to its parent is the one the parent holds, so the values its line
        /// then sets reach the parent: an item's two price lines fill its sales and purchase
        /// details, a tracking category joins a line item's tracking and a journal line its manual
        /// journal's lines.
        /// </summary>
        [Fact]
        public void SubEntitiesJoinTheirParent()
        {
            var item = new Item();
            var sales = new ItemPrice();
            var purchase = new ItemPrice();
            var line = new LineItem();
            var region = new TrackingCategory { Name = "Region" };
            var journal = new ManualJournal();
            var journalLine = new ManualJournalLineItem();

            _connector.Helper.AddSubEntityToEntity(item, sales);
            sales.UnitPrice = 5;
            _connector.Helper.AddSubEntityToEntity(item, purchase);
            purchase.UnitPrice = 3;
            _connector.Helper.AddSubEntityToEntity(line, region);
            region.Option = "North";
            _connector.Helper.AddSubEntityToEntity(journal, journalLine);
            journalLine.LineAmount = 10;

            Assert.Equal(5, item.SalesDetails.UnitPrice);
            Assert.Equal(3, item.PurchaseDetails.UnitPrice);
            Assert.Equal("North", line.Tracking.Single().Option);
            Assert.Equal(10, journal.JournalLines.Single().LineAmount);
        }

        /// <summary>
        /// An empty value for an enum property with UpdateBlanks off leaves the property as it
        /// was.
        /// </summary>
        [Fact]
        public void EmptyEnumValueIsSkippedWithoutUpdateBlanks()
        {
            var contact = new Contact { ValidationStatus = ValidationStatus.WARNING };

            _connector.Helper.SetProperty(contact, Field("ValidationStatus", false), string.Empty, null);

            Assert.Equal(ValidationStatus.WARNING, contact.ValidationStatus);
        }

        /// <summary>
        /// An id field receives the Guid mapped to it (the destination reads a Guid parameter's
        /// column as a Guid).
        /// </summary>
        [Fact]
        public void IdFieldReceivesItsGuid()
        {
            var contact = new Contact();
            var id = Guid.NewGuid();

            _connector.Helper.SetProperty(contact, Field("ContactID", false), id, null);

            Assert.Equal(id, contact.ContactID);
        }

        /// <summary>
        /// The screens the map setup opens (GetSetupUI finds "Form" + class name in the connector's
        /// assembly) show the stored choices; the destination screens build the default lines.
        /// </summary>
        [Fact]
        public void SetupScreensOpenThroughGetSetupUI()
        {
            var map = new Map { Id = "XEROSCREENS" };
            var source = new XeroQueryDataSource(map) { EntityName = "XeroApi.Model.Contact", FieldsString = "Name" };
            source.Conditions.Add(new XeroDataSourceCondition(source) { EntityProperty = "ContactStatus", RowValue = "ACTIVE" });
            var destination = new XeroDestination(map) { SelectedEntities = "XeroApi.Model.Invoice" };
            var file = new XeroFileDestination(map) { SelectedEntities = "XeroApi.Model.Contact", Path = "/tmp" };
            var lines = new List<string>();
            destination.DefaultLinesFinalised += (s, e) => lines.AddRange(e.Lines.Select(l => l.TechnicalValue));
            file.DefaultLinesFinalised += (s, e) => lines.AddRange(e.Lines.Select(l => l.TechnicalValue));

            var forms = new[] { source.GetSetupUI(_connector.Assembly, false), destination.GetSetupUI(_connector.Assembly), file.GetSetupUI(_connector.Assembly) };
            try
            {
                foreach (var form in forms)
                    form.Show();
                Application.DoEvents();

                Assert.Equal(new[] { "FormXeroQueryDataSource", "FormXeroDestination", "FormXeroFileDestination" }, forms.Select(f => f.GetType().Name).ToArray());
                Assert.True(forms.All(f => f.Visible));
                Assert.Equal("XeroApi.Model.Contact", Text(forms[0], "buttonEditEntity"));
                Assert.Equal("XeroApi.Model.Invoice", Text(forms[1], "buttonEditEntities"));
                Assert.Equal("XeroApi.Model.Contact", Text(forms[2], "buttonEditEntities"));
                Assert.Equal("/tmp", Text(forms[2], "txtPath"));
                Assert.Equal(new[] { "XeroApi.Model.Invoice", "XeroApi.Model.Invoice:XeroApi.Model.LineItem", "XeroApi.Model.Contact" }, lines.ToArray());

                // the query screen's field selection: its tree of the entity's fields, with those
                // of the records it holds, hands the ticked ones back when it closes
                var query = (FormXeroQueryDataSource)forms[0];
                using (var fields = new FormEntityFieldSelection(source, source.Helper.CreateEntity("XeroApi.Model.Invoice"), new List<string> { "InvoiceNumber", "Contact_Name" }, query))
                {
                    fields.Show();
                    Application.DoEvents();
                    fields.Close();
                }
                Assert.Equal(new[] { "Contact_Name", "InvoiceNumber" }, query.SelectedFields.ToArray());
            }
            finally
            {
                foreach (var form in forms)
                    form.Dispose();
            }
        }

        private static string Text(Form form, string control)
        {
            return form.Controls.Find(control, true).Single().Text;
        }
    }
}
