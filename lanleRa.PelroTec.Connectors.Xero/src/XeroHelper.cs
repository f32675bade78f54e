#region Imports

#region System

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine.QueryBuilder;
using XeroApi;
using XeroApi.Linq;
using XeroApi.Model;
using XeroApi.OAuth;
using User = XeroApi.Model.User;
using Link = XeroApi.Model.Link;

#endregion System

#region Engine

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

#endregion Engine

#region Loader

using lanleRa.PelroTec.RemoteLoader;

#endregion Loader

#endregion Imports

namespace lanleRa.PelroTec.Connectors.Xero
{
    //---------------------------------------------------------------------

    /// <summary>
    ///     Xero system helper
    /// </summary>
    public class XeroHelper
    {
        #region Constants

        /// <summary>
        ///     Column for organization
        /// </summary>
        public const string ColumnOrganization = "Organization";

        /// <summary>
        ///     Column for attribute
        /// </summary>
        public const string ColumnAttribute = "Attribute";

        /// <summary>
        ///     Column for required field
        /// </summary>
        public const string ColumnRequired = "Required";

        /// <summary>
        ///     Column for type
        /// </summary>
        public const string ColumnType = "Type";

        /// <summary>
        ///     Column for name
        /// </summary>
        public const string ColumnName = "Name";

        /// <summary>
        ///     Column for number
        /// </summary>
        public const string ColumnNumber = "Number";

        /// <summary>
        ///     Column for DisplayName
        /// </summary>
        public const string ColumnDisplayName = "DisplayName";

        /// <summary>
        ///     Column for Entity
        /// </summary>
        public const string ColumnEntity = "Entity";

        /// <summary>
        ///     Column for metaUrl
        /// </summary>
        public const string ColumnMetaUrl = "MetaUrl";

        /// <summary>
        ///     Column for ServiceUrl
        /// </summary>
        public const string ColumnServiceUrl = "ServiceUrl";

        /// <summary>
        ///     TechnicalName
        /// </summary>
        public const string ColumnTechnical = "TechnicalName";


        #endregion Constants

        #region Private Properties

        /// <summary>
        /// Passed as the user-agent argument when getRepository opens the private session; no other
        /// logic here reads it.
        /// </summary>
        private const string UserAgentString = "Xero.API.ScreenCast v1.0 (PelroTec App Testing)";
        /// <summary>
        /// The consumer key and the certificate password are kept only so getRepository can open
        /// the session; each constructor stores them before it builds the Repository.
        /// </summary>
        private string _consumerKey;
        private string _certificatePassword;
        /// <summary>
        /// Raw certificate bytes that go to X509Certificate2 together with _certificatePassword;
        /// the two must match, or the certificate load throws and getRepository returns null.
        /// </summary>
        private byte[] _certificateBinary;
        /// <summary>
        /// Backing field for LookupColumnEntities; it stays null until the setter runs, and the
        /// getter hides that null from callers.
        /// </summary>
        private List<ModelBase> _lookupColumnEntities;
        /// <summary>
        /// The single connection that every query, lookup, CreateEntity call and save goes through;
        /// it is null when getRepository failed or after ClearRepository.
        /// </summary>
        private Repository _repository;

        /// <summary>
        ///     Represents the list of entities that have lookup columns setup
        /// </summary>
        /// <value>The list of lookup columns</value>
        public List<ModelBase> LookupColumnEntities
        {
            get
            {
                // Until a list has been assigned, each read returns a new empty list. Callers can
                // enumerate without a null check, but items added to that temporary list are lost,
                // so assign through the setter to keep them.
                if (_lookupColumnEntities == null)
                {
                    return new List<ModelBase>();
                }
                return _lookupColumnEntities;
            }
            set
            {
                // Stores the reference as given, so the caller and this helper share one list;
                // assigning null makes the getter fall back to fresh empty lists.
                _lookupColumnEntities = value;
            }
        }

        /// <summary>
        ///     Repository of objects to be worked with
        /// </summary>
        /// <value>Repository</value>
        public Repository Repository
        {
            get
            {
                // Returns the shared repository without reconnecting; null here means the
                // constructor's connection failed or ClearRepository ran.
                return _repository;
            }
            set
            {
                // Replacing the repository redirects all later lookups, saves and CreateEntity
                // calls. CreateEntity also takes the XeroApi assembly from this object's type.
                _repository = value;
            }
        }

        /// <summary>
        ///     Represents the list of entity atributes
        /// </summary>
        /// <value>entity attributes</value>
        public List<string> SelectedFields { get; set; }

        /// <summary>
        ///     Represents the entity to be worked with
        /// </summary>
        /// <value>entity</value>
        public ModelBase SelectedEntity { get; set; }

        /// <summary>
        ///     Represents the list of entity attribute conditions
        /// </summary>
        /// <value>The lit of xero conditions</value>
        public List<XeroDataSourceCondition> ConditionList { get; set; }

        #endregion Private Properties

        #region Constructor

        /// <summary>
        ///     Helper with access to Xero
        /// </summary>
        /// <param name="consumerKey">Xero Consumer Key</param>
        /// <param name="certificatePath">Xero Certificate Path</param>
        /// <param name="certificatePassword">Xero Certificate Password</param>
        public XeroHelper(string consumerKey, string certificatePath, string certificatePassword)
        {
            _consumerKey = consumerKey;
            // The certificate bytes are read from the file before getRepository builds the
            // X509Certificate2 from them.
            _certificateBinary = File.ReadAllBytes(certificatePath);
            _certificatePassword = certificatePassword;

            // Connects at once. When getRepository catches a failure it has already shown a
            // warning, and the helper is left with a null Repository instead of throwing, so
            // callers should check Repository before use.
            _repository = getRepository();
        }

        /// <summary>
        ///     Xero helper
        /// </summary>
        /// <param name="consumerKey">Xero Consumer Key</param>
        /// <param name="certificateBinary">Xero Certificate Binary</param>
        /// <param name="certificatePassword">Xero Certificate Password</param>
        public XeroHelper(string consumerKey, byte[] certificateBinary, string certificatePassword)
        {
            _consumerKey = consumerKey;
            // The certificate bytes must be stored before getRepository runs, because it builds
            // the X509Certificate2 from them.
            _certificateBinary = certificateBinary;
            _certificatePassword = certificatePassword;

            // Same eager connection as the other constructor; a null Repository afterwards means
            // the certificate or session could not be set up.
            _repository = getRepository();
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        ///     Loaded default Map Lines
        /// </summary>
        /// <param name="map"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        private List<MapLine> GetMapLines(Map map, ModelBase entity)
        {
            // Builds the map lines for one entity: a header line for the entity itself, then extra
            // lines for each child collection or nested object its properties expose. Every line
            // gets Grouped false and Allowed true, and GetDefaultMapLines numbers them afterwards.
            List<MapLine> lines = new List<MapLine>();
            if (entity == null)
            {
                // A null entity contributes no lines; this happens when GetDefaultMapLines cannot
                // create the named type.
                return lines;
            }
            // Type.ToString gives the full name, so stripping the namespace leaves the short class
            // name used in descriptions: "XeroApi.Model.Invoice" becomes "Invoice".
            var simpleClassName = entity.GetType().ToString().Replace("XeroApi.Model.", "");
            // Header line. For an Invoice, Description is "Invoice", TechnicalName is
            // "XeroApi_Model_Invoice" (dots replaced by underscores) and TechnicalValue is the
            // full type name "XeroApi.Model.Invoice".
            lines.Add(new MapLine(map)
            {
                Description = simpleClassName,
                Grouped = false,
                TechnicalName = entity.GetType().ToString().Replace(".", "_"),
                TechnicalValue = entity.GetType().ToString(),
                Allowed = true
            });


            // Each test below compares the property's exact type, so only properties typed
            // precisely as these XeroApi classes add lines. They are checked in the order
            // reflection returns the properties.
            foreach (var prop in entity.GetType().GetProperties())
            {
                // A LineItems collection adds one line for its element type. TechnicalValue has
                // the form parent:child, so an Invoice gives
                // "XeroApi.Model.Invoice:XeroApi.Model.LineItem", the shape GetOptionSetValues
                // splits on the colon.
                if (prop.PropertyType.UnderlyingSystemType == typeof(LineItems))
                {
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + typeof(LineItem).ToString().Replace("XeroApi.Model.", ""),
                        Grouped = false,
                        TechnicalName = typeof(LineItem).ToString().Replace(".", "_"),
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(LineItem),
                        Allowed = true
                    });
                }
                // Journal lines add two lines: one for the JournalLine itself and one for its
                // tracking categories.
                if (prop.PropertyType.UnderlyingSystemType == typeof(JournalLines))
                {
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + typeof(JournalLine).ToString().Replace("XeroApi.Model.", ""),
                        Grouped = false,
                        TechnicalName = typeof(JournalLine).ToString().Replace(".", "_"),
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(JournalLine),
                        Allowed = true
                    });
                    // The tracking line's TechnicalName joins the underscored element name with
                    // the short category name, giving "XeroApi_Model_JournalLineTrackingCategory".
                    // Its TechnicalValue names the parent and TrackingCategory.
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + typeof(JournalLine).ToString().Replace("XeroApi.Model.", "") +
                                      typeof(TrackingCategory).ToString().Replace("XeroApi.Model.", ""),
                        Grouped = false,
                        TechnicalName = typeof(JournalLine).ToString().Replace(".", "_") +
                                        typeof(TrackingCategory).ToString().Replace("XeroApi.Model.", ""),
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(TrackingCategory),
                        Allowed = true
                    });
                }
                // ItemPrice lines are named after the property instead of the type. An entity with
                // two ItemPrice properties, such as SalesDetails and PurchaseDetails, therefore
                // gets two separate lines, for example TechnicalName
                // "XeroApi_Model_ItemPriceSalesDetails" and Description "ItemSalesDetails".
                if (prop.PropertyType.UnderlyingSystemType == typeof(ItemPrice))
                {
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + prop.Name.Replace(("XeroApi.Model."), ""),
                        Grouped = false,
                        TechnicalName = typeof(ItemPrice).ToString().Replace(".", "_") + prop.Name,
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(ItemPrice),
                        Allowed = true
                    });
                }
                // Options collections use the same per-property naming: "XeroApi_Model_Option"
                // plus the property name, with Option as the child type in TechnicalValue.
                if (prop.PropertyType.UnderlyingSystemType == typeof(Options))
                {
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + prop.Name.Replace(("XeroApi.Model."), ""),
                        Grouped = false,
                        TechnicalName = typeof(Option).ToString().Replace(".", "_") + prop.Name,
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(Option),
                        Allowed = true
                    });
                }
                // Manual journal line items mirror the journal case: one line for the element and
                // one for its tracking categories, named
                // "XeroApi_Model_ManualJournalLineItemTrackingCategory".
                if (prop.PropertyType.UnderlyingSystemType == typeof(ManualJournalLineItems))
                {
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + typeof(ManualJournalLineItem).ToString().Replace("XeroApi.Model.", ""),
                        Grouped = false,
                        TechnicalName = typeof(ManualJournalLineItem).ToString().Replace(".", "_"),
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(ManualJournalLineItem),
                        Allowed = true
                    });
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + typeof(ManualJournalLineItem).ToString().Replace("XeroApi.Model.", "") +
                                      typeof(TrackingCategory).ToString().Replace("XeroApi.Model.", ""),
                        Grouped = false,
                        TechnicalName = typeof(ManualJournalLineItem).ToString().Replace(".", "_") +
                                        typeof(TrackingCategory).ToString().Replace("XeroApi.Model.", ""),
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(TrackingCategory),
                        Allowed = true
                    });
                }
                // Link is a single nested object, not a collection, but it still gets its own line
                // with Link as the child type.
                if (prop.PropertyType.UnderlyingSystemType == typeof(Link))
                {
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + typeof(Link).ToString().Replace("XeroApi.Model.", ""),
                        Grouped = false,
                        TechnicalName = typeof(Link).ToString().Replace(".", "_"),
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(Link),
                        Allowed = true
                    });
                }
                // A Receipts collection adds a Receipt line and a LineItem line, so the line items
                // of receipts held by the parent can be mapped. Both TechnicalValues carry the
                // parent's full name before the colon, for example
                // "XeroApi.Model.ExpenseClaim:XeroApi.Model.LineItem".
                if (prop.PropertyType.UnderlyingSystemType == typeof(Receipts))
                {
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + typeof(Receipt).ToString().Replace("XeroApi.Model.", ""),
                        Grouped = false,
                        TechnicalName = typeof(Receipt).ToString().Replace(".", "_"),
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(Receipt),
                        Allowed = true
                    });
                    lines.Add(new MapLine(map)
                    {
                        Description = simpleClassName + typeof(LineItem).ToString().Replace("XeroApi.Model.", ""),
                        Grouped = false,
                        TechnicalName = typeof(LineItem).ToString().Replace(".", "_"),
                        TechnicalValue = entity.GetType().FullName + ":" + typeof(LineItem),
                        Allowed = true
                    });
                }
            }

            // Lines come out header first, then child lines in property order; GetDefaultMapLines
            // turns that order into sequence numbers.
            return lines;
        }


        /// <summary>
        ///     Retrieve an Xero account attribute
        /// </summary>
        private void GetAccountProperties(DataTable dt)
        {
            // Writes one row per Account property, in name order, into the five-column table from
            // GetEntityProperties. Unlike GetProperties it always writes the declared type's full
            // name, so a nullable property shows as System.Nullable`1[...] regardless of
            // getUnderlyingType.
            foreach (PropertyInfo info in typeof(Account).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    // Positions 0 to 4 are Name, TechnicalName, TechnicalValue, Type and Required;
                    // TechnicalValue is an empty string for a plain property.
                    DataRow dr = dt.NewRow();
                    dr[0] = info.Name;
                    dr[1] = info.Name;
                    dr[2] = string.Empty;
                    dr[3] = info.PropertyType.FullName;
                    // Required is true only when the property carries the Required attribute;
                    // every other property is recorded as optional.
                    if (info.HasAttribute(typeof(Required)))
                        dr[4] = true;
                    else
                        dr[4] = false;
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        ///     Retrieve an Xero account attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetAccountProperties()
        {
            // Each pair is (group, field). The group "Account" equals the short type name, which
            // sends these pairs down the plain-column branch of CreateDataTableFromQuery.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Account).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("Account", info.Name));
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a bank account attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetBankAccountProperties()
        {
            // Lists the same Account properties as GetAccountProperties but under the group
            // "BankAccount", which is how GetBankTransactionProperties labels the transaction's
            // account fields.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Account).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("BankAccount", info.Name));
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve an Xero address attribute
        /// </summary>
        private void AddAddressProperty(DataTable dt)
        {
            // Adds each Address property twice, once with the prefix STREET_ and once with POBOX_,
            // so a contact's two kinds of address can be mapped as flat fields. AddressType is
            // left out because the prefix already carries it; SetProperty uses the prefix to pick
            // or create the matching Address.
            var properties = typeof(Address).GetProperties();
            // Pass 0 covers the street address and pass 1 the post-office box; name and display
            // name are the same string in both passes.
            for (int d = 0; d < 2; d++)
            {
                string name, displayName;
                if (d == 0)
                {
                    name = "STREET";
                    displayName = "STREET";
                }
                else
                {
                    name = "POBOX";
                    displayName = "POBOX";
                }

                foreach (PropertyInfo info in properties)
                {
                    if (IsValidProperty(info) && (info.Name != "AddressType"))
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = name + "_" + info.Name;
                        dr[1] = displayName + "_" + info.Name;
                        // TechnicalValue holds the prefix twice, for example "STREET_STREET".
                        // SetProperty takes the address type from TechnicalValue after the first
                        // underscore of TechnicalName. In "STREET_..." that underscore is at index
                        // 6, so Substring(7) of "STREET_STREET" yields "STREET".
                        dr[2] = displayName + "_" + displayName;
                        dr[3] = info.PropertyType.FullName;
                        // Flattened address fields are never marked required.
                        dr[4] = false;
                        dt.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        ///     Retrieve an Xero address attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetAddressProperties()
        {
            // Pairs are grouped "Address" and interleaved per property, STREET_ first and then
            // POBOX_, in name order; GetContactProperties regroups them under "Contact".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Address).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info) && (info.Name != "AddressType"))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("Address", "STREET_" + info.Name));
                    newDicParameters.Add(new KeyValuePair<string, string>("Address", "POBOX_" + info.Name));
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve an Xero phone attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetPhoneProperties()
        {
            // Each Phone property yields four pairs, prefixed DEFAULT_, MOBILE_, FAX_ and DDI_,
            // which are the prefixes SetProperty recognises. PhoneType is left out because the
            // prefix names the type.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Phone).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info) && (info.Name != "PhoneType"))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("Phone", "DEFAULT_" + info.Name));
                    newDicParameters.Add(new KeyValuePair<string, string>("Phone", "MOBILE_" + info.Name));
                    newDicParameters.Add(new KeyValuePair<string, string>("Phone", "FAX_" + info.Name));
                    newDicParameters.Add(new KeyValuePair<string, string>("Phone", "DDI_" + info.Name));
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve an Xero phone attribute
        /// </summary>
        private void AddPhoneProperty(DataTable dt)
        {
            // Writes the four phone variants as flat rows, one pass per phone type. Unlike the
            // address rows, TechnicalValue here equals the prefixed field name, because
            // SetProperty reads the phone type from the TechnicalName prefix instead.
            var properties = typeof(Phone).GetProperties();
            // Passes 0 to 3 map to DEFAULT, MOBILE, FAX and DDI. Adding a phone type means
            // extending this loop, GetPhoneProperties and the prefix checks in SetProperty
            // together.
            for (int d = 0; d < 4; d++)
            {
                string name, displayName;
                if (d == 0)
                {
                    name = "DEFAULT";
                    displayName = "DEFAULT";
                }
                else if (d == 1)
                {
                    name = "MOBILE";
                    displayName = "MOBILE";
                }
                else if (d == 2)
                {
                    name = "FAX";
                    displayName = "FAX";
                }
                else
                {
                    name = "DDI";
                    displayName = "DDI";
                }

                foreach (PropertyInfo info in properties)
                {
                    if (IsValidProperty(info) && (info.Name != "PhoneType"))
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = name + "_" + info.Name;
                        dr[1] = displayName + "_" + info.Name;
                        dr[2] = displayName + "_" + info.Name;
                        dr[3] = info.PropertyType.FullName;
                        dr[4] = false;
                        dt.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        ///     Get a Xero contact
        /// </summary>
        private Contact GetContact(string[] values)
        {
            string myValue = values[0];
            return Repository.Contacts.Where(x => x.Name == myValue).FirstOrDefault();
        }

        /// <summary>
        ///     Get a Xero tracking category
        /// </summary>
        private TrackingCategory GetTrackingCategory(string[] values)
        {
            // Looks up a tracking category by id through FindById; only the first element of
            // values is read.
            string myValue = values[0];
            return Repository.FindById<TrackingCategory>(myValue);
        }

        /// <summary>
        ///     Get a Xero account
        /// </summary>
        private Account GetAccount(string[] values)
        {
            // Returns the first account whose Code equals the value, or null when none matches.
            // Only values[0] is read, and each call queries the repository.
            string myValue = values[0];
            return Repository.Accounts.Where(x => x.Code == myValue).FirstOrDefault();
        }

        /// <summary>
        ///     Get a Xero invoice
        /// </summary>
        private Invoice GetInvoice(string[] values)
        {
            // Matches on InvoiceNumber and returns the first hit, or null.
            string myValue = values[0];
            return Repository.Invoices.Where(x => x.InvoiceNumber == myValue).FirstOrDefault();
        }

        /// <summary>
        ///     Get a Xero receipt
        /// </summary>
        private Receipt GetReceipt(string[] values)
        {
            // Compares the receipt's Reference, as text, with the value and returns the first
            // match or null.
            string myValue = values[0];
            return Repository.Receipts.Where(x => x.Reference.ToString() == myValue).FirstOrDefault();
        }

        /// <summary>
        ///     Get a Xero user
        /// </summary>
        private User GetUser(string[] values)
        {
            // Matches on UserID and returns the first hit, or null.
            var myValue = values[0];
            return Repository.Users.Where(x => x.UserID == myValue).FirstOrDefault();
        }

        /// <summary>
        ///     Retrieve a Xero contact attribute
        /// </summary>
        private void GetContactProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes the contact's own properties in name order, then the flattened address rows
            // and the phone rows. The Addresses, Phones and ContactGroups collections are skipped,
            // so none of them appears as a single row.
            foreach (PropertyInfo info in typeof(Contact).GetProperties().OrderBy((t => t.Name)))
            {
                if ((info.PropertyType == typeof(Addresses)) || (info.PropertyType == typeof(Phones)) || (info.PropertyType == typeof(ContactGroups)))
                {
                    continue;
                }

                // Shared row writer, which also drops the validation bookkeeping properties.
                GetProperties(dt, info, getUnderlyingType);
            }
            // These rows are appended after the sorted properties, so they are not in name order
            // with the rest: two rows per Address property, then four per Phone property.
            AddAddressProperty(dt);
            AddPhoneProperty(dt);
        }
        /// <summary>
        /// Writes one five-column row for a property. With getUnderlyingType true, a
        /// Nullable&lt;T&gt; is reported as T, so Nullable&lt;DateTime&gt; becomes
        /// "System.DateTime" rather than "System.Nullable`1[[System.DateTime, ...]]". SetDataTypes
        /// asks for that form so query columns get plain types.
        /// </summary>
        private void GetProperties(DataTable dt, PropertyInfo info, bool getUnderlyingType)
        {
            if (!IsValidProperty(info))
            {
                // ValidationStatus, ValidationErrors and Warnings never become fields.
                return;
            }
            string type = info.PropertyType.FullName;
            Type underlyingType = Nullable.GetUnderlyingType(info.PropertyType);
            if ((underlyingType != null) && getUnderlyingType)
            {
                type = underlyingType.FullName;
            }

            DataRow dr = dt.NewRow();
            dr[0] = info.Name;
            dr[1] = info.Name;
            dr[2] = string.Empty;
            dr[3] = type;
            if (info.HasAttribute(typeof(Required)))
                dr[4] = true;
            else
                dr[4] = false;
            dt.Rows.Add(dr);
        }

        /// <summary>
        ///     Retrieve a Xero contact attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetContactProperties()
        {
            // Builds (group, field) pairs for a contact. Addresses expand to two pairs per Address
            // property and Phones to four per Phone property, all regrouped as "Contact".
            // ContactGroups gets no special case here, so unlike the table form it appears as a
            // plain Contact field.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Contact).GetProperties().OrderBy((t => t.Name)))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(Addresses))
                    {
                        newDicParameters.AddRange(
                            GetAddressProperties().Select((KeyValuePair<string, string> aInfo) => new KeyValuePair<string, string>("Contact", aInfo.Value)));
                    }
                    else if (info.PropertyType == typeof(Phones))
                    {
                        newDicParameters.AddRange(GetPhoneProperties().Select((KeyValuePair<string, string> pInfo) => new KeyValuePair<string, string>("Contact", pInfo.Value)));
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("Contact", info.Name));
                    }
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero lineitem attribute
        /// </summary>
        private void GetLineItemProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes the line item rows. A TrackingCategories property is split into two numbered
            // rows so that two tracking categories can be mapped; every other property goes
            // through GetProperties.
            foreach (PropertyInfo info in typeof(LineItem).GetProperties().OrderBy(t => t.Name))
            {
                if (info.PropertyType == typeof(TrackingCategories))
                {
                    // Two slots give names such as "Tracking_1" and "Tracking_2"; SetProperty
                    // sends any name starting with Tracking back to the Tracking property.
                    for (int i = 1; i <= 2; i++)
                    {
                        if (!IsValidProperty(info))
                        {
                            return;
                        }

                        // The collection type is not nullable, so the Type column holds the
                        // TrackingCategories full name in either mode.
                        string type = info.PropertyType.FullName;
                        Type underlyingType = Nullable.GetUnderlyingType(info.PropertyType);
                        if ((underlyingType != null) && getUnderlyingType)
                        {
                            type = underlyingType.FullName;
                        }

                        DataRow dr = dt.NewRow();
                        dr[0] = info.Name + "_" + i;
                        dr[1] = info.Name + "_" + i;
                        dr[2] = string.Empty;
                        dr[3] = type;
                        if (info.HasAttribute(typeof(Required)))
                            dr[4] = true;
                        else
                            dr[4] = false;
                        dt.Rows.Add(dr);
                    }
                    // Skips GetProperties, so the tracking property is not also written as an
                    // unnumbered row.
                    continue;
                }

                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero tracking category attribute
        /// </summary>
        public void GetTrackingCategoryProperties(DataTable dt, bool getUnderlyingType)
        {
            // Unlike the other row writers, this one takes properties in reflection order instead
            // of sorting them by name.
            foreach (PropertyInfo info in typeof(TrackingCategory).GetProperties())
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }
        /// <summary>
        ///     Retrieve a Xero tracking category attribute for line items
        /// </summary>
        public void GetTrackingCategoryPropertiesForItems(DataTable dt, bool getUnderlyingType, int count)
        {
            // Writes the TrackingCategory fields for one numbered tracking slot of a line item;
            // with count 2, the Name property becomes "LineItem_Tracking_Name_2". The declared
            // type is always written, and getUnderlyingType is not read.
            foreach (PropertyInfo info in typeof(TrackingCategory).GetProperties())
            {
                if (!IsValidProperty(info))
                {
                    continue;
                }

                DataRow dr = dt.NewRow();
                dr[0] = "LineItem_Tracking_" + info.Name + "_" + count;
                dr[1] = "LineItem_Tracking_" + info.Name + "_" + count;
                dr[2] = string.Empty;
                dr[3] = info.PropertyType.FullName;
                if (info.HasAttribute(typeof(Required)))
                    dr[4] = true;
                else
                    dr[4] = false;
                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        ///     Retrieve a Xero invoice attribute
        /// </summary>
        private void GetInvoiceProperties(DataTable dt, bool getUnderlyingType)
        {
            // Every Invoice property becomes a single row typed by its declared class, child
            // collections included. Children are described separately through their own entity
            // cases.
            foreach (PropertyInfo info in typeof(Invoice).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero invoice attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetInvoiceProperties()
        {
            // Flattens an invoice into (group, field) pairs. Payments, credit notes, the contact
            // and line items are replaced by their own pairs, and everything else is grouped
            // "Invoice". Duplicates can occur, for example contact pairs reached both directly and
            // through credit notes; CreateDataTableFromQuery collapses them by column name.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Invoice).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(Payments))
                    {
                        // Passing false breaks the cycle: GetPaymentProperties(true) calls back
                        // into this method, so asking for invoice pairs here would recurse without
                        // end.
                        foreach (KeyValuePair<string, string> pair in GetPaymentProperties(false))
                        {
                            newDicParameters.Add(pair);
                        }
                    }
                    else if (info.PropertyType == typeof(CreditNotes))
                    {
                        foreach (KeyValuePair<string, string> pair in GetCreditNoteProperties())
                        {
                            newDicParameters.Add(pair);
                        }
                    }
                    else if (info.PropertyType == typeof(Contact))
                    {
                        foreach (KeyValuePair<string, string> pair in GetContactProperties())
                        {
                            newDicParameters.Add(pair);
                        }
                    }
                    else if (info.PropertyType == typeof(LineItems))
                    {
                        foreach (KeyValuePair<string, string> pair in GetLineItemProperties())
                        {
                            newDicParameters.Add(pair);
                        }
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("Invoice", info.Name));
                    }
                }
            }

            return newDicParameters;
        }
        /// <summary>
        ///     Retrieve a Xero lineitem attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetLineItemProperties()
        {
            // For the Tracking property, the Option fields are added once for every
            // TrackingCategory property, followed by Tracking_<field> for each valid category
            // field. The Option pairs therefore repeat, which is why GetCreditNoteProperties and
            // GetReceiptProperties filter with Contains.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(LineItem).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info) && (info.Name == "Tracking"))
                {
                    foreach (PropertyInfo propt in typeof(TrackingCategory).GetProperties().OrderBy(t => t.Name))
                    {
                        foreach (PropertyInfo propert in typeof(Option).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propert))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("LineItem", "TrackingCategory_Option_" + propert.Name));
                            }
                        }
                        if (IsValidProperty(propt))
                        {
                            newDicParameters.Add(new KeyValuePair<string, string>("LineItem", "Tracking_" + propt.Name));
                        }
                    }
                }
                // This is not an else: after its expansion, the Tracking property itself is also
                // listed as a plain "Tracking" pair.
                if (IsValidProperty(info))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("LineItem", info.Name));
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero tracking category attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetTrackingCategoryProperties()
        {
            // Pairs for a tracking category. An Options collection expands into its Option fields,
            // grouped under the collection property's own name rather than "TrackingCategory".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(TrackingCategory).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(Options))
                    {
                        foreach (PropertyInfo propt in typeof(Option).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propt))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>(info.Name, propt.Name));
                            }
                        }
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("TrackingCategory", info.Name));
                    }
                }
            }

            return newDicParameters;
        }
        /// <summary>
        ///     Retrieve a Xero credit note attribute
        /// </summary>
        private void GetCreditNoteProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes every CreditNote property as one row, in name order, through GetProperties.
            foreach (PropertyInfo info in typeof(CreditNote).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero credit note attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetCreditNoteProperties()
        {
            // The contact and the line items expand into their own pairs, but only the line item
            // pairs are de-duplicated. KeyValuePair equality compares key and value, so a repeated
            // ("LineItem", "TrackingCategory_Option_...") pair is added once.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(CreditNote).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof (Contact))
                    {
                        foreach (KeyValuePair<string, string> pair in GetContactProperties())
                        {
                            newDicParameters.Add(pair);
                        }
                    }
                    else if (info.PropertyType == typeof (LineItems))
                    {
                        foreach (KeyValuePair<string, string> pair in GetLineItemProperties())
                        {
                            if (!newDicParameters.Contains(pair))
                            {
                                newDicParameters.Add(pair);
                            }
                        }
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("CreditNote", info.Name));
                    }
                }
            }
            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero payment attribute
        /// </summary>
        private void GetPaymentProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes every Payment property as one row through GetProperties.
            foreach (PropertyInfo info in typeof(Payment).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero payment attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetPaymentProperties(bool getInvoice)
        {
            // getInvoice true nests all invoice pairs; false drops the Invoice property entirely,
            // not even as a plain pair. The Account property is flattened to "Account_<field>"
            // names grouped under "Payment".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Payment).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(Invoice))
                    {
                        if (getInvoice)
                        {
                            foreach (KeyValuePair<string, string> pair in GetInvoiceProperties())
                            {
                                newDicParameters.Add(pair);
                            }
                        }
                    }
                    else if (info.PropertyType == typeof(Account))
                    {
                        foreach (PropertyInfo propt in typeof(Account).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propt))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("Payment", "Account_" + propt.Name));
                            }
                        }
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("Payment", info.Name));
                    }
                }
            }

            return newDicParameters;
        }
        /// <summary>
        /// Writes every ManualJournal property as one row, in name order, through GetProperties.
        /// </summary>
        private void GetManualJournalProperties(DataTable dt, bool getUnderlyingType)
        {
            foreach (PropertyInfo info in typeof(ManualJournal).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero manual journal line item attribute
        /// </summary>
        private void GetManualJournalLineItemProperties(DataTable dt, bool getUnderlyingType)
        {
            // The TrackingCategories property becomes one row per tracking category whose Status
            // is "ACTIVE", so the row count depends on the organisation's data, and Repository
            // must be set. All such rows share the property name, leave TechnicalValue unset and
            // carry the TrackingCategory type.
            foreach (PropertyInfo info in typeof(ManualJournalLineItem).GetProperties().OrderBy(t => t.Name))
            {
                if (info.PropertyType == typeof(TrackingCategories))
                {
                    foreach (TrackingCategory tc in Repository.TrackingCategories)
                    {
                        if (tc.Status == "ACTIVE")
                        {
                            DataRow dr = dt.NewRow();
                            dr[0] = info.Name;
                            dr[1] = info.Name;
                            dr[3] = typeof(TrackingCategory).ToString();
                            dr[4] = false;
                            dt.Rows.Add(dr);
                        }
                    }
                    continue;
                }

                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero manual journal line item attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetManualJournalLineItemProperties()
        {
            // Same expansion as GetJournalLineProperties, and the group is also "JournalLine", so
            // manual journal line pairs cannot be told apart from journal line pairs by key.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(ManualJournalLineItem).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info) && (info.Name == "Tracking"))
                {
                    foreach (PropertyInfo propt in typeof(TrackingCategory).GetProperties().OrderBy(t => t.Name))
                    {
                        foreach (PropertyInfo propert in typeof(Option).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propert))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("JournalLine", "TrackingCategory_Option_" + propert.Name));
                            }
                        }
                        if (IsValidProperty(propt))
                        {
                            newDicParameters.Add(new KeyValuePair<string, string>("JournalLine", "Tracking_" + propt.Name));
                        }
                    }
                }
                if (IsValidProperty(info))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("JournalLine", info.Name));
                }
            }
            return newDicParameters;
        }
        /// <summary>
        ///     Retrieve a Xero manual journal attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetManualJournalProperties()
        {
            // The ManualJournalLineItems collection is replaced by its line item pairs; every
            // other valid property is grouped "ManualJournal".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(ManualJournal).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info) && (info.PropertyType == typeof(ManualJournalLineItems)))
                {
                    foreach (KeyValuePair<string, string> info1 in GetManualJournalLineItemProperties())
                    {
                        newDicParameters.Add(info1);
                    }
                }
                else if (IsValidProperty(info))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("ManualJournal", info.Name));
                }
            }

            return newDicParameters;
        }
        /// <summary>
        ///     Retrieve a Xero bank transaction attribute
        /// </summary>
        private void GetBankTransactionsProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes every BankTransaction property as one row through GetProperties.
            foreach (PropertyInfo info in typeof(BankTransaction).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero bank transaction attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetBankTransactionProperties()
        {
            // The bank account expands into "BankAccount" pairs and the contact into contact
            // pairs. Line items are listed as plain "LineItem" fields, without the tracking
            // expansion that GetLineItemProperties adds.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(BankTransaction).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(Account))
                    {
                        newDicParameters.AddRange(GetBankAccountProperties());
                    }
                    else if (info.PropertyType == typeof(Contact))
                    {
                        newDicParameters.AddRange(GetContactProperties());
                    }
                    else if (info.PropertyType == typeof(LineItems))
                    {
                        foreach (PropertyInfo propt in typeof(LineItem).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propt))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("LineItem", propt.Name));
                            }
                        }
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("BankTransaction", info.Name));
                    }
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero item attribute
        /// </summary>
        private void GetItemsProperties(DataTable dt, bool getUnderlyingType)
        {
            // ItemPrice properties are flattened into "<PropertyName>_<field>" rows, such as
            // SalesDetails_ or PurchaseDetails_ names, which SetProperty recognises by prefix.
            // Other properties become one row each.
            foreach (PropertyInfo info in typeof(Item).GetProperties().OrderBy(t => t.Name))
            {
                if (info.PropertyType == typeof(ItemPrice))
                {
                    string className = info.Name;
                    AddItemPriceProperties(dt, className);
                }
                else
                {
                    GetProperties(dt, info, getUnderlyingType);
                }
            }
        }

        /// <summary>
        /// Writes one row per ItemPrice field, prefixed with the owning property's name;
        /// TechnicalValue is left unset and Required is always false.
        /// </summary>
        private void AddItemPriceProperties(DataTable dataTable, string propertyName)
        {
            foreach (PropertyInfo info in typeof(ItemPrice).GetProperties())
            {
                if (!IsValidProperty(info))
                {
                    continue;
                }

                DataRow dr = dataTable.NewRow();
                dr[0] = propertyName + "_" + info.Name;
                dr[1] = propertyName + "_" + info.Name;
                dr[3] = info.PropertyType.UnderlyingSystemType;
                dr[4] = false;
                dataTable.Rows.Add(dr);
            }
        }
        private void AddOptionsProperties(DataTable dataTable, string propertyName)
        {
            foreach (PropertyInfo info in typeof(Option).GetProperties())
            {
                if (!IsValidProperty(info))
                {
                    continue;
                }

                DataRow dr = dataTable.NewRow();
                dr[0] = propertyName + "_" + info.Name;
                dr[1] = propertyName + "_" + info.Name;
                dr[3] = info.PropertyType.UnderlyingSystemType;
                dr[4] = false;
                dataTable.Rows.Add(dr);
            }
        }
        /// <summary>
        ///     Retrieve a Xero item attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetItemProperties()
        {
            // PurchaseDetails and SalesDetails expand into ItemPrice fields grouped under those
            // names. Both groups carry the same bare field names, and CreateDataTableFromQuery
            // names columns by value, so each pair of matching fields ends up in one column.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Item).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if ((info.PropertyType == typeof(ItemPrice)) && (info.Name == "PurchaseDetails"))
                    {
                        foreach (PropertyInfo propert in typeof(ItemPrice).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propert))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("PurchaseDetails", propert.Name));
                            }
                        }
                    }
                    else if ((info.PropertyType == typeof(ItemPrice)) && (info.Name == "SalesDetails"))
                    {
                        foreach (PropertyInfo propert in typeof(ItemPrice).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propert))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("SalesDetails", propert.Name));
                            }
                        }
                    }
                    else
                    {
                        // An ItemPrice property with any other name falls through to here and is
                        // listed as a plain Item field.
                        newDicParameters.Add(new KeyValuePair<string, string>("Item", info.Name));
                    }
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero item price attribute
        /// </summary>
        private void GetItemPriceProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes every ItemPrice property as one row, in name order.
            foreach (PropertyInfo info in typeof(ItemPrice).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero item price attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetItemPriceProperties()
        {
            // Lists each valid ItemPrice property under the group "ItemPrice".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(ItemPrice).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("ItemPrice", info.Name));
                    }
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero journal attribute
        /// </summary>
        private void GetJournalProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes every Journal property as one row, in name order.
            foreach (PropertyInfo info in typeof(Journal).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero journal attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetJournalProperties()
        {
            // JournalLines is replaced by the journal line pairs; everything else is grouped
            // "Journal".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Journal).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(JournalLines))
                    {
                        foreach (KeyValuePair<string, string> info2 in GetJournalLineProperties())
                        {
                            newDicParameters.Add(info2);
                        }
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("Journal", info.Name));
                    }
                }
            }
            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero journal line attribute
        /// </summary>
        private void GetJournalLineProperties(DataTable dt, bool getUnderlyingType)
        {
            // As with manual journal lines, the TrackingCategories property becomes one identical
            // row per ACTIVE tracking category, read from Repository.TrackingCategories, so
            // Repository must be set.
            foreach (PropertyInfo info in typeof(JournalLine).GetProperties().OrderBy(t => t.Name))
            {
                if (info.PropertyType == typeof(TrackingCategories))
                {
                    foreach (TrackingCategory tc in Repository.TrackingCategories)
                    {
                        if (tc.Status == "ACTIVE")
                        {
                            DataRow dr = dt.NewRow();
                            dr[0] = info.Name;
                            dr[1] = info.Name;
                            dr[3] = typeof(TrackingCategory).ToString();
                            dr[4] = false;
                            dt.Rows.Add(dr);
                        }
                    }
                    continue;
                }

                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero journal line attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetJournalLineProperties()
        {
            // Tracking expands into Option fields, repeated once per TrackingCategory property,
            // plus Tracking_<field> pairs. The Tracking property itself is also listed, and all of
            // these are grouped "JournalLine".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(JournalLine).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info) && (info.Name == "Tracking"))
                {
                    foreach (PropertyInfo propt in typeof(TrackingCategory).GetProperties().OrderBy(t => t.Name))
                    {
                        foreach (PropertyInfo propert in typeof(Option).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propert))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("JournalLine", "TrackingCategory_Option_" + propert.Name));
                            }
                        }
                        if (IsValidProperty(propt))
                        {
                            newDicParameters.Add(new KeyValuePair<string, string>("JournalLine", "Tracking_" + propt.Name));
                        }
                    }
                }
                if (IsValidProperty(info))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("JournalLine", info.Name));
                }
            }
            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero employee attribute
        /// </summary>
        private void GetEmployeeProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes every Employee property as one row, in name order.
            foreach (PropertyInfo info in typeof(Employee).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero employee attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetEmployeeProperties()
        {
            // A Link property is replaced by the link's fields grouped "ExternalLink"; the rest
            // are grouped "Employee".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Employee).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(Link))
                    {
                        newDicParameters.AddRange(GetLinkProperties());
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("Employee", info.Name));
                    }
                }
            }
            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero Link attribute
        /// </summary>
        private void GetLinkProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes every Link property as one row, in name order.
            foreach (PropertyInfo info in typeof(Link).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero Option attribute
        /// </summary>
        private void GetOptionProperties(DataTable dt, bool getUnderlyingType)
        {
            foreach (PropertyInfo info in typeof(Option).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero User attribute
        /// </summary>
        private void GetUserProperties(DataTable dt, bool getUnderlyingType)
        {
            foreach (PropertyInfo info in typeof(User).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero Link attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetLinkProperties()
        {
            // Link fields are grouped "ExternalLink", the label that GetEmployeeProperties relies
            // on.
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Link).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    newDicParameters.Add(new KeyValuePair<string, string>("ExternalLink", info.Name));
                }
            }
            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero receipt attribute
        /// </summary>
        private void GetReceiptProperties(DataTable dt, bool getUnderlyingType)
        {
            // Writes every Receipt property as one row, in name order.
            foreach (PropertyInfo info in typeof(Receipt).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero receipt attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetReceiptProperties()
        {
            // The user expands into "User" pairs, the contact into contact pairs and the line
            // items into de-duplicated line item pairs; other fields are grouped "Receipt".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(Receipt).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(User))
                    {
                        foreach (PropertyInfo propt in typeof(User).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propt))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("User", propt.Name));
                            }
                        }
                    }
                    else if (info.PropertyType == typeof(Contact))
                    {
                        foreach (KeyValuePair<string, string> pair in GetContactProperties())
                        {
                            newDicParameters.Add(pair);
                        }
                    }
                    else if (info.PropertyType == typeof(LineItems))
                    {
                        foreach (KeyValuePair<string, string> pair in GetLineItemProperties())
                        {
                            if (!newDicParameters.Contains(pair))
                            {
                                newDicParameters.Add(pair);
                            }
                        }
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("Receipt", info.Name));
                    }
                }
            }
            return newDicParameters;
        }

        /// <summary>
        ///     Retrieve a Xero expense claim attribute
        /// </summary>
        private void GetExpenseClaimProperties(DataTable dt, bool getUnderlyingType)
        {
            foreach (PropertyInfo info in typeof(ExpenseClaim).GetProperties().OrderBy(t => t.Name))
            {
                GetProperties(dt, info, getUnderlyingType);
            }
        }

        /// <summary>
        ///     Retrieve a Xero expense claim attribute
        /// </summary>
        /// <returns>dictionary</returns>
        private IList<KeyValuePair<string, string>> GetExpenseClaimProperties()
        {
            // The user expands into "User" pairs and the receipts into receipt pairs. A receipt
            // pair whose group is not "Receipt" gets a prefix so it stays distinct from the
            // claim's own pairs: a receipt's "User" pair becomes "Receipt_User" and its "Contact"
            // pairs become "Receipt_Contact".
            List<KeyValuePair<string, string>> newDicParameters = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo info in typeof(ExpenseClaim).GetProperties().OrderBy(t => t.Name))
            {
                if (IsValidProperty(info))
                {
                    if (info.PropertyType == typeof(User))
                    {
                        foreach (PropertyInfo propt in typeof(User).GetProperties().OrderBy(t => t.Name))
                        {
                            if (IsValidProperty(propt))
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("User", propt.Name));
                            }
                        }
                    }
                    else if (info.PropertyType == typeof(Receipts))
                    {
                        foreach (KeyValuePair<string, string> pair in GetReceiptProperties())
                        {
                            if (pair.Key == "Receipt")
                            {
                                // Receipt-level fields keep their group unchanged.
                                newDicParameters.Add(new KeyValuePair<string, string>(pair.Key, pair.Value));
                            }
                            else
                            {
                                newDicParameters.Add(new KeyValuePair<string, string>("Receipt_" + pair.Key, pair.Value));
                            }
                        }
                    }
                    else
                    {
                        newDicParameters.Add(new KeyValuePair<string, string>("ExpenseClaim", info.Name));
                    }
                }
            }

            return newDicParameters;
        }

        /// <summary>
        ///     Retrieves a Xero repository with the supplied credentials
        /// </summary>
        /// <returns></returns>
        private Repository getRepository()
        {
            // Opens a private-application session signed with the certificate and wraps it in a
            // Repository. Any exception during the certificate load or session setup is shown to
            // the user through MessageHelper and turned into a null return, so callers must treat
            // null as no connection.
            try
            {
                // The password must decrypt the certificate bytes; a mismatch throws here and ends
                // in the catch below.
                X509Certificate2 cert = new X509Certificate2(_certificateBinary, _certificatePassword);

                XeroApiPrivateSession session = new XeroApiPrivateSession(UserAgentString, _consumerKey, cert);
                // Sends the OAuth message traffic to the debug logger from DevDefined.OAuth.
                session.MessageLogger = new DevDefined.OAuth.Logging.DebugMessageLogger();

                return new Repository(session);
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return null;
        }

        /// <summary>
        ///     Receives all records for entity
        /// </summary>
        /// <param name="entityName">ModuleBase entity type</param>
        /// <returns>DataTable</returns>
        public DataTable GetColumns(string entityName)
        {
            // Creates an instance only to test its type, then pulls the whole matching collection
            // with ToList and no filter. If Repository is null, CreateEntity returns null, no
            // branch matches and an empty table comes back; a type with no branch here, such as
            // LineItem, also gives an empty table.
            ModelBase entity = CreateEntity(entityName);
            IList queryResult = null;
            if (entity is Account)
                queryResult = Repository.Accounts.ToList();
            else if (entity is Invoice)
                queryResult = Repository.Invoices.ToList();
            else if (entity is Contact)
                queryResult = Repository.Contacts.ToList();
            else if (entity is TaxRate)
                queryResult = Repository.TaxRates.ToList();
            else if (entity is TrackingCategory)
                queryResult = Repository.TrackingCategories.ToList();
            else if (entity is CreditNote)
                queryResult = Repository.CreditNotes.ToList();
            else if (entity is Currency)
                queryResult = Repository.Currencies.ToList();
            else if (entity is Payment)
                queryResult = Repository.Payments.ToList();
            else if (entity is ManualJournal)
                queryResult = Repository.ManualJournals.ToList();
            else if (entity is BankTransaction)
                queryResult = Repository.BankTransactions.ToList();
            else if (entity is Item)
                queryResult = Repository.Items.ToList();
            else if (entity is BrandingTheme)
                queryResult = Repository.BrandingThemes.ToList();
            else if (entity is Journal)
                queryResult = Repository.Journals.ToList();
            else if (entity is Employee)
                queryResult = Repository.Employees.ToList();
            else if (entity is User)
                queryResult = Repository.Users.ToList();
            else if (entity is Receipt)
                queryResult = Repository.Receipts.ToList();
            else if (entity is ExpenseClaim)
                queryResult = Repository.ExpenseClaims.ToList();

            // The columns come from the first record's type.
            return CreateDataTableFromQuery(queryResult);
        }

        /// <summary>
        ///     Return datatable for result
        /// </summary>
        /// <param name="queryResult">result</param>
        /// <returns>datatable</returns>
        private DataTable CreateDataTableFromQuery(IList queryResult)
        {
            // Shapes the table from the first record: its (group, field) pairs become columns,
            // then one row is added per record. A null or empty result gives a table with no
            // columns.
            DataTable dataTable = new DataTable();
            if (queryResult == null || queryResult.Count == 0)
            {
                return dataTable;
            }

            // Only the first record's type decides the columns, so the list is expected to hold a
            // single type.
            ModelBase entity = queryResult[0] as ModelBase;

            //Sets up data columns
            try
            {
                // For a type the pair overload does not list, it returns null and the foreach
                // throws; the empty catch below then keeps whatever columns were already added.
                var entityProperties = GetEntityProperties(entity);
                foreach (KeyValuePair<string, string> column in entityProperties)
                {
                    // Both branches add a column named after the pair's value; the group only
                    // decides which existence check runs. DataColumnCollection lookups ignore
                    // case, so repeated fields, such as contact pairs reached twice, collapse into
                    // one column.
                    if (column.Key == entity.GetType().Name)
                    {
                        if (!dataTable.Columns.Contains(column.Value))
                        {
                            dataTable.Columns.Add(column.Value);
                        }
                    }
                    else
                    {
                        // Formatting with "{0}" returns the value unchanged.
                        string name = string.Format("{0}", column.Value);
                        if (dataTable.Columns[name] == null)
                        {
                            dataTable.Columns.Add(name);
                        }
                    }
                }
            }
            catch (Exception)
            {


            }

            // Ensures the ContactId column is added only once per table, on the first Contact
            // record.
            bool contactIdAdded = false;
            foreach (ModelBase entity2 in queryResult)
            {
                DataRow dataRow = dataTable.NewRow();
                if (entity2 is Contact && !contactIdAdded)
                {
                    dataTable.Columns.Add("ContactId");
                    // DataType is set straight after Add, before any row is in the table; a
                    // DataColumn's type cannot be changed once the column holds data.
                    dataTable.Columns["ContactId"].DataType = typeof(Guid);
                    contactIdAdded = true;
                }

                // Adds one row per record, in the order of queryResult.
                dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }

        /// <summary>
        ///     Adds a sub-entity to the main entity (ie adds line item to invoice)
        /// </summary>
        /// <param name="mainEntity">The main entity</param>
        /// <param name="underlyingEntity">Entity that's being added to entity</param>
        public void AddSubEntityToEntity(XeroApi.Model.ModelBase mainEntity, XeroApi.Model.ModelBase underlyingEntity)
        {
            // Finds the parent property that should hold the child, then adds or assigns the child
            // by reflection. A property is chosen by a plural name match (the child's full name
            // plus "s", so LineItem matches a property of type XeroApi.Model.LineItems) or by its
            // type name containing ItemPrice, Tracking or Receipts. The first property in
            // reflection order that passes any test wins.
            PropertyInfo property = null;
            PropertyInfo field = null;

            foreach (PropertyInfo info in mainEntity.GetType().GetProperties())
            {
                if (info.PropertyType.FullName == underlyingEntity.GetType().FullName + "s")
                {
                    property = info;
                    foreach (PropertyInfo info2 in typeof(LineItem).GetProperties())
                    {
                        if (info2.Name == "Tracking")
                        {
                            field = info2;
                            break;
                        }

                    }
                    break;
                }
                // These substring tests ignore the child's type. If a parent's ItemPrice, Tracking
                // or Receipts property comes first in reflection order, it is chosen even when the
                // plural match would have fitted a later property. An ItemPrice property is chosen
                // only while it holds no price, so a second price line fills the next one.
                if (info.PropertyType.FullName.Contains("ItemPrice") && info.GetValue(mainEntity, null) == null)
                {
                    property = info;
                    break;
                }
                if (info.PropertyType.FullName.Contains("Tracking"))
                {
                    property = info;
                    break;
                }
                else if (info.PropertyType.FullName.Contains("Receipts"))
                {

                    property = info;
                    break;
                }
            }

            object ilines = null;
            if (property != null)
            {
                // Reuses the existing collection, or creates an empty one by full name from the
                // XeroApi assembly, which is reached through the Repository's type; Repository
                // must therefore be set.
                if (property.PropertyType.FullName == underlyingEntity.GetType().FullName + "s")
                {
                    ilines = property.GetValue(mainEntity, null) ??
                             (Repository.GetType().Assembly.CreateInstance((underlyingEntity.GetType().FullName + "s")));

                }
                else if (property.PropertyType.FullName.Contains("ItemPrice"))
                {
                    // The child price itself is stored, so the values later set on it reach the
                    // parent.
                    ilines = underlyingEntity;
                }
                else if (property.PropertyType == typeof(TrackingCategories))
                {
                    ilines = property.GetValue(mainEntity, null) ?? new TrackingCategories();
                }

                if (ilines != null)
                {
                    // LineItems, Options, Receipts, TrackingCategories and journal line collections
                    // receive the child through their Add method, called by reflection. Writing the
                    // collection back is what attaches a newly created collection to the parent.
                    if (ilines is LineItems)
                    {
                        ilines.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, ilines, new object[] { underlyingEntity });
                        property.SetValue(mainEntity, ilines, null);
                    }
                    if (ilines is Options)
                    {
                        ilines.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, ilines, new object[] { underlyingEntity });
                        property.SetValue(mainEntity, ilines, null);
                    }
                    else if (ilines is Receipts || ilines is TrackingCategories || ilines is ManualJournalLineItems || ilines is JournalLines)
                    {
                        ilines.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, ilines, new object[] { underlyingEntity });
                        property.SetValue(mainEntity, ilines, null);
                    }
                    else if (ilines is ItemPrice)
                    {
                        // Both branches store ilines on the property that was found, so
                        // SalesDetails and PurchaseDetails are handled alike.
                        if (property.Name == "PurchaseDetails")
                        {
                            property.SetValue(mainEntity, ilines, null);
                        }
                        else
                        {
                            property.SetValue(mainEntity, ilines, null);
                        }
                    }


                }
            }
        }

        /// <summary>
        ///     Creates Xero field
        /// </summary>
        /// <returns>MetadataField</returns>
        public static MetadataField AddXeroAttributeToTable(MetadataObject table, string attribute, string attributeName, string fieldType)
        {
            // Adds a field named after the technical attribute, keeps the display name as AltName
            // and maps the short CLR type name to a DbType. A full name such as "System.Int32"
            // does not match any case and maps to DbType.Object.
            MetadataField field = table.Fields.AddField(attribute);
            field.AltName = attributeName;
            field.FieldType = CheckColumnType(fieldType);
            return field;
        }

        /// <summary>
        ///     Add Xero object to an array
        /// </summary>
        /// <returns>Array</returns>
        private static Array AddToArray(Type t, object newObj, object[] o)
        {
            object list = Activator.CreateInstance(typeof(List<>).MakeGenericType(new Type[] { t }));
            MethodInfo addMethod = list.GetType().GetMethod("Add");

            if (o != null)
            {
                foreach (object oo in o)
                {
                    addMethod.Invoke(list, new object[] { oo });
                }
            }

            addMethod.Invoke(list, new object[] { newObj });

            return (Array)list.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null, list, null);

        }

        /// <summary>
        ///     Creates an expression for querying entities
        /// </summary>
        /// <param name="param">The parameter expression</param>
        /// <param name="column">The look up column</param>
        /// <returns></returns>
        private Expression CreateExpression(ParameterExpression param, XeroEntityLookupColumn column)
        {
            // Builds one boolean expression over param from the column's fields, joining each
            // usable field with AndAlso in field order. A field is used only when its attribute,
            // its operator and its row value's text are all non-empty; operators other than =, >,
            // <, >= and <= are ignored. Returns null when no field qualifies, and SetEntityLookups
            // then skips the lookup.
            Expression resultExpression = null;
            foreach (XeroEntityLookupField field in column.Fields)
            {
                if (!string.IsNullOrEmpty(field.EntityAttribute) && !string.IsNullOrEmpty(field.Operator) && !string.IsNullOrEmpty(field.RowValue.ToString()))
                {
                    object value;
                    // Reads the named property or field of the lookup entity. A name the type
                    // lacks throws ArgumentException, which the catch in SetEntityLookups absorbs
                    // for the whole column.
                    Expression exp = Expression.PropertyOrField(param, field.EntityAttribute);
                    // For a nullable property, t is the inner type and the raw value is converted
                    // to it; otherwise t is the property's own type and the raw value is used as
                    // is.
                    var t = Nullable.GetUnderlyingType(exp.Type);
                    if (t != null)
                    {
                        if (t == typeof(DateTime))
                        {
                            try
                            {
                                // The time of day is dropped: the constant becomes new
                                // DateTime(year, month, day), so a value with a clock time
                                // compares as midnight of that day.
                                DateTime test = DateTime.Parse(field.RowValue.ToString());
                                value = Expression.New(typeof(DateTime).GetConstructor(new Type[] { typeof(int), typeof(int), typeof(int) }),
                                        Expression.Constant(test.Year),
                                        Expression.Constant(test.Month),
                                        Expression.Constant(test.Day));
                            }
                            catch
                            {
                                // An unparsable date ends the whole predicate with this message;
                                // the lookup for that column is then abandoned by the catch in
                                // SetEntityLookups.
                                throw new Exception("Could not convert date format " + field.RowValue);
                            }
                        }
                        else
                        {
                            // ChangeType turns the row value into the inner type, for example the
                            // text "5" into 5m for a decimal? property.
                            value = Convert.ChangeType(field.RowValue, t);
                        }
                    }
                    else
                    {
                        t = exp.Type;

                        value = field.RowValue;
                    }

                    // The first usable field starts the expression, and later fields are joined to
                    // it with AndAlso, so every condition must hold.
                    if (resultExpression == null)
                    {
                        if (field.Operator == "=")
                        {
                            // TypeAs gives the constant the property's exact type, for example
                            // decimal to decimal?, because Expression.Equal needs operands of the
                            // same type.
                            resultExpression = Expression.Equal(exp, t == typeof(DateTime) ? Expression.TypeAs((Expression)value,exp.Type) :
                                                Expression.TypeAs(Expression.Constant(value), exp.Type));
                        }
                        else if (field.Operator == ">")
                        {
                            if (t == typeof(string))
                            {
                                // Expression trees have no > operator for strings, so the test
                                // becomes property.CompareTo(constant) > 0. For a Name of "B"
                                // against the value "A", CompareTo returns 1 and the test passes.
                                // String.CompareTo is culture-sensitive.
                                MethodInfo mi = typeof(String).GetMethod("CompareTo", new Type[] { typeof(string) });
                                Expression objExp = Expression.Constant(value, exp.Type);
                                resultExpression = Expression.GreaterThan(Expression.Call(exp, mi, objExp), Expression.Constant(0));
                            }
                            else
                            {
                                resultExpression = Expression.GreaterThan(exp, t == typeof(DateTime) ? Expression.TypeAs((Expression)value, exp.Type) :
                                               Expression.TypeAs(Expression.Constant(value), exp.Type));
                            }
                        }
                        else if (field.Operator == "<")
                        {
                            // Same CompareTo form, where a result below zero means the property
                            // sorts before the value; the >= and <= cases compare the result
                            // against zero in the same way.
                            if (t == typeof(string))
                            {
                                MethodInfo mi = typeof(String).GetMethod("CompareTo", new Type[] { typeof(string) });
                                Expression objExp = Expression.Constant(value, exp.Type);
                                resultExpression = Expression.LessThan(Expression.Call(exp, mi, objExp), Expression.Constant(0));
                            }
                            else
                            {
                                resultExpression = Expression.LessThan(exp, t == typeof(DateTime) ? Expression.TypeAs((Expression)value, exp.Type) :
                                               Expression.TypeAs(Expression.Constant(value), exp.Type));
                            }

                        }
                        else if (field.Operator == ">=")
                        {
                            if (t == typeof(string))
                            {
                                MethodInfo mi = typeof(String).GetMethod("CompareTo", new Type[] { typeof(string) });
                                Expression objExp = Expression.Constant(value, exp.Type);
                                resultExpression = Expression.GreaterThanOrEqual(Expression.Call(exp, mi, objExp), Expression.Constant(0));
                            }
                            else
                            {
                                resultExpression = Expression.GreaterThanOrEqual(exp, t == typeof(DateTime) ? Expression.TypeAs((Expression)value, exp.Type) :
                                               Expression.TypeAs(Expression.Constant(value), exp.Type));
                            }

                        }
                        else if (field.Operator == "<=")
                        {
                            if (t == typeof(string))
                            {
                                MethodInfo mi = typeof(String).GetMethod("CompareTo", new Type[] { typeof(string) });
                                Expression objExp = Expression.Constant(value, exp.Type);
                                resultExpression = Expression.LessThanOrEqual(Expression.Call(exp, mi, objExp), Expression.Constant(0));
                            }
                            else
                            {
                                resultExpression = Expression.LessThanOrEqual(exp, t == typeof(DateTime) ? Expression.TypeAs((Expression)value, exp.Type) :
                                               Expression.TypeAs(Expression.Constant(value), exp.Type));
                            }

                        }
                    }
                    else if (field.Operator == "=")
                    {
                        // Later fields use the same comparison forms as the first one, with the
                        // predicate built so far as the left operand of AndAlso, so evaluation
                        // stops at the first false condition.
                        resultExpression = Expression.AndAlso(resultExpression, Expression.Equal(exp,
                            t == typeof(DateTime) ? Expression.TypeAs((Expression)value,exp.Type) : Expression.TypeAs(Expression.Constant(value), exp.Type)));
                    }
                    else if (field.Operator == ">")
                    {
                        if (t == typeof(string))
                        {
                            MethodInfo mi = typeof(String).GetMethod("CompareTo", new Type[] { typeof(string) });
                            Expression objExp = Expression.Constant(value, exp.Type);
                            resultExpression = Expression.AndAlso(resultExpression,
                                Expression.GreaterThan(Expression.Call(exp, mi, objExp), Expression.Constant(0)));
                        }
                        else
                        {
                            resultExpression = Expression.AndAlso(resultExpression, Expression.GreaterThan(exp,
                                t == typeof(DateTime)
                                    ? Expression.TypeAs((Expression)value, exp.Type)
                                    : Expression.TypeAs(Expression.Constant(value), exp.Type)));
                        }
                    }
                    else if (field.Operator == "<")
                    {
                        if (t == typeof(string))
                        {
                            MethodInfo mi = typeof(String).GetMethod("CompareTo", new Type[] { typeof(string) });
                            Expression objExp = Expression.Constant(value, exp.Type);
                            resultExpression = Expression.AndAlso(resultExpression,
                                Expression.LessThan(Expression.Call(exp, mi, objExp), Expression.Constant(0)));
                        }
                        else
                        {
                            resultExpression = Expression.AndAlso(resultExpression, Expression.LessThan(exp, t == typeof(DateTime) ? Expression.TypeAs((Expression)value, exp.Type) :
                                           Expression.TypeAs(Expression.Constant(value), exp.Type)));
                        }
                    }
                    else if (field.Operator == ">=")
                    {
                        if (t == typeof(string))
                        {
                            MethodInfo mi = typeof(String).GetMethod("CompareTo", new Type[] { typeof(string) });
                            Expression objExp = Expression.Constant(value, exp.Type);
                            resultExpression = Expression.AndAlso(resultExpression,
                                Expression.GreaterThanOrEqual(Expression.Call(exp, mi, objExp), Expression.Constant(0)));
                        }
                        else
                        {
                            resultExpression = Expression.AndAlso(resultExpression, Expression.GreaterThanOrEqual(exp, t == typeof(DateTime) ? Expression.TypeAs((Expression)value, exp.Type) :
                                              Expression.TypeAs(Expression.Constant(value), exp.Type)));
                        }

                    }
                    else if (field.Operator == "<=")
                    {
                        if (t == typeof(string))
                        {
                            MethodInfo mi = typeof(String).GetMethod("CompareTo", new Type[] { typeof(string) });
                            Expression objExp = Expression.Constant(value, exp.Type);
                            resultExpression = Expression.AndAlso(resultExpression,
                                Expression.LessThanOrEqual(Expression.Call(exp, mi, objExp), Expression.Constant(0)));
                        }
                        else
                        {
                            resultExpression = Expression.AndAlso(resultExpression, Expression.LessThanOrEqual(exp, t == typeof(DateTime) ? Expression.TypeAs((Expression)value, exp.Type) :
                                             Expression.TypeAs(Expression.Constant(value), exp.Type)));
                        }
                    }
                }
            }

            // Null when no field qualified.
            return resultExpression;
        }

        /// <summary>
        ///     Checks the type of arrtibute
        /// </summary>
        public object CheckColumnType(string memberType, object objectValue)
        {
            // Converts a mapped value to the CLR type named by its short name (Type.Name), which
            // is how SetProperty passes it. Numeric and char conversions parse the value's text,
            // so current-culture number formats apply. A Guid is read from the value's text.
            // Names not listed fall through to the value's string form.
            if (memberType == "Decimal")
            {
                return Convert.ToDecimal(objectValue);
            }
            if (memberType == "String")
            {
                return objectValue.ToString();
            }
            // "Nullable`1" arrives only when a caller passes the generic name itself; SetProperty
            // unwraps nullables first and passes the inner name.
            if (memberType == "Nullable`1")
            {
                return objectValue.ToString();
            }
            if (memberType == "DateTime")
            {
                return Convert.ToDateTime(objectValue.ToString());
            }
            if (memberType == "Guid")
            {
                return new Guid(objectValue.ToString());
            }
            // Tries Convert.ToBoolean first, which accepts true/false text in any case. If that
            // fails, the value goes through Int32, so "1" gives true and "0" gives false. If both
            // fail, control drops through the remaining checks to the string return at the end.
            if (memberType == "Boolean")
            {
                try
                {
                    return Convert.ToBoolean(objectValue);
                }
                catch
                {
                    try
                    {
                        return Convert.ToBoolean(Convert.ToInt32(objectValue));
                    }
                    catch { }
                }
            }
            if (memberType == "UInt16")
            {
                return Convert.ToUInt16(objectValue.ToString());
            }
            if (memberType == "Int16")
            {
                return Convert.ToInt16(objectValue.ToString());
            }
            if (memberType == "UInt32")
            {
                return Convert.ToUInt32(objectValue.ToString());
            }
            if (memberType == "Int32")
            {
                return Convert.ToInt32(objectValue.ToString());
            }
            if (memberType == "Int64")
            {
                return Convert.ToInt64(objectValue.ToString());
            }
            if (memberType == "UInt64")
            {
                return Convert.ToUInt64(objectValue.ToString());
            }
            if (memberType == "SByte")
            {
                return Convert.ToSByte(objectValue.ToString());
            }
            if (memberType == "Byte")
            {
                return Convert.ToByte(objectValue.ToString());
            }
            if (memberType == "Char")
            {
                return Convert.ToChar(objectValue.ToString());
            }
            if (memberType == "Single")
            {
                return Convert.ToSingle(objectValue.ToString());
            }
            if (memberType == "Double")
            {
                return Convert.ToDouble(objectValue.ToString());
            }
            // Default for an unknown type name: the value's text.
            return objectValue.ToString();
        }

        /// <summary>
        ///     Checks the type of arrtibute
        /// </summary>
        public static DbType CheckColumnType(string memberType)
        {
            // Maps short CLR names to DbType for metadata fields. Unsigned types map to the signed
            // DbType of the same width (UInt32 to Int32), Char maps to String, and any other name
            // maps to Object.
            if (memberType == "Decimal")
            {
                return DbType.Decimal;
            }
            if (memberType == "String")
            {
                return DbType.String;
            }
            if (memberType == "DateTime")
            {
                return DbType.DateTime;
            }
            if (memberType == "Boolean")
            {
                return DbType.Boolean;
            }
            if (memberType == "UInt16")
            {
                return DbType.Int16;
            }
            if (memberType == "Int16")
            {
                return DbType.Int16;
            }
            if (memberType == "UInt32")
            {
                return DbType.Int32;
            }
            if (memberType == "Int32")
            {
                return DbType.Int32;
            }
            if (memberType == "Int64")
            {
                return DbType.Int64;
            }
            if (memberType == "UInt64")
            {
                return DbType.Int64;
            }
            if (memberType == "SByte")
            {
                return DbType.SByte;
            }
            if (memberType == "Byte")
            {
                return DbType.Byte;
            }
            if (memberType == "Char")
            {
                return DbType.String;
            }
            if (memberType == "Single")
            {
                return DbType.Single;
            }
            if (memberType == "Double")
            {
                return DbType.Double;
            }
            return DbType.Object;
        }

        /// <summary>
        /// After this, CreateEntity returns null, GetEntitiesDataTable returns an empty table and
        /// GetDefaultMapLines returns no lines; code that queries Repository directly would fail.
        /// </summary>
        public void ClearRepository()
        {
            _repository = null;
        }

        /// <summary>
        ///     Create a new entity
        /// </summary>
        /// <param name="typeString">entity to create</param>
        /// <returns>new object</returns>
        public ModelBase CreateEntity(string typeString)
        {
            // Instantiates a type by full name from the assembly that defines Repository:
            // "XeroApi.Model.Invoice" works, but a short name like "Invoice" returns null. A type
            // that is not a ModelBase also gives null through the as cast.
            if (Repository != null)
            {
                return Repository.GetType().Assembly.CreateInstance(typeString) as ModelBase;
            }
            return null;
        }

        public ModelBase CreateEntityFromList(string typeString)
        {
            // Maps a collection type name to a new instance of its element type, so the type of a
            // collection property can be turned into the entity to fill; any other name gives
            // null.
            if (typeString == "XeroApi.Model.JournalLines")
            {
                return CreateEntity("XeroApi.Model.JournalLine");
            }
            if (typeString == "XeroApi.Model.ManualJournalLineItems")
            {
                return CreateEntity("XeroApi.Model.ManualJournalLineItem");
            }
            if (typeString == "XeroApi.Model.TrackingCategories")
            {
                return CreateEntity("XeroApi.Model.TrackingCategory");
            }
            if (typeString == "XeroApi.Model.CreditNotes")
            {
                return CreateEntity("XeroApi.Model.CreditNote");
            }
            if (typeString == "XeroApi.Model.LineItems")
            {
                return CreateEntity("XeroApi.Model.LineItem");
            }
            if (typeString == "XeroApi.Model.Payments")
            {
                return CreateEntity("XeroApi.Model.Payment");
            }
            if (typeString == "XeroApi.Model.Receipts")
            {
                return CreateEntity("XeroApi.Model.Receipt");
            }
            if (typeString == "XeroApi.Model.Options")
            {
                return CreateEntity("XeroApi.Model.Option");
            }
            return null;
        }

        /// <summary>
        ///     Create/update Xero object
        /// </summary>
        /// <param name="tenant">the tenant</param>
        /// <param name="entity">entity type</param>
        /// <param name="updateExisting">should we update</param>
        /// <param name="forDelete"></param>
        /// <returns>connector response</returns>
        public SendEventArgs CreateOrUpdate(TenantBase tenant, ModelBase entity, bool updateExisting, bool forDelete)
        {
            // Sends one entity according to its type. updateExisting uses UpdateOrCreate and takes
            // precedence over forDelete. forDelete either sets a status that withdraws the record
            // and then calls UpdateOrCreate, or refuses outright for Items, Journals, Payments and
            // Accounts. Otherwise Create is used. Validation errors and exceptions become a failed
            // response whose Error and LongError carry the record's label and the messages.
            SendEventArgs response = new SendEventArgs(tenant);
            ModelBase newItem = null;
            {
                if (entity is Contact)
                {
                    Contact en = entity as Contact;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // Deleting a contact is a status change sent through UpdateOrCreate.
                            en.ContactStatus = "DELETED";
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        // Each validation message is followed by a space, so two messages A and B
                        // give "A B ".
                        string validationErrors = string.Empty;
                        // newItem is read here without a null check; a null result throws, and the
                        // catch below reports it with the exception's message.
                        if (newItem.ValidationErrors.Count > 0)
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import Contact : {0} - {1}", en.Name ?? string.Empty, validationErrors);
                            response.LongError = string.Format("Failed to import Countact : {0} - {1}", en.Name ?? string.Empty, validationErrors);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Contact: {0} - {1}", en.Name ?? string.Empty, er.Message);
                        response.Error = string.Format("Failed to import Contact: {0} - {1}", en.Name ?? string.Empty, er.Message);
                        return response;
                    }
                }
                if (entity is Invoice)
                {
                    Invoice en = entity as Invoice;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // SUBMITTED and DRAFT invoices become DELETED and AUTHORISED ones
                            // become VOIDED; any other status is sent back unchanged.
                            if ((en.Status != null && en.Status == "SUBMITTED") || (en.Status == "DRAFT"))
                            {
                                en.Status = "DELETED";
                            }
                            else
                            {
                                if ((en.Status != null && en.Status == "AUTHORISED"))
                                {
                                    en.Status = "VOIDED";
                                }
                            }
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }


                        string validationErrors = string.Empty;
                        if (newItem.ValidationErrors.Count > 0)
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import Invoice: {0} - {1}", en.InvoiceNumber ?? string.Empty, validationErrors);
                            response.LongError = string.Format("Failed to import Invoice: {0} - {1}", en.InvoiceNumber ?? string.Empty, validationErrors);
                            return response;
                        }

                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Invoice: {0} - {1}", en.InvoiceNumber ?? string.Empty, er.Message);
                        response.Error = string.Format("Failed to import Invoice: {0} - {1}", en.InvoiceNumber ?? string.Empty, er.Message);
                        return response;
                    }
                }
                if (entity is Item)
                {
                    Item en = entity as Item;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // Item deletes are refused without calling the service.
                            string validationErrors = string.Format("Delete option is not availble for Items.");
                            response.Success = false;
                            response.LongError = string.Format("Failed to delete Item: {0} - {1}", en.Code ?? string.Empty, validationErrors);
                            response.Error = string.Format("Failed to delete Item: {0} - {1}", en.Code ?? string.Empty, validationErrors);
                            return response;
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        string validationErrors1 = string.Empty;
                        if (newItem.ValidationErrors.Count > 0)
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors1 += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import Item: {0} - {1}", en.Code ?? string.Empty, validationErrors1);
                            response.LongError = string.Format("Failed to import Item: {0} - {1}", en.Code ?? string.Empty, validationErrors1);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Item : {0} - {1}", en.Code ?? string.Empty, er.Message);
                        response.Error = string.Format("Failed to import Item : {0} - {1}", en.Code ?? string.Empty, er.Message);
                        return response;
                    }
                }
                if (entity is Receipt)
                {
                    Receipt en = entity as Receipt;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // Only a DRAFT receipt is marked DELETED; receipts in any other state
                            // are sent unchanged.
                            if ((en.Status != null && en.Status == "DRAFT"))
                            {
                                en.Status = "DELETED";
                            }
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        string validationErrors = string.Empty;
                        if (newItem.ValidationErrors.Count > 0)
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import Receipt: {0} - {1}", en.ReceiptNumber, validationErrors);
                            response.LongError = string.Format("Failed to import Receipt: {0} - {1}", en.ReceiptNumber, validationErrors);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Receipt: {0} - {1}", en.ReceiptNumber, er.Message);
                        response.Error = string.Format("Failed to import Receipt: {0} - {1}", en.ReceiptNumber, er.Message);
                        return response;
                    }
                }
                if (entity is Employee)
                {
                    Employee en = entity as Employee;
                    try
                    {
                        if (updateExisting)
                        {
                            // Without an EmployeeID there is nothing to update, so updateExisting
                            // falls back to Create.
                            if (en.EmployeeID == null)
                            {
                                newItem = Repository.Create(en);
                            }
                            else
                            {
                                newItem = Repository.UpdateOrCreate(en);
                            }
                        }
                        else if (forDelete)
                        {
                            en.Status = "DELETED";
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }


                        string validationErrors = string.Empty;
                        if (newItem.ValidationErrors.Count > 0)
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }

                            response.Error = string.Format("Failed to import Employee: {0} {1} - {2}", en.FirstName ?? string.Empty, en.LastName ?? string.Empty,
                                                             validationErrors);
                            response.LongError = string.Format("Failed to import Employee: {0} {1} - {2}", en.FirstName ?? string.Empty, en.LastName ?? string.Empty,
                                                            validationErrors);
                            return response;
                        }

                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Employee: {0} {1} - {2}", en.FirstName ?? string.Empty, en.LastName ?? string.Empty,
                                                        er.Message);
                        response.Error = string.Format("Failed to import Employee: {0} {1} - {2}", en.FirstName ?? string.Empty, en.LastName ?? string.Empty,
                                                      er.Message);
                        return response;
                    }
                }
                if (entity is BankTransaction)
                {
                    BankTransaction en = entity as BankTransaction;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // Bank transactions are marked DELETED whatever their current status.
                            en.Status = "DELETED";

                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        string validationErrors = string.Empty;
                        if (newItem.ValidationErrors.Count > 0)
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import BankTransaction: {0} - {1}", en.Reference ?? string.Empty, validationErrors);
                            response.LongError = string.Format("Failed to import BankTransaction: {0} - {1}", en.Reference ?? string.Empty, validationErrors);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import BankTransaction : {0} - {1}", en.Reference, er.Message);
                        response.Error = string.Format("Failed to import BankTransaction : {0} - {1}", en.Reference, er.Message);
                        return response;
                    }
                }
                if (entity is CreditNote)
                {
                    CreditNote en = entity as CreditNote;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // Same status rules as invoices: SUBMITTED or DRAFT becomes DELETED,
                            // and AUTHORISED becomes VOIDED.
                            if ((en.Status != null && en.Status == "SUBMITTED") || (en.Status == "DRAFT"))
                            {
                                en.Status = "DELETED";
                            }
                            else
                            {
                                if ((en.Status != null && en.Status == "AUTHORISED"))
                                {
                                    en.Status = "VOIDED";
                                }
                            }
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        string validationErrors = string.Empty;
                        if (newItem.ValidationErrors.Count > 0)
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import CreditNote: {0} - {1}", en.CreditNoteNumber ?? string.Empty, validationErrors);
                            response.LongError = string.Format("Failed to import CreditNote: {0} - {1}", en.CreditNoteNumber ?? string.Empty, validationErrors);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import CreditNote : {0} - {1}", en.CreditNoteNumber, er.Message);
                        response.Error = string.Format("Failed to import CreditNote : {0} - {1}", en.CreditNoteNumber, er.Message);
                        return response;
                    }
                }
                if (entity is ExpenseClaim)
                {
                    ExpenseClaim en = entity as ExpenseClaim;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // Only SUBMITTED claims become DELETED and AUTHORISED ones VOIDED;
                            // unlike invoices, a DRAFT claim is sent unchanged.
                            if ((en.Status != null && en.Status == "SUBMITTED"))
                            {
                                en.Status = "DELETED";
                            }
                            else
                            {
                                if ((en.Status != null && en.Status == "AUTHORISED"))
                                {
                                    en.Status = "VOIDED";
                                }
                            }
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            // A new claim always gets the current local clock time for Date and
                            // CreatedDateUTC, replacing any mapped values.
                            en.Date = DateTime.Now;
                            en.CreatedDateUTC = DateTime.Now;

                            newItem = Repository.Create(en);
                        }


                        string validationErrors = string.Empty;
                        // From this type on, each branch checks newItem for null before reading
                        // its errors; a null result passes on to the final check.
                        if ((newItem != null) && (newItem.ValidationErrors.Count > 0))
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import ExpenseClaim: {0} - {1}", en.Date, validationErrors);
                            response.LongError = string.Format("Failed to import ExpenseClaim: {0} - {1}", en.Date, validationErrors);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import ExpenseClaim : {0} - {1}", en.Date, er.Message);
                        response.Error = string.Format("Failed to import ExpenseClaim : {0} - {1}", en.Date, er.Message);
                        return response;
                    }
                }

                if (entity is Journal)
                {
                    Journal en = entity as Journal;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // Journal deletes are refused without calling the service.
                            string validationErrors = string.Format("Delete option is not availble for Journals.");
                            response.Success = false;
                            response.LongError = string.Format("Failed to delete Journal: {0} - {1}", en.JournalNumber, validationErrors);
                            response.Error = string.Format("Failed to delete Journal: {0} - {1}", en.JournalNumber, validationErrors);
                            return response;
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }


                        string validationErrors1 = string.Empty;
                        if ((newItem != null) && (newItem.ValidationErrors.Count > 0))
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors1 += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import Journal: {0} - {1}", en.JournalNumber, validationErrors1);
                            response.LongError = string.Format("Failed to import Journal: {0} - {1}", en.JournalNumber, validationErrors1);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Journal: {0} - {1}", en.JournalNumber, er.Message);
                        response.Error = string.Format("Failed to import Journal: {0} - {1}", en.JournalNumber, er.Message);
                        return response;
                    }
                }
                if (entity is ManualJournal)
                {
                    ManualJournal en = entity as ManualJournal;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // DRAFT becomes DELETED and POSTED becomes VOIDED. The second test
                            // sees DELETED after the first change, so a draft is not also voided.
                            if ((en.Status != null && en.Status == "DRAFT"))
                            {
                                en.Status = "DELETED";
                            }
                            if ((en.Status != null && en.Status == "POSTED"))
                            {
                                en.Status = "VOIDED";
                            }
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        string validationErrors = string.Empty;
                        if ((newItem != null) && (newItem.ValidationErrors.Count > 0))
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import Manual Journal: {0} - {1}", en.Narration ?? string.Empty, validationErrors);
                            response.LongError = string.Format("Failed to import Manual Journal: {0} - {1}", en.Narration ?? string.Empty, validationErrors);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Manual Journal : {0} - {1}", en.Narration ?? string.Empty, er.Message);
                        response.Error = string.Format("Failed to import Manual Journal : {0} - {1}", en.Narration ?? string.Empty, er.Message);
                        return response;
                    }
                }
                if (entity is Payment)
                {
                    Payment en = entity as Payment;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            // Payment deletes are refused without calling the service.
                            string validationErrors = string.Format("Delete option is not availble for Payments.");
                            response.Success = false;
                            response.LongError = string.Format("Failed to delete Payment: {0} - {1}", en.Reference ?? string.Empty, validationErrors);
                            response.Error = string.Format("Failed to delete Payment: {0} - {1}", en.Reference ?? string.Empty, validationErrors);
                            return response;
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        string validationErrors1 = string.Empty;
                        if ((newItem != null) && (newItem.ValidationErrors.Count > 0))
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors1 += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import Payment: {0} - {1}", en.Reference ?? string.Empty, validationErrors1);
                            response.LongError = string.Format("Failed to import Payment: {0} - {1}", en.Reference ?? string.Empty, validationErrors1);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Payment : {0} - {1}", en.Reference ?? string.Empty, er.Message);
                        response.Error = string.Format("Failed to import Payment : {0} - {1}", en.Reference ?? string.Empty, er.Message);
                        return response;
                    }
                }
                if (entity is Account)
                {
                    Account en = entity as Account;
                    try
                    {
                        if (updateExisting)
                        {
                            // Without an AccountID, updateExisting falls back to Create, as it
                            // does for employees.
                            if (en.AccountID == null)
                            {
                                newItem = Repository.Create(en);
                            }
                            else
                            {
                                newItem = Repository.UpdateOrCreate(en);
                            }
                        }
                        else if (forDelete)
                        {
                            // Account deletes are refused without calling the service.
                            string validationErrors = string.Format("Delete option is not availble for Accounts.");
                            response.Success = false;
                            response.LongError = string.Format("Failed to delete Account: {0} - {1}", en.Name ?? string.Empty, validationErrors);
                            response.Error = string.Format("Failed to delete Account: {0} - {1}", en.Name ?? string.Empty, validationErrors);
                            return response;
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        string validationErrors1 = string.Empty;
                        if ((newItem != null) && (newItem.ValidationErrors.Count > 0))
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors1 += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to import Account: {0} - {1}", en.Name ?? string.Empty, validationErrors1);
                            response.LongError = string.Format("Failed to import Account: {0} - {1}", en.Name ?? string.Empty, validationErrors1);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Account: {0} - {1}", en.Name ?? string.Empty, er.Message);
                        response.Error = string.Format("Failed to import Account: {0} - {1}", en.Name ?? string.Empty, er.Message);
                        return response;
                    }
                }
                if (entity is TrackingCategory)
                {
                    TrackingCategory en = entity as TrackingCategory;
                    try
                    {
                        if (updateExisting)
                        {
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else if (forDelete)
                        {
                            if (en.Status != null)
                            {
                                en.Status = "DELETED";
                            }
                            newItem = Repository.UpdateOrCreate(en);
                        }
                        else
                        {
                            newItem = Repository.Create(en);
                        }

                        string validationErrors = string.Empty;
                        if ((newItem != null) && (newItem.ValidationErrors.Count > 0))
                        {
                            response.Success = false;
                            foreach (var validationError in newItem.ValidationErrors)
                            {
                                validationErrors += validationError.Message + " ";
                            }
                            response.Error = string.Format("Failed to Tracking Category: {0} - {1}", en.Name ?? string.Empty, validationErrors);
                            response.LongError = string.Format("Failed to Tracking Category: {0} - {1}", en.Name ?? string.Empty, validationErrors);
                            return response;
                        }
                    }
                    catch (Exception er)
                    {
                        response.Success = false;
                        response.LongError = string.Format("Failed to import Tracking Category: {0} - {1}", en.Name ?? string.Empty, er.Message);
                        response.Error = string.Format("Failed to import Tracking Category: {0} - {1}", en.Name ?? string.Empty, er.Message);
                        return response;
                    }
                }
            }

            // Final check for every type: a result fails when it has validation errors or its
            // ValidationStatus is ERROR. With ERROR and no messages, Success is false but Error
            // and LongError stay unset. When newItem is null, as for an entity of a type not
            // listed above, the response reports success.
            if (newItem != null)
            {
                if (newItem.ValidationErrors.Count > 0 || newItem.ValidationStatus== ValidationStatus.ERROR)
                {
                    response.Success = false;
                    string validationErrors = string.Empty;
                    if (newItem.ValidationErrors != null)
                    {
                        foreach (var validationError in newItem.ValidationErrors)
                        {
                            validationErrors += validationError.Message + " ";
                        }

                        response.Error = validationErrors;
                        response.LongError = validationErrors;
                        return response;
                    }
                    return response;
                }
            }
            response.Success = true;


            return response;
        }

        /// <summary>
        ///     Fill in tables for meta DataContainer
        /// </summary>
        /// <param name="metaDataContainer"></param>
        /// <param name="entityDataTable"></param> 
        public void FillMetaDataContainer(MetadataContainer metaDataContainer, DataTable entityDataTable)
        {
            // A null entity table means the connection attempt failed inside GetEntitiesDataTable,
            // which has already shown its message; here that becomes an exception for the caller.
            DataTable entities = GetEntitiesDataTable();
            if (entities == null)
            {
                throw new Exception("Please run the system resource cache inside Xero before you setup a data source.");
            }

            // Tables are added in display-name order, each keyed by the entity's full type name
            // from column 0.
            RoutineHelper.SortDataTable(entities, ColumnDisplayName);
            foreach (DataRow dsMetadataObject in entities.Rows)
            {
                metaDataContainer.AddTable(dsMetadataObject[0].ToString(), false);
            }
        }




        /// <summary>
        ///     fills the fields
        /// </summary>
        /// <param name="query"></param>
        private DataTable FillMetadataContainer(string query)
        {
            // Parses the SQL with the MS SQL syntax provider and builds a field table for each
            // database object the query uses, walking the objects from last to first. Each pass
            // replaces fields, so the table returned is the one built for the first object in the
            // statistics list.
            QueryBuilder builder = new QueryBuilder(true);
            builder.SyntaxProvider = new MSSQLSyntaxProvider();
            builder.SQL = query;
            int usedDatabaseObjectCount = builder.QueryStatistics.UsedDatabaseObjects.Count - 1;
            DataTable fields = new DataTable();
            while (usedDatabaseObjectCount != -1)
            {
                // The unqualified object name is used as a full XeroApi type name for
                // CreateEntity, so queries must name their tables like "XeroApi.Model.Contact".
                string tableName = builder.QueryStatistics.UsedDatabaseObjects[usedDatabaseObjectCount].FullName.NonQualifiedNameNames;
                var entity = CreateEntity(tableName);
                // Copy detaches the table, so SetDataTypes updates rows that belong to this
                // method's own instance.
                fields = GetFieldsFromQuery(query, tableName).Copy();

                builder.MetadataContainer.AddTable("", tableName, false, null);

                usedDatabaseObjectCount--;
                // Fills the Type column of each field row from the entity's catalogue; rows
                // without a match keep an empty type.
                SetDataTypes(entity, fields);
            }
            return fields;
        }

        /// <summary>
        ///     Xero open the Schema
        /// </summary>
        public DataTable GetSchema(string organization, string query)
        {
            return FillMetadataContainer(query);
        }

        /// <summary>
        ///     Get fields from the query
        /// </summary>
        private DataTable GetFieldsFromQuery(string query, string tableName)
        {
            // Extracts field names by plain text replacement, so the query must be in the form
            // SELECT a, b with FROM table on its own line, using that exact casing. A WHERE or
            // ORDER BY clause would stay inside the last field. For SELECT
            // XeroApi.Model.Contact.Name, XeroApi.Model.Contact.ContactStatus followed by FROM
            // XeroApi.Model.Contact, the rows become Name and ContactStatus.
            var fieldQueryPart = query.Replace("SELECT ", "");
            fieldQueryPart = fieldQueryPart.Replace("FROM " + tableName, "");
            fieldQueryPart = fieldQueryPart.Replace("\r\n", "");
            // No trimming is done after ", " is collapsed, so stray spaces stay in the names; in a
            // single-line query, the space before FROM stays on the last field.
            fieldQueryPart = fieldQueryPart.Replace(", ", ",");
            string[] fids = fieldQueryPart.Split(',');

            DataTable tempFields = new DataTable();
            tempFields.TableName = tableName;
            tempFields.Columns.Add(ColumnName);
            tempFields.Columns.Add(ColumnTechnical);
            tempFields.Columns.Add("TechnicalValue");
            tempFields.Columns.Add(ColumnType);
            tempFields.Columns.Add(ColumnRequired);

            foreach (string fid in fids)
            {
                DataRow newFieldRow = tempFields.NewRow();
                // The table-name prefix is stripped from both Name and TechnicalName; Type and
                // Required are left empty here.
                newFieldRow[0] = fid.Replace((tableName + "."), string.Empty);
                newFieldRow[1] = fid.Replace((tableName + "."), string.Empty);
                tempFields.Rows.Add(newFieldRow);
            }

            return tempFields;
        }

        public DataTable GetResultsFromQueryExpression(string organization, string query,
                                                                             bool returnOptionStrings)
        {
            return new DataTable();
        }

        /// <summary>
        ///     Loaded default Map Lines
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public List<MapLine> GetDefaultMapLines(string entities, Map map)
        {
            // Builds map lines for a comma-separated list of full type names, numbering them in
            // one running sequence across all entities. For "XeroApi.Model.Invoice,
            // XeroApi.Model.Contact", the invoice lines get 0 to n-1 and the contact lines
            // continue from n. LineNumber and Sequence always carry the same value.
            if (string.IsNullOrEmpty(entities))
            {
                return new List<MapLine>();
            }

            List<MapLine> lines = new List<MapLine>();
            string[] entityArray = entities.Replace(", ", ",").Split(',');

            int sequence = 0;
            if (Repository != null)
            {
                foreach (string entityItem in entityArray)
                {
                    // A name that is not a type in the XeroApi assembly gives null, and
                    // GetMapLines then adds nothing for it.
                    object entity = Repository.GetType().Assembly.CreateInstance(entityItem);

                    foreach (MapLine line in GetMapLines(map, entity as ModelBase))
                    {
                        line.LineNumber = sequence;
                        line.Sequence = sequence;
                        lines.Add(line);
                        sequence++;
                    }
                }
            }
            return lines;
        }

        /// <summary>
        ///     Get Entities List
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetEntitiesDataTable()
        {
            // Lists the entity types the repository exposes, one row per generic collection
            // property: the element type's full name goes in Entity and the property name in
            // DisplayName. Organisation properties and non-generic properties are skipped.
            try
            {
                DataTable entityDataTable = new DataTable("Entities");
                entityDataTable.Columns.Add(new DataColumn(ColumnEntity, typeof(string)));
                entityDataTable.Columns.Add(new DataColumn(ColumnDisplayName, typeof(string)));

                if (Repository == null)
                {
                    // No connection gives an empty table, while a failure below gives null;
                    // FillMetaDataContainer treats only null as an error.
                    return entityDataTable;
                }

                // Any exception from here on, including one from reading Organisation, lands in
                // the catch below.
                string organizationVersion = Repository.Organisation.Version;
                foreach (PropertyInfo typeInfo in Repository.GetType().GetProperties())
                {
                    if (typeInfo.Name.Contains("Organisation") || (typeInfo.PropertyType.GetGenericArguments().Length == 0))
                    {
                        continue;
                    }

                    // Employees is listed only when the organisation reports the version "GLOBAL".
                    if ((typeInfo.Name == "Employees") && (organizationVersion != "GLOBAL"))
                    {
                        continue;
                    }

                    Type typeInstance = typeInfo.PropertyType.GetGenericArguments()[0];
                    if (typeInstance == null)
                    {
                        continue;
                    }

                    DataRow dr = entityDataTable.NewRow();
                    dr[0] = typeInstance.FullName;
                    dr[1] = typeInfo.Name;
                    entityDataTable.Rows.Add(dr);
                }

                return entityDataTable;
            }
            catch (Exception oEx)
            {
                // Shows the connection error to the user and returns null instead of throwing.
                MessageHelper.Show(string.Format("Cannot connect to Xero: {0}",oEx.Message ),MessageBoxButtons.OK,MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        ///     Returns an entity data table
        /// </summary>
        public DataTable GetEntitiesDataTable(Repository repository)
        {
            // Works on a caller-supplied repository with the same listing rules, except that
            // Employees is always included and exceptions are not caught.
            DataTable entityDataTable = new DataTable("Entities");
            entityDataTable.Columns.Add(new DataColumn(ColumnEntity, typeof(string)));
            entityDataTable.Columns.Add(new DataColumn(ColumnDisplayName, typeof(string)));

            foreach (PropertyInfo typeInfo in repository.GetType().GetProperties())
            {
                if (!typeInfo.Name.Contains("Organisation") && (typeInfo.PropertyType.GetGenericArguments().Length != 0))
                {
                    Type typeInstance = typeInfo.PropertyType.GetGenericArguments()[0];
                    if (typeInstance != null)
                    {
                        DataRow dr = entityDataTable.NewRow();
                        dr[0] = typeInstance.FullName;
                        dr[1] = typeInfo.Name;
                        entityDataTable.Rows.Add(dr);
                    }
                }
            }

            return entityDataTable;
        }

        /// <summary>
        ///     Retrieves the properties for a given entity
        /// </summary>
        /// <param name="entity">The Xero entity</param>
        /// <param name="getUnderlyingType">if we want underlying type</param>
        /// <returns>DataTable</returns>
        public DataTable GetEntityProperties(ModelBase entity, bool getUnderlyingType)
        {
            // The five columns are positional: every row writer fills dr[0] to dr[4] as Name,
            // TechnicalName, TechnicalValue, Type and Required, so their order here must not
            // change.
            DataTable fields = new DataTable();
            fields.Columns.Add(ColumnName);
            fields.Columns.Add(ColumnTechnical);
            fields.Columns.Add("TechnicalValue");
            fields.Columns.Add(ColumnType);
            fields.Columns.Add(ColumnRequired);

            if (entity == null)
            {
                // A null entity, which CreateEntity returns without a connection or for an unknown
                // name, yields the empty five-column table.
                return fields;
            }


            // Dispatches on the full type name. A type without a case, such as Address or Phone,
            // leaves a table with columns but no rows. The Account case takes no getUnderlyingType
            // and always reports declared types.
            switch (entity.GetType().ToString())
            {
                case ("XeroApi.Model.Contact"):
                    GetContactProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Invoice"):
                    GetInvoiceProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.LineItem"):
                    GetLineItemProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Account"):
                    GetAccountProperties(fields);
                    break;
                case ("XeroApi.Model.CreditNote"):
                    GetCreditNoteProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Payment"):
                    GetPaymentProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.ManualJournal"):
                    GetManualJournalProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.BankTransaction"):
                    GetBankTransactionsProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Item"):
                    GetItemsProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.ItemPrice"):
                    GetItemPriceProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Journal"):
                    GetJournalProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.JournalLine"):
                    GetJournalLineProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Employee"):
                    GetEmployeeProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Receipt"):
                    GetReceiptProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.ExpenseClaim"):
                    GetExpenseClaimProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.TrackingCategory"):
                    GetTrackingCategoryProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.ManualJournalLineItem"):
                    GetManualJournalLineItemProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Link"):
                    GetLinkProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.Option"):
                    GetOptionProperties(fields, getUnderlyingType);
                    break;
                case ("XeroApi.Model.User"):
                    GetUserProperties(fields, getUnderlyingType);
                    break;
            }

            return fields;
        }

        /// <summary>
        /// Returns (group, field) pairs for the entity's type, or null for a type with no case,
        /// such as ManualJournalLineItem, Option or User; a null entity throws at GetType. For
        /// Payment, the nested invoice pairs are requested.
        /// </summary>
        public IList<KeyValuePair<string, string>> GetEntityProperties(XeroApi.Model.ModelBase entity)
        {
            switch (entity.GetType().ToString())
            {
                case ("XeroApi.Model.Contact"):
                    return GetContactProperties();
                case ("XeroApi.Model.Invoice"):
                    return GetInvoiceProperties();
                case ("XeroApi.Model.LineItem"):
                    return GetLineItemProperties();
                case ("XeroApi.Model.Account"):
                    return GetAccountProperties();
                case ("XeroApi.Model.CreditNote"):
                    return GetCreditNoteProperties();
                case ("XeroApi.Model.Payment"):
                    return GetPaymentProperties(true);
                case ("XeroApi.Model.ManualJournal"):
                    return GetManualJournalProperties();
                case ("XeroApi.Model.BankTransaction"):
                    return GetBankTransactionProperties();
                case ("XeroApi.Model.Item"):
                    return GetItemProperties();
                case ("XeroApi.Model.ItemPrice"):
                    return GetItemPriceProperties();
                case ("XeroApi.Model.Journal"):
                    return GetJournalProperties();
                case ("XeroApi.Model.JournalLine"):
                    return GetJournalLineProperties();
                case ("XeroApi.Model.Employee"):
                    return GetEmployeeProperties();
                case ("XeroApi.Model.Receipt"):
                    return GetReceiptProperties();
                case ("XeroApi.Model.ExpenseClaim"):
                    return GetExpenseClaimProperties();
                case ("XeroApi.Model.TrackingCategory"):
                    return GetTrackingCategoryProperties();
                case ("XeroApi.Model.Link"):
                    return GetLinkProperties();
            }

            return null;
        }

        /// <summary>
        ///     Open the Option set values
        /// </summary>
        public IList<KeyValuePair<string, string>> GetOptionSetValues(string entityName, string attribute)
        {
            // Returns the selectable values of an attribute as (value, value) pairs. entityName
            // may be a map line's parent:child TechnicalValue; the last non-empty segment names
            // the entity, so "XeroApi.Model.Invoice:XeroApi.Model.LineItem" looks up LineItem.
            var results = new List<KeyValuePair<string, string>>();
            string[] xeroName = entityName.Split(':');
            XeroApi.Model.ModelBase entity = CreateEntity(xeroName.Last(x => !String.IsNullOrEmpty(x)));
            try
            {
                PropertyInfo field = entity.GetType().GetProperty(attribute);
                if (field != null)
                {
                    // An enum property contributes all of its member names.
                    if (field.PropertyType.IsEnum)
                    {
                        Type type = field.PropertyType;
                        results.AddRange(Enum.GetNames(type).Select(s => new KeyValuePair<string, string>(s, s)));
                    }
                    // A property named Type, Status or TaxType adds whatever entity.GetValues
                    // returns for that name; an enum property with one of these names gets both
                    // sets.
                    if ((field.Name == ColumnType) || (field.Name == "Status") || (field.Name == "TaxType"))
                    {
                        results.AddRange(entity.GetValues(field.Name).Select(s => new KeyValuePair<string, string>(s, s)));
                    }
                }
            }
            catch { }

            // Any exception, including a null entity when the type cannot be created, is swallowed
            // and leaves the list empty or partly filled.
            return results;
        }

        /// <summary>
        ///     Get a particular field information
        /// </summary>
        public PropertyInfo GetFieldInfoByEntityByField(ModelBase entity, string field)
        {
            // First throws when no property has that exact, case-sensitive name, and the catch
            // turns that into null.
            try
            {
                return entity.GetType().GetProperties().First(t => t.Name == field);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        ///     Checks if a property is a valid Xero property
        /// </summary>
        /// <param name="info"></param>
        /// <returns>true if valid property</returns>
        public bool IsValidProperty(PropertyInfo info)
        {
            // Filters out the validation bookkeeping properties by name on any type; every other
            // property counts as a field.
            if (info.Name == "ValidationStatus" || info.Name == "ValidationErrors" || info.Name == "Warnings")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Loops through XeroEntityLookupColumns and creates entities
        /// </summary>
        /// <param name="tenantBase">The tenant</param>
        /// <param name="current">The current id</param>
        /// <param name="map">The map</param>
        /// <param name="lookupColumns">The list of lookup columns</param>
        /// <param name="entities">The list of entities</param>
        public void SetEntityLookups(TenantBase tenantBase, long current, Map map, List<XeroEntityLookupColumn> lookupColumns, IList<ModelBase> entities)
        {
            // Resolves related records for each entity in the batch. For every mapped lookup
            // column, CreateExpression builds a predicate over the column's entity type, which is
            // run against the matching repository collection; the first hit is assigned to the
            // parent's property, and when nothing matches the property is left as it was.
            // Supported pairs: invoice, credit note and receipt to contact; bank transaction to
            // account and contact; payment to account and invoice; expense claim and receipt to
            // user; expense claim to receipts.
            IList results;

            foreach (XeroEntityLookupColumn xlc in lookupColumns)
            {
                // Columns flagged UnMapped are skipped.
                if (xlc.UnMapped == false)
                {
                    if (map.LogDebug == true)
                    {
                        map.Log.AddDocumentDetail(current, string.Format("Performing late binding lookup for {0}", xlc.Name), "", true, LogDocumentDetailType.LateBinding, tenantBase.Name ?? "", "");
                    }

                    // One try covers all entities for this column: the first failure abandons the
                    // rest of the batch for this column, and the next column still runs.
                    try
                    {
                        foreach (ModelBase item in entities)
                        {
                            if (xlc.Attribute != string.Empty)
                            {
                                // The predicate depends only on xlc, not on item, so every entity
                                // in the batch is matched against the same field values, although
                                // it is rebuilt for each item.
                                ModelBase entityType = CreateEntity(xlc.Entity);
                                // The parameter must have the lookup entity's type, because the
                                // lambdas below are typed to that entity.
                                ParameterExpression scrollParam = Expression.Parameter(entityType.GetType(), "t");

                                Expression exp = CreateExpression(scrollParam, xlc);

                                if (item is Invoice)
                                {
                                    Invoice invoice = item as Invoice;
                                    if (entityType is Contact)
                                    {
                                        if (exp != null)
                                        {
                                            // The typed lambda is passed to Where on
                                            // Repository.Contacts, and only the first match is
                                            // used.
                                            Expression<Func<Contact, bool>> expression = Expression.Lambda<Func<Contact, bool>>(exp, scrollParam);
                                            results = Repository.Contacts.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                invoice.Contact = results[0] as Contact;
                                            }
                                        }
                                    }
                                }

                                if (item is BankTransaction)
                                {
                                    BankTransaction bankTransaction = item as BankTransaction;
                                    if (entityType is Account)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<Account, bool>> expression = Expression.Lambda<Func<Account, bool>>(exp, scrollParam);
                                            results = Repository.Accounts.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                bankTransaction.BankAccount = results[0] as Account;
                                            }
                                        }
                                    }
                                    if (entityType is Contact)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<Contact, bool>> expression = Expression.Lambda<Func<Contact, bool>>(exp, scrollParam);
                                            results = Repository.Contacts.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                bankTransaction.Contact = results[0] as Contact;
                                            }
                                        }
                                    }
                                }
                                if (item is CreditNote)
                                {
                                    CreditNote creditNote = item as CreditNote;
                                    if (entityType is Contact)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<Contact, bool>> expression = Expression.Lambda<Func<Contact, bool>>(exp, scrollParam);
                                            results = Repository.Contacts.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                creditNote.Contact = results[0] as Contact;
                                            }
                                        }
                                    }
                                }
                                if (item is ExpenseClaim)
                                {
                                    ExpenseClaim expenseClaim = item as ExpenseClaim;
                                    if (entityType is Receipt)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<Receipt, bool>> expression = Expression.Lambda<Func<Receipt, bool>>(exp, scrollParam);
                                            results = Repository.Receipts.Where(expression).ToList();
                                            // The claim's receipts are replaced by a new
                                            // collection that holds every match, so an empty
                                            // result clears them.
                                            expenseClaim.Receipts = new Receipts();
                                            foreach (object receipt in results)
                                            {
                                                Receipt someClaim = receipt as Receipt;
                                                expenseClaim.Receipts.Add(someClaim);
                                            }
                                        }
                                    }

                                    if (entityType is User)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<User, bool>> expression = Expression.Lambda<Func<User, bool>>(exp, scrollParam);
                                            results = Repository.Users.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                expenseClaim.User = results[0] as User;
                                            }
                                        }
                                    }
                                }

                                if (item is Payment)
                                {
                                    Payment payment = item as Payment;

                                    if (entityType is Account)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<Account, bool>> expression = Expression.Lambda<Func<Account, bool>>(exp, scrollParam);
                                            results = Repository.Accounts.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                payment.Account = results[0] as Account;
                                            }
                                        }
                                    }
                                    if (entityType is Invoice)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<Invoice, bool>> expression = Expression.Lambda<Func<Invoice, bool>>(exp, scrollParam);
                                            results = Repository.Invoices.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                payment.Invoice = results[0] as Invoice;
                                            }
                                        }
                                    }
                                }

                                if (item is Receipt)
                                {
                                    Receipt receipt = item as Receipt;
                                    if (entityType is Contact)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<Contact, bool>> expression = Expression.Lambda<Func<Contact, bool>>(exp, scrollParam);
                                            results = Repository.Contacts.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                receipt.Contact = results[0] as Contact;
                                            }
                                        }
                                    }
                                    if (entityType is User)
                                    {
                                        if (exp != null)
                                        {
                                            Expression<Func<User, bool>> expression = Expression.Lambda<Func<User, bool>>(exp, scrollParam);
                                            results = Repository.Users.Where(expression).ToList();
                                            if (results.Count > 0)
                                            {
                                                receipt.User = results[0] as User;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        ///     Sets the system type for an entity
        /// </summary>
        /// <param name="entity">the entity</param>
        /// <param name="fields">the field</param>
        private void SetDataTypes(ModelBase entity, DataTable fields)
        {
            // Copies types from the entity's catalogue onto query field rows by name. The
            // catalogue is built with getUnderlyingType true, so nullable fields get their inner
            // type name.
            var queryResult = GetEntityProperties(entity, true);

            foreach (DataRow field in fields.Rows)
            {
                // DataTable.Select filter text; a field named Name gives "Name = 'Name'".
                string findExpression = string.Format("{0} = '{1}'", ColumnName, field[0]);

                DataRow[] result = queryResult.Select(findExpression);
                if (result.Length != 0)
                {
                    // Only the first match is used; a field missing from the catalogue keeps its
                    // empty Type.
                    field[ColumnType] = result[0][ColumnType];
                }
            }
        }

        /// <summary>
        ///     Sets an Xero property
        /// </summary>
        /// <param name="entity">The Xero entity</param>
        /// <param name="parameter">The parameter to set</param>
        /// <param name="propertyValue">The parameter value</param>
        /// <param name="destination">The Xero destination</param>
        public void SetProperty(ModelBase entity, MapLineParameter parameter, object propertyValue, XeroDestinationBase destination)
        {
            // Lookup columns carry no direct value; SetEntityLookups resolves them separately.
            if (propertyValue is XeroEntityLookupColumn)
            {
                return;
            }

            PropertyInfo property = null;
            ModelBase entityInstance = null;

            // Address fields: the entity's Addresses collection, or a new one, is searched for the
            // address type taken from TechnicalValue after the prefix. A missing Address of that
            // type is created and added, and the collection is written back. The text after the
            // first underscore names the Address property; in "POBOX_..." the underscore is at
            // index 5, so the name starts at index 6.
            if (parameter.TechnicalName.StartsWith("POBOX_") || parameter.TechnicalName.StartsWith("STREET_"))
            {
                // The entity must expose an Addresses property; otherwise GetProperty returns null
                // and the call fails.
                var addresses = entity.GetType().GetProperty("Addresses").GetValue(entity, null) as Addresses ?? new Addresses();
                Address address;
                if (addresses.Any(x => x.AddressType == parameter.TechnicalValue.Substring(parameter.TechnicalName.IndexOf("_", StringComparison.Ordinal) + 1)))
                {
                    address = addresses.First(x => x.AddressType == parameter.TechnicalValue.Substring(parameter.TechnicalName.IndexOf("_", StringComparison.Ordinal) + 1));
                }
                else
                {
                    address = new Address()
                    {
                        AddressType = parameter.TechnicalValue.Substring(parameter.TechnicalName.IndexOf("_", StringComparison.Ordinal) + 1)
                    };
                    addresses.Add(address);
                    // Writing the collection back matters when it was newly created; otherwise the
                    // new Address would not reach the entity.
                    entity.GetType().GetProperty("Addresses").SetValue(entity, addresses, null);
                }
                entityInstance = address;
                property = entityInstance.GetType().GetProperty(parameter.TechnicalName.Substring(parameter.TechnicalName.IndexOf("_", StringComparison.Ordinal) + 1));
            }
            else if (parameter.TechnicalName.StartsWith("DEFAULT_") || parameter.TechnicalName.StartsWith("FAX_") || parameter.TechnicalName.StartsWith("MOBILE_") || parameter.TechnicalName.StartsWith("DDI_"))
            {
                // Phone fields follow the same pattern, but the phone type comes from the
                // TechnicalName prefix itself.
                var phones = entity.GetType().GetProperty("Phones").GetValue(entity, null) as Phones ?? new Phones();
                string phoneType = string.Empty;

                if (parameter.TechnicalName.StartsWith("DEFAULT_"))
                {
                    phoneType = "DEFAULT";
                }
                else if (parameter.TechnicalName.StartsWith("FAX_"))
                {
                    phoneType = "FAX";
                }
                else if (parameter.TechnicalName.StartsWith("MOBILE_"))
                {
                    phoneType = "MOBILE";
                }
                else if (parameter.TechnicalName.StartsWith("DDI_"))
                {
                    phoneType = "DDI";
                }

                Phone phone;
                if (phones.Any(x => x.PhoneType == phoneType))
                {
                    phone = phones.First(x => x.PhoneType == phoneType);
                }
                else
                {
                    phone = new Phone() { PhoneType = phoneType };
                    phones.Add(phone);
                    entity.GetType().GetProperty("Phones").SetValue(entity, phones, null);
                }
                entityInstance = phone;
                // In "MOBILE_..." the first underscore is at index 6, so the property name starts
                // at index 7.
                property = entityInstance.GetType().GetProperty(parameter.TechnicalName.Substring(parameter.TechnicalName.IndexOf("_", StringComparison.Ordinal) + 1));
            }
            else if ((parameter.TechnicalName.StartsWith("SalesDetails")) || (parameter.TechnicalName.StartsWith("PurchaseDetails")))
            {
                // Both price objects are fetched or created, but only the one named by the prefix
                // is written back to the entity.
                var purchaseItemPrice = entity.GetType().GetProperty("PurchaseDetails").GetValue(entity, null) as ItemPrice ?? new ItemPrice();
                var salesItemPrice = entity.GetType().GetProperty("SalesDetails").GetValue(entity, null) as ItemPrice ?? new ItemPrice();
                if (parameter.TechnicalName.StartsWith("SalesDetails"))
                {
                    entity.GetType().GetProperty("SalesDetails").SetValue(entity, salesItemPrice, null);
                    entityInstance = salesItemPrice;
                    // "SalesDetails" has 12 characters, so its underscore is at index 12 and the
                    // field name starts at index 13; for PurchaseDetails it starts at index 16.
                    property = entityInstance.GetType().GetProperty(parameter.TechnicalName.Substring(parameter.TechnicalName.IndexOf("_", StringComparison.Ordinal) + 1));
                }
                else if (parameter.TechnicalName.StartsWith("PurchaseDetails"))
                {
                    entity.GetType().GetProperty("PurchaseDetails").SetValue(entity, purchaseItemPrice, null);
                    entityInstance = purchaseItemPrice;
                    property = entityInstance.GetType().GetProperty(parameter.TechnicalName.Substring(parameter.TechnicalName.IndexOf("_", StringComparison.Ordinal) + 1));
                }
            }
            else if (parameter.TechnicalName.StartsWith("Tracking"))
            {
                // Any name beginning with Tracking, including the numbered Tracking_1 and
                // Tracking_2 slots, targets the entity's Tracking property directly.
                entityInstance = entity;
                property = entityInstance.GetType().GetProperty("Tracking");
            }
            else
            {
                entityInstance = entity;
                // Plain fields use TechnicalName as the property name.
                property = entityInstance.GetType().GetProperty(parameter.TechnicalName);
            }

            // A name the target type lacks leaves property null, and the value is ignored without
            // error.
            if (property != null)
            {
                if (property.PropertyType == typeof(TrackingCategories))
                {
                    // The existing Tracking collection is reused, or a new one is created, and it
                    // is written back when the value is non-empty.
                    var trackingCategories = entity.GetType().GetProperty("Tracking").GetValue(entity, null) as TrackingCategories
                        ?? new TrackingCategories();
                    // With UpdateBlanks false, an empty value leaves the entity untouched. A value
                    // is looked up as a tracking category id (with UpdateBlanks true even when
                    // empty), and the tracking category found is added to the collection.
                    if (!parameter.MapLine.UpdateBlanks)
                    {
                        if (!string.IsNullOrEmpty(propertyValue.ToString()))
                        {
                            if (propertyValue is XeroEntityLookupColumn)
                            {

                                TrackingCategory trackingCategory = new TrackingCategory();
                                foreach (XeroEntityLookupField field in ((XeroEntityLookupColumn)propertyValue).Fields)
                                {
                                    switch (field.EntityAttribute)
                                    {
                                        case "Name":
                                            trackingCategory.Name = field.RowValue.ToString();
                                            break;
                                        case "Option":
                                            trackingCategory.Option = field.RowValue.ToString();
                                            break;
                                    }
                                }
                                trackingCategories.Add(trackingCategory);
                            }
                            else
                            {
                                TrackingCategory trackingCategory = GetTrackingCategory(new[] { propertyValue.ToString() });
                                if (trackingCategory != null)
                                {
                                    trackingCategories.Add(trackingCategory);
                                }
                            }


                            property.SetValue(entityInstance, trackingCategories, null);
                        }
                    }
                    else
                    {
                        TrackingCategory trackingCategory = GetTrackingCategory(new[] { propertyValue.ToString() });
                        if (trackingCategory != null)
                        {
                            trackingCategories.Add(trackingCategory);
                        }
                        property.SetValue(entityInstance, trackingCategories, null);
                    }
                }
                else if (property.PropertyType == typeof(Account))
                {
                    if (!parameter.MapLine.UpdateBlanks)
                    {
                        if (!string.IsNullOrEmpty(propertyValue.ToString()))
                        {
                            // Account references are resolved by account Code through GetAccount.
                            property.SetValue(entityInstance, GetAccount(new[] { propertyValue.ToString() }), null);
                        }
                    }
                    else
                    {
                        property.SetValue(entityInstance, GetAccount(new[] { propertyValue.ToString() }), null);
                    }
                }
                else if (property.PropertyType == typeof(Invoice))
                {
                    if (!parameter.MapLine.UpdateBlanks)
                    {
                        if (!string.IsNullOrEmpty(propertyValue.ToString()))
                        {
                            // Invoice references are resolved by InvoiceNumber through GetInvoice.
                            property.SetValue(entityInstance, GetInvoice(new[] { propertyValue.ToString() }), null);
                        }
                    }
                    else
                    {
                        property.SetValue(entityInstance, GetInvoice(new[] { propertyValue.ToString() }), null);
                    }
                }
                else if (property.PropertyType == typeof(Receipts))
                {
                    if (!parameter.MapLine.UpdateBlanks)
                    {
                        if (!string.IsNullOrEmpty(propertyValue.ToString()))
                        {
                            // The receipt found goes into a new collection; none found sets null.
                            Receipt receipt = GetReceipt(new[] { propertyValue.ToString() });
                            property.SetValue(entityInstance, receipt == null ? null : new Receipts { receipt }, null);
                        }
                    }
                    else
                    {
                        Receipt receipt = GetReceipt(new[] { propertyValue.ToString() });
                        property.SetValue(entityInstance, receipt == null ? null : new Receipts { receipt }, null);
                    }
                }
                else if (property.PropertyType == typeof(User))
                {
                    if (!parameter.MapLine.UpdateBlanks)
                    {
                        if (!string.IsNullOrEmpty(propertyValue.ToString()))
                        {
                            // User references are resolved by UserID through GetUser.
                            property.SetValue(entityInstance, GetUser(new[] { propertyValue.ToString() }), null);
                        }
                    }
                    else
                    {
                        property.SetValue(entityInstance, GetUser(new[] { propertyValue.ToString() }), null);
                    }
                }
                else if (property.PropertyType.IsEnum)
                {
                    // Enum values are parsed by member name, and the match is case-sensitive.
                    if (!parameter.MapLine.UpdateBlanks)
                    {
                        if (!string.IsNullOrEmpty(propertyValue.ToString()))
                        {
                            property.SetValue(entityInstance, Enum.Parse(property.PropertyType, propertyValue.ToString()), null);
                        }
                    }
                    else
                    {
                        property.SetValue(entityInstance, Enum.Parse(property.PropertyType, propertyValue.ToString()), null);
                    }
                }
                else
                {
                    // Nullable properties are converted using the inner type's short name, so a
                    // decimal? property receives Convert.ToDecimal of the value, for example 12.5m
                    // from "12.5" in a culture that uses a dot.
                    Type underlyingType = Nullable.GetUnderlyingType(property.PropertyType);
                    if (underlyingType != null)
                    {
                        if (!parameter.MapLine.UpdateBlanks)
                        {
                            if (!string.IsNullOrEmpty(propertyValue.ToString()))
                            {
                                property.SetValue(entityInstance, CheckColumnType(underlyingType.Name, propertyValue), null);
                            }
                        }
                        else
                        {
                            property.SetValue(entityInstance, CheckColumnType(underlyingType.Name, propertyValue), null);
                        }
                    }
                    else
                    {
                        if (!parameter.MapLine.UpdateBlanks)
                        {
                            if (!string.IsNullOrEmpty(propertyValue.ToString()))
                            {
                                // Non-nullable properties use their own short type name; for
                                // example, a String property receives the value's text.
                                property.SetValue(entityInstance, CheckColumnType(property.PropertyType.Name, propertyValue), null);
                            }
                        }
                        else
                        {
                            property.SetValue(entityInstance, CheckColumnType(property.PropertyType.Name, propertyValue), null);
                        }
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
