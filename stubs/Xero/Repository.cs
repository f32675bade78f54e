/*
 * Stand-in for the Xero API client library (XeroApi): the private-application session signed with
 * the application's certificate, the Repository the Xero connector (Connectors.Xero) queries and saves through,
 * its LINQ queries, the model writer, and the DevDefined.OAuth debug logger it names. There is no
 * Xero service here: LocalOrganisation keeps each organisation in memory under its consumer key and
 * the certificate registered for it, read from the JSON data file that the environment variable
 * XEROSTANDIN_DATA names (e.g. stubs/Xero/example.json; again whenever that file or the variable
 * changes), and writes them back there after each change. Every call is authorised first: an
 * unknown consumer key, or a request that the registered certificate's public key does not verify,
 * is refused with an UnauthorizedAccessException. Queries filter the organisation's records (LINQ
 * over copies of them), Create validates and stores a new record, UpdateOrCreate updates the record
 * found by id or number (the values it is given replace the stored ones) and creates it when there
 * is none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Newtonsoft.Json.Linq;
using XeroApi.Linq;
using XeroApi.Model;
using XeroApi.OAuth;

namespace DevDefined.OAuth.Logging
{
    public interface IMessageLogger
    {
        void LogMessage(string request, string response);
    }

    public class DebugMessageLogger : IMessageLogger
    {
        public void LogMessage(string request, string response)
        {
            Debug.WriteLine(request + " -> " + response, "Xero");
        }
    }
}

namespace XeroApi.OAuth
{
    public class XeroApiPrivateSession
    {
        private readonly X509Certificate2 _certificate;

        public XeroApiPrivateSession(string userAgent, string consumerKey, X509Certificate2 certificate)
        {
            UserAgent = userAgent;
            ConsumerKey = consumerKey;
            _certificate = certificate;
        }

        public string UserAgent { get; private set; }

        public string ConsumerKey { get; private set; }

        public DevDefined.OAuth.Logging.IMessageLogger MessageLogger { get; set; }

        /// <summary>Signs a request with the private key of the application's certificate.</summary>
        internal byte[] Sign(byte[] request)
        {
            RSA key = _certificate.HasPrivateKey ? _certificate.PrivateKey as RSA : null;
            if (key == null)
            {
                throw new UnauthorizedAccessException("The certificate has no private key to sign the request with.");
            }
            return key.SignData(request, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
        }
    }
}

namespace XeroApi
{
    /// <summary>
    /// The stand-in's organisations (not part of the client library): each is registered with a
    /// consumer key and the public certificate of the private application that may use it.
    /// </summary>
    public class LocalOrganisation
    {
        public const string DataFileVariable = "XEROSTANDIN_DATA";
        private static readonly List<LocalOrganisation> Registered = new List<LocalOrganisation>();
        private static readonly Newtonsoft.Json.JsonSerializer FileSerializer = new Newtonsoft.Json.JsonSerializer { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore };
        private static string _file;
        private static DateTime _fileTime;
        private readonly Dictionary<Type, List<ModelBase>> _records = new Dictionary<Type, List<ModelBase>>();
        private readonly X509Certificate2 _certificate;

        private LocalOrganisation(string consumerKey, X509Certificate2 certificate, Organisation organisation)
        {
            ConsumerKey = consumerKey;
            _certificate = new X509Certificate2(certificate.RawData);
            Organisation = organisation;
        }

        public string ConsumerKey { get; private set; }

        public Organisation Organisation { get; private set; }

        /// <summary>
        /// The data file's form: each organisation's consumer key, the application's certificate
        /// (base64), the organisation and its records by model type name.
        /// </summary>
        private class OrganisationFile
        {
            public string ConsumerKey;
            public string Certificate;
            public Organisation Organisation;
            public Dictionary<string, JArray> Records = new Dictionary<string, JArray>();
        }

        /// <summary>Reads the organisations from the data file XEROSTANDIN_DATA names when another file is named or the file changed since.</summary>
        private static void Refresh()
        {
            string file = Environment.GetEnvironmentVariable(DataFileVariable);
            if (string.IsNullOrEmpty(file) || (file == _file && File.GetLastWriteTimeUtc(file) == _fileTime))
            {
                return;
            }
            Registered.Clear();
            foreach (OrganisationFile data in JArray.Parse(File.ReadAllText(file)).ToObject<List<OrganisationFile>>(FileSerializer))
            {
                var organisation = new LocalOrganisation(data.ConsumerKey, new X509Certificate2(Convert.FromBase64String(data.Certificate)), data.Organisation);
                foreach (KeyValuePair<string, JArray> records in data.Records)
                {
                    Type type = typeof(ModelBase).Assembly.GetType(typeof(ModelBase).Namespace + "." + records.Key, true);
                    organisation.Stored(type).AddRange(records.Value.Select(r => (ModelBase)r.ToObject(type, FileSerializer)));
                }
                Registered.Add(organisation);
            }
            _file = file;
            _fileTime = File.GetLastWriteTimeUtc(file);
        }

        /// <summary>Writes the organisations back to the data file they were read from.</summary>
        private static void Save()
        {
            lock (Registered)
            {
                if (_file == null)
                {
                    return;
                }
                var data = Registered.Select(o => new OrganisationFile
                {
                    ConsumerKey = o.ConsumerKey,
                    Certificate = Convert.ToBase64String(o._certificate.RawData),
                    Organisation = o.Organisation,
                    Records = o._records.Where(r => r.Value.Count > 0).ToDictionary(r => r.Key.Name, r => JArray.FromObject(r.Value, FileSerializer))
                });
                File.WriteAllText(_file, JArray.FromObject(data, FileSerializer).ToString());
                _fileTime = File.GetLastWriteTimeUtc(_file);
            }
        }

        internal static LocalOrganisation Authorise(XeroApiPrivateSession session)
        {
            LocalOrganisation organisation;
            lock (Registered)
            {
                Refresh();
                organisation = Registered.FirstOrDefault(o => o.ConsumerKey == session.ConsumerKey);
            }
            if (organisation == null)
            {
                throw new UnauthorizedAccessException(string.Format("The consumer key '{0}' is not registered with any organisation.", session.ConsumerKey));
            }
            // Unlike a real Xero private-application call, which signs an OAuth 1.0a signature
            // base string with RSA-SHA1 and sends it to Xero for checking, this stub signs a fresh
            // random GUID locally and verifies it against the registered certificate. It only
            // proves that the session holds the matching private key, and no request leaves the
            // process.
            byte[] request = Guid.NewGuid().ToByteArray();
            RSA publicKey = (RSA)organisation._certificate.PublicKey.Key;
            if (!publicKey.VerifyData(request, session.Sign(request), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1))
            {
                throw new UnauthorizedAccessException(string.Format("The request is not signed with the certificate registered for consumer key '{0}'.", session.ConsumerKey));
            }
            return organisation;
        }

        private List<ModelBase> Stored(Type type)
        {
            List<ModelBase> records;
            if (!_records.TryGetValue(type, out records))
            {
                _records[type] = records = new List<ModelBase>();
            }
            return records;
        }

        internal List<T> Records<T>() where T : ModelBase
        {
            lock (_records)
            {
                return Stored(typeof(T)).Select(r => (T)Copy(r)).ToList();
            }
        }

        internal T Create<T>(T item) where T : ModelBase
        {
            lock (_records)
            {
                List<ValidationError> errors = Validate(item);
                PropertyInfo number = Marked(item.GetType(), typeof(ItemNumberAttribute));
                if (number != null && Find(item, number) != null)
                {
                    errors.Add(new ValidationError { Message = string.Format("{0} '{1}' is already used by another {2}.", number.Name, number.GetValue(item, null), item.GetType().Name) });
                }
                if (errors.Count > 0)
                {
                    return Refused(item, errors);
                }
                var stored = (T)Copy(item);
                PropertyInfo id = Marked(item.GetType(), typeof(ItemIdAttribute));
                if (id != null && id.GetValue(stored, null) == null)
                {
                    id.SetValue(stored, id.PropertyType == typeof(string) ? (object)Guid.NewGuid().ToString() : Guid.NewGuid(), null);
                }
                Stored(item.GetType()).Add(stored);
                Save();
                return (T)Copy(stored);
            }
        }

        internal T UpdateOrCreate<T>(T item) where T : ModelBase
        {
            lock (_records)
            {
                PropertyInfo id = Marked(item.GetType(), typeof(ItemIdAttribute));
                PropertyInfo number = Marked(item.GetType(), typeof(ItemNumberAttribute));
                ModelBase existing = null;
                if (id != null && id.GetValue(item, null) != null)
                {
                    existing = Find(item, id);
                    if (existing == null)
                    {
                        return Refused(item, new List<ValidationError> { new ValidationError { Message = string.Format("No {0} has the {1} {2}.", item.GetType().Name, id.Name, id.GetValue(item, null)) } });
                    }
                }
                else if (number != null)
                {
                    existing = Find(item, number);
                }
                if (existing == null)
                {
                    return Create(item);
                }

                var updated = (T)Copy(existing);
                foreach (PropertyInfo property in Declared(item.GetType()))
                {
                    object value = property.GetValue(item, null);
                    if (value != null)
                    {
                        property.SetValue(updated, Copy(value), null);
                    }
                }
                List<ValidationError> errors = Validate(updated);
                if (errors.Count > 0)
                {
                    return Refused(item, errors);
                }
                List<ModelBase> stored = Stored(item.GetType());
                stored[stored.IndexOf(existing)] = updated;
                Save();
                return (T)Copy(updated);
            }
        }

        /// <summary>The stored record whose key property (an id or a number) equals the item's.</summary>
        private ModelBase Find(ModelBase item, PropertyInfo key)
        {
            string value = Convert.ToString(key.GetValue(item, null));
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return Stored(item.GetType()).FirstOrDefault(r => string.Equals(Convert.ToString(key.GetValue(r, null)), value, StringComparison.OrdinalIgnoreCase));
        }

        private static T Refused<T>(T item, List<ValidationError> errors) where T : ModelBase
        {
            var result = (T)Copy(item);
            result.ValidationErrors = errors;
            result.ValidationStatus = ValidationStatus.ERROR;
            return result;
        }

        private static List<ValidationError> Validate(ModelBase item)
        {
            var errors = new List<ValidationError>();
            foreach (PropertyInfo property in Declared(item.GetType()))
            {
                object value = property.GetValue(item, null);
                bool empty = value == null || (value is string && (string)value == string.Empty) || (value is ICollection && ((ICollection)value).Count == 0);
                if (empty && property.HasAttribute(typeof(Required)))
                {
                    errors.Add(new ValidationError { Message = string.Format("A {0} needs a {1}.", item.GetType().Name, property.Name) });
                }
                string[] values = item.GetValues(property.Name);
                if (!empty && value is string && values.Length > 0 && !values.Contains((string)value))
                {
                    errors.Add(new ValidationError { Message = string.Format("'{0}' is not a {1} of a {2}.", value, property.Name, item.GetType().Name) });
                }
            }
            return errors;
        }

        private static IEnumerable<PropertyInfo> Declared(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.CanWrite);
        }

        private static PropertyInfo Marked(Type type, Type attribute)
        {
            return Declared(type).FirstOrDefault(p => p.HasAttribute(attribute));
        }

        /// <summary>A deep copy, so what callers get and change is never the stored record.</summary>
        internal static object Copy(object value)
        {
            if (value is ModelBase)
            {
                object copy = Activator.CreateInstance(value.GetType());
                foreach (PropertyInfo property in value.GetType().GetProperties().Where(p => p.CanWrite))
                {
                    property.SetValue(copy, Copy(property.GetValue(value, null)), null);
                }
                return copy;
            }
            if (value is IList && !(value is Array))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    copy.Add(Copy(item));
                }
                return copy;
            }
            return value;
        }
    }

    /// <summary>The organisation's records, reached through the session's consumer key.</summary>
    public class Repository
    {
        private readonly XeroApiPrivateSession _session;

        public Repository(XeroApiPrivateSession session)
        {
            _session = session;
        }

        public Organisation Organisation
        {
            get { return Call("GET Organisation", o => (Organisation)LocalOrganisation.Copy(o.Organisation)); }
        }

        public IQueryable<Account> Accounts { get { return Query<Account>(); } }
        public IQueryable<BankTransaction> BankTransactions { get { return Query<BankTransaction>(); } }
        public IQueryable<BrandingTheme> BrandingThemes { get { return Query<BrandingTheme>(); } }
        public IQueryable<Contact> Contacts { get { return Query<Contact>(); } }
        public IQueryable<CreditNote> CreditNotes { get { return Query<CreditNote>(); } }
        public IQueryable<Currency> Currencies { get { return Query<Currency>(); } }
        public IQueryable<Employee> Employees { get { return Query<Employee>(); } }
        public IQueryable<ExpenseClaim> ExpenseClaims { get { return Query<ExpenseClaim>(); } }
        public IQueryable<Invoice> Invoices { get { return Query<Invoice>(); } }
        public IQueryable<Item> Items { get { return Query<Item>(); } }
        public IQueryable<Journal> Journals { get { return Query<Journal>(); } }
        public IQueryable<ManualJournal> ManualJournals { get { return Query<ManualJournal>(); } }
        public IQueryable<Payment> Payments { get { return Query<Payment>(); } }
        public IQueryable<Receipt> Receipts { get { return Query<Receipt>(); } }
        public IQueryable<TaxRate> TaxRates { get { return Query<TaxRate>(); } }
        public IQueryable<TrackingCategory> TrackingCategories { get { return Query<TrackingCategory>(); } }
        public IQueryable<User> Users { get { return Query<User>(); } }

        public T FindById<T>(string id) where T : ModelBase
        {
            PropertyInfo key = typeof(T).GetProperties().FirstOrDefault(p => p.HasAttribute(typeof(ItemIdAttribute)));
            return key == null ? null : Query<T>().AsEnumerable().FirstOrDefault(r => string.Equals(Convert.ToString(key.GetValue(r, null)), id, StringComparison.OrdinalIgnoreCase));
        }

        public T Create<T>(T item) where T : ModelBase
        {
            return Call("PUT " + typeof(T).Name, o => o.Create(item));
        }

        public T UpdateOrCreate<T>(T item) where T : ModelBase
        {
            return Call("POST " + typeof(T).Name, o => o.UpdateOrCreate(item));
        }

        /// <summary>A query that calls the organisation when it runs, not when it is built.</summary>
        private IQueryable<T> Query<T>() where T : ModelBase
        {
            return new ApiQueryProvider(() => Call("GET " + typeof(T).Name, o => o.Records<T>()).AsQueryable()).Root<T>();
        }

        private TResult Call<TResult>(string request, Func<LocalOrganisation, TResult> work)
        {
            try
            {
                TResult result = work(LocalOrganisation.Authorise(_session));
                if (_session.MessageLogger != null)
                {
                    _session.MessageLogger.LogMessage(request, "OK");
                }
                return result;
            }
            catch (Exception e)
            {
                if (_session.MessageLogger != null)
                {
                    _session.MessageLogger.LogMessage(request, e.Message);
                }
                throw;
            }
        }
    }

    /// <summary>Writes a model as XML elements: the type, then each property that has a value.</summary>
    public class ModelTreeNavigator : IDisposable
    {
        private readonly XmlWriter _writer;

        public ModelTreeNavigator(XmlWriter writer)
        {
            _writer = writer;
        }

        public void Navigate(ModelBase item)
        {
            Write(item.GetType().Name, item);
        }

        private void Write(string name, object value)
        {
            if (value == null)
            {
                return;
            }
            _writer.WriteStartElement(name);
            if (value is ModelBase)
            {
                foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    Write(property.Name, property.GetValue(value, null));
                }
            }
            else if (value is IList)
            {
                foreach (object item in (IList)value)
                {
                    Write(item.GetType().Name, item);
                }
            }
            else if (value is DateTime)
            {
                _writer.WriteString(XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Unspecified));
            }
            else if (value is bool)
            {
                _writer.WriteString(XmlConvert.ToString((bool)value));
            }
            else
            {
                _writer.WriteString(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            _writer.WriteEndElement();
        }

        public void Dispose()
        {
        }
    }
}

namespace XeroApi.Linq
{
    /// <summary>
    /// Runs LINQ queries against the organisation: the records are fetched when a query runs, and
    /// the query's expression is then evaluated over them.
    /// </summary>
    public class ApiQueryProvider : IQueryProvider
    {
        private readonly Func<IQueryable> _fetch;
        private object _root;

        public ApiQueryProvider(Func<IQueryable> fetch)
        {
            _fetch = fetch;
        }

        internal IQueryable<T> Root<T>()
        {
            var root = new ApiQuery<T>(this, null);
            _root = root;
            return root;
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new ApiQuery<TElement>(this, expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            Type element = expression.Type.GetInterfaces().Concat(new[] { expression.Type }).First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
            return (IQueryable)Activator.CreateInstance(typeof(ApiQuery<>).MakeGenericType(element), this, expression);
        }

        public TResult Execute<TResult>(Expression expression)
        {
            IQueryable records = _fetch();
            return records.Provider.Execute<TResult>(new RootReplacer(_root, records.Expression).Visit(expression));
        }

        public object Execute(Expression expression)
        {
            IQueryable records = _fetch();
            return records.Provider.Execute(new RootReplacer(_root, records.Expression).Visit(expression));
        }

        private class RootReplacer : ExpressionVisitor
        {
            private readonly object _root;
            private readonly Expression _records;

            public RootReplacer(object root, Expression records)
            {
                _root = root;
                _records = records;
            }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                return node.Value == _root ? _records : node;
            }
        }
    }

    public class ApiQuery<T> : IOrderedQueryable<T>
    {
        public ApiQuery(ApiQueryProvider provider, Expression expression)
        {
            Provider = provider;
            Expression = expression ?? Expression.Constant(this);
        }

        public Type ElementType
        {
            get { return typeof(T); }
        }

        public Expression Expression { get; private set; }

        public IQueryProvider Provider { get; private set; }

        public IEnumerator<T> GetEnumerator()
        {
            return Provider.Execute<IEnumerable<T>>(Expression).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
