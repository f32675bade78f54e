/*
 * Gives every persisted record its own data access and XML handling. Save, SaveStateless and
 * Delete each open their own NHibernate session and transaction and commit. On failure they roll
 * back, write the error chain to the event log and throw. Static readers open read-uncommitted
 * sessions, load by id, criteria or HQL, and set DisplayingExistingRecord on the entities they
 * return. Raw SQL helpers run native statements and can reshape the rows into a DataTable.
 * Serialise and Deserialise use DataContractSerializer with the connector types from
 * SessionFactory as known types, and Deserialise decrypts properties marked with
 * EncryptionAttribute. No session outlives a call, so every returned object is detached from
 * NHibernate.
 */
using lanleRa.PelroTec.Engine.Encryption;
using lanleRa.PelroTec.Engine.Entities;
using NHibernate;
using NHibernate.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// An entity is an object that will be base for any object that needs to be persisted
    /// into the persistence store.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public abstract class EntityBase
    {
        // Attributes
        private bool _displayExistingRecord;
        /// <summary>
        /// Cached assembly version. It stays null until Version is first read, or until Save stamps
        /// it.
        /// </summary>
        private Version _version;

        // Class Variables
        protected PropertyInfo[] _fields;

        /// <summary>
        /// Called to handle the set up of individual properties in the
        /// derived method
        /// </summary>
        public abstract void HandleDerivedSetup();

        /// <summary>
        /// Validation that each derived entity must supply. Required returns its result unchanged.
        /// </summary>
        public abstract bool CheckRequired();

        /// <summary>
        /// Gets and sets if this is an existing record
        /// </summary>
        public virtual bool DisplayingExistingRecord
        {
            get { return _displayExistingRecord; }
            set { _displayExistingRecord = value; }
        }

        /// <summary>
        /// Gets if the speicified version of that object
        /// </summary>
        [DataMember]
        public virtual Version Version
        {
            // Lazily fills the cache from the runtime type's assembly, so an entity that was never
            // saved or deserialised still reports a version.
            get
            {
                if (_version == null)
                {
                    _version = this.GetCurrentVersion();
                }

                return _version;
            }
            set {_version = value;}
        }
   
        #region Constructor

        /// <summary>
        /// Run the setup of default values.
        /// </summary>
        public EntityBase()
        {
            // HandleDerivedSetup runs here, inside the base constructor, before the derived
            // constructor body runs. It can see the derived field initializers but not values that
            // the derived constructor assigns.
            this.SetupDefaults();
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Setting up of defaults
        /// </summary>
        private void SetupDefaults()
        {
            this._displayExistingRecord = false;
            HandleDerivedSetup();
        }

        /// <summary>
        /// Saves or updates the state of the object now, if it already exists
        /// it will load data from the persistence and generate a patch and update, if it
        /// doesnt exist it will insert the new object.
        /// </summary>
        /// <returns>Returns a flag indicating success.</returns>
        public virtual bool Save()
        {
            // Each call opens a fresh session and transaction, and both are closed in finally.
            // Objects passed in or returned are therefore never tracked between calls.
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction())
                {
                    try
                    {
                        this.Version = this.GetCurrentVersion();

                        // NHibernate decides between insert and update from the entity's
                        // identifier and mapping. A new object is inserted and an existing one is
                        // updated, all within this one transaction.
                        s.SaveOrUpdate(this);
                        t.Commit();
                    }
                    catch (Exception err)
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }

                        // The whole inner-exception chain is flattened into one string, so the
                        // event log entry shows the root database error and not only the outer
                        // wrapper.
                        string errorMessage = GetFullException(err);

                        EventLogHelper.Entry(errorMessage, EventLogEntryType.Error);
                        // The caller receives message 610 formatted with the flattened error text,
                        // so the database detail also reaches the user.
                        throw new Exception(MessageHelper.GetMessage(610, errorMessage));
                    }
                    finally
                    {
                        if (t != null)
                        {
                            t.Dispose();
                        }

                        s.Close();
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Writes through a stateless session, so there is no first-level cache and no automatic
        /// dirty checking. The caller must say which operation to run.
        /// </summary>
        public virtual bool SaveStateless(int insertOrUpdate)
        {
            using (IStatelessSession s = SessionFactory.GetSession().OpenStatelessSession())
            {
                using (ITransaction t = s.BeginTransaction())
                {
                    try
                    {                        
                        // Only the value 1 inserts. Any other value, including 0 or 2, runs an
                        // update of the existing row.
                        if (insertOrUpdate == 1)
                        {
                            // Insert
                            s.Insert(this);
                        }
                        else
                        {
                            // Update
                            s.Update(this);
                        }                        

                        t.Commit();
                    }
                    catch (Exception err)
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }

                        string errorMessage = GetFullException(err);

                        EventLogHelper.Entry(errorMessage, EventLogEntryType.Error);
                        // Unlike Save, the thrown message 163 carries no database detail. That
                        // detail reaches only the event log written just above.
                        throw new Exception(MessageHelper.GetMessage(163));
                    }
                    finally
                    {
                        if (t != null)
                        {
                            t.Dispose();
                        }

                        s.Close();
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Deletes the object from the persistence.
        /// </summary>
        /// <returns>Returns a flag indicating success.</returns>
        public virtual bool Delete()
        {
            // Removes the row in its own transaction. A failure is rolled back, logged with the
            // full chain and passed to the caller.
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction())
                {
                    try
                    {
                        s.Delete(this);
                        t.Commit();
                    }
                    catch (Exception err)
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }

                        string errorMessage = GetFullException(err);

                        EventLogHelper.Entry(errorMessage, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        if (t != null)
                        {
                            t.Dispose();
                        }

                        s.Close();
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Gets the current version.
        /// </summary>
        /// <returns>Returns the version</returns>
        private Version GetCurrentVersion()
        {
            // Uses the assembly of the runtime type, not of EntityBase. A derived entity in
            // another assembly therefore reports that assembly's version.
            return this.GetType().Assembly.GetName().Version;
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Loads an entity from the persistence store, this acts as the Read in the CRUD architecture.
        /// This is a Generic method so you specify the Type as well as the typed id for the entity
        /// </summary>
        /// <typeparam name="T">Specifies a Type of class that you want to load.</typeparam>
        /// <param name="id">The data type specific Id of the object to load.</param>
        /// <returns>Returns the object, else Null.</returns>
        public static T Get<T>(object id)
        {
            // Reads at ReadUncommitted, so it may see rows that other transactions have not yet
            // committed. It returns default(T) when no row has the id. Unlike the Type overload
            // and the list readers, it does not set DisplayingExistingRecord.
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    try
                    {
                        T result = s.Get<T>(id);
                        
                        // The transaction only wraps a read, so it is disposed without a commit.
                        // No changes are made here.
                        t.Dispose();

                        return result;
                    }
                    catch (Exception err)
                    {
                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Loads an entity from the persistence store, this acts as the Read in the CRUD architecture.
        /// You specify the type and the Id, which must be the valid persistence Id data type ofthe class type
        /// specified in the Type,
        /// </summary>
        /// <param name="type">The Type that you wish to load from the collection.</param>
        /// <param name="id">The data type specific Id of the object to load.</param>
        /// <returns>Returns the object, else Null.</returns>
        public static EntityBase Get(System.Type type, object id)
        {
             using (ISession s = SessionFactory.GetSession().OpenSession())
             {
                using (ITransaction t = s.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    try
                    {
                        // The as cast gives null both when no row exists and when the loaded
                        // object does not derive from EntityBase. Either way the caller gets null.
                        EntityBase result = s.Get(type, id) as EntityBase;

                        if (result != null)
                        {
                            // Marks a found record as existing, so callers can tell a loaded
                            // record from a newly constructed one.
                            result.DisplayingExistingRecord = true;
                        }                        

                        t.Dispose();

                        return result;
                    }
                    catch (Exception err)
                    {
                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list of entities for the Type selected.  Conditions can be added later for narrowing
        /// of the results.
        /// </summary>
        /// <typeparam name="T">The type to be returned in the list.</typeparam>
        /// <param name="t">The actual Type to use for the CreateCriteria filter.</param>
        /// <returns>Returns a list of entities for the Type selected.</returns>
        public static IList<T> GetList<T>(System.Type t)
        {
            // Criteria are built for the given type, while results are typed as T. Every row that
            // type returns must be assignable to T.
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction tran = s.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    try
                    {
                        var result = (List<T>)s.CreateCriteria(t).List<T>();
                        // Every returned EntityBase is flagged as an existing record before the
                        // list is handed back.
                        SetDisplayExisting(result);
                        tran.Dispose();

                        return result;
                    }
                    catch (Exception err)
                    {
                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list of entities for the Type selected based on the generic type
        /// </summary>
        /// <typeparam name="T">The generic class we are returning the result as</typeparam>
        /// <returns>Returns a list of entities for the Type selected based on the generic type</returns>
        public static IList<T> GetList<T>()
        {
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    try
                    {
                        // Loads every row of T's mapping with no filter, so the cost grows with
                        // the table size.
                        var result = (List<T>)s.CreateCriteria(typeof(T)).List<T>();
                        SetDisplayExisting(result);
                        t.Dispose();

                        return result;
                    }
                    catch (Exception err)
                    {
                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list of entities for the Type selected based on the Guid of the connector
        /// </summary>
        /// <typeparam name="T">The generic class we are returning the result as</typeparam>
        /// <param name="key">The guid of the remote client connector</param>
        /// <returns>Returns a list of entities for the Type selected based on the generic type</returns>
        public static IList<T> GetList<T>(Guid key)
        {
            // Uses the session source that SessionFactory selects by key instead of the default
            // one. The rest of the read matches the plain GetList overload.
            using (ISession s = SessionFactory.GetSession(key).OpenSession())
            {
                using (ITransaction t = s.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    try
                    {
                        var result = (List<T>)s.CreateCriteria(typeof(T)).List<T>();
                        SetDisplayExisting(result);
                        t.Dispose();

                        return result;
                    }
                    catch (Exception err)
                    {
                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list of entities for the Query selected.
        /// </summary>
        /// <typeparam name="T">The type to be returned in the list.</typeparam>
        /// <param name="query">The actual query to the data</param>
        /// <returns>Returns a list of entities for the Type selected and filter.</returns>
        public static IList<T> GetByQuery<T>(string query, IList<object> parameters)
        {
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                var q = s.CreateQuery(query);
                for (int i = 0; i < parameters.Count; i++)
                {
                    q.SetParameter(i, parameters[i]);
                }
                var result = q.List().Cast<T>().ToList();
                SetDisplayExisting(result);
                return result;
            }
        }

        public static IList<T> GetByQuery<T>(string query)
        {
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    try
                    {
                        // The query is HQL, not SQL. Cast throws InvalidCastException if any
                        // returned row is not a T, for example when the query selects single
                        // properties.
                        var result = s.CreateQuery(query).List().Cast<T>().ToList();
                        SetDisplayExisting(result);
                        t.Dispose();

                        return result;
                    }
                    catch (Exception err)
                    {
                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a single entities for the Query selectd.
        /// </summary>
        /// <typeparam name="T">The type to be returned in the first.</typeparam>
        /// <param name="query">The actual query to return the first result.</param>
        /// <returns>Returns a single entity for the Type selected and filter.</returns>
        public static T GetFirstByQuery<T>(string query)
        {
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    IList<T> list = null;

                    try
                    {
                        list = null;
                        // Materialises every match and then takes the first one, with no row limit
                        // applied. Entities returned here are not flagged as existing.
                        list = s.CreateQuery(query).List().Cast<T>().ToList();

                        t.Dispose();

                        if (list == null || list.Count == 0)
                        {
                            // An empty result gives default(T), which is null for entity classes.
                            // The method does not throw.
                            return default(T);
                        }
                        else
                        {
                            return list.First();
                        }
                    }
                    catch (Exception err)
                    {
                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Sets DisplayingExistingRecord on every element that derives from EntityBase. Other
        /// elements, such as projection values, are left as they are.
        /// </summary>
        private static void SetDisplayExisting<T>(IList<T> list)
        {
            foreach (T item in list)
            {
                var element = item as object;

                if (element is EntityBase)
                {
                    ((EntityBase)element).DisplayingExistingRecord = true;
                }
            }
        }

        /// <summary>
        /// Executes SQL as query against the database.
        /// </summary>
        /// <param name="query"></param>
        public static void ExecuteSQLQuery(string query)
        {
            // Runs native SQL for its side effects inside a committed transaction. A failure rolls
            // back and rethrows.
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction())
                {
                    try
                    {
                        // ExecuteUpdate returns the number of affected rows, and this method
                        // discards it.
                        s.CreateSQLQuery(query).ExecuteUpdate();
                        t.Commit();
                    }
                    catch (Exception err)
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }

                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        if (t != null)
                        {
                            t.Dispose();
                        }

                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the results as an array of objects as a list
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static IList ReturnSQLResults(string query)
        {
            // Returns native SQL rows as NHibernate yields them. With several selected columns,
            // each element is an object array in select-list order.
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction())
                {
                    try
                    {
                        IList result = s.CreateSQLQuery(query).List();
                        t.Commit();

                        return result;
                    }
                    catch (Exception err)
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }

                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        if (t != null)
                        {
                            t.Dispose();
                        }

                        s.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Converts the results to a table.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static DataTable ReturnSQLResultsAsDataTable(string query)
        {
            // Turns native SQL rows into a DataTable named SqlResults whose columns are numbered
            // by position. It returns null when the query yields no rows.
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction())
                {
                    try
                    {
                        IList result = s.CreateSQLQuery(query).List();
                        t.Commit();

                        if (result.Count > 0)
                        {
                            // The first row sets the column count, so every row must be an object
                            // array at least that long.
                            object[] cols = result[0] as object[] ?? new object[] { result[0] };
                            DataTable table = new DataTable("SqlResults");

                            int i = 0;
                            foreach (var item in cols)
                            {
                                // Columns get positional names, because native results carry no
                                // names here. A row of three values gives Col0, Col1 and Col2, all
                                // accepting DBNull.
                                var column = new DataColumn("Col" + i) { AllowDBNull = true };
                                table.Columns.Add(column);
                                i++;
                            }

                            // Each row is copied value by value into the matching positional
                            // column. Index i restarts at 0 for every row.
                            foreach (object rowItem in result)
                            {
                                object[] rows = rowItem as object[] ?? new object[] { rowItem };
                                DataRow row = table.NewRow();
                                i = 0;
                                foreach (DataColumn item in table.Columns)
                                {
                                    row[item.ColumnName] = rows[i];
                                    i++;
                                }

                                table.Rows.Add(row);
                            }

                            return table;
                        }
                        else
                        {
                            // No rows gives null rather than an empty table, so callers must check
                            // before reading Columns.
                            return null;
                        }
                    }
                    catch (Exception err)
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }

                        EventLogHelper.Entry(err.Message, EventLogEntryType.Error);
                        throw err;
                    }
                    finally
                    {
                        if (t != null)
                        {
                            t.Dispose();
                        }

                        s.Close();
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Checks to see if derived class has validated correctly.
        /// </summary>
        /// <returns></returns>
        public virtual bool Required()
        {
            // Ensure that within the derived class implementation the required work is done and returns true.
            if (!CheckRequired())
                return false;
            else
                return true;
        }


        /// <summary>
        /// Returns the friendly name of a data connector
        /// </summary>
        /// <returns></returns>
        public virtual string GetEntityFriendlyName()
        {
            // Matches attribute classes by simple type name and returns the first
            // DataSourceAttribute or DestinationAttribute found. Without either attribute, the
            // result is an empty string.
            foreach (var customAttribute in this.GetType().GetCustomAttributes(false))
            {
                if (customAttribute.GetType().Name == "DataSourceAttribute")
                {
                    return (customAttribute as DataSourceAttribute).FriendlyName;
                }
                if (customAttribute.GetType().Name == "DestinationAttribute")
                {
                    return (customAttribute as DestinationAttribute).FriendlyName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Serialises object into XML and returns string
        /// </summary>
        /// <returns></returns>
        public virtual string Serialise()
        {
            try
            {
                // Every connector type and generic type is registered as a known type, so derived
                // classes in object graphs can be written and read back.
                List<Type> allTypes = SessionFactory.GetConnectors().AllConnectorTypes();
                allTypes.AddRange(SessionFactory.GetConnectors().GetGenericTypes());

                DataContractSerializer ser = new DataContractSerializer(this.GetType(), allTypes);

                using (MemoryStream ms = new MemoryStream())
                {
                    ser.WriteObject(ms, this);
                    // WriteObject leaves the stream position at the end. Without rewinding,
                    // ReadToEnd would return an empty string.
                    ms.Seek(0, SeekOrigin.Begin);
                    string xmlString;
                    using (StreamReader sr = new StreamReader(ms))
                    {
                        xmlString = sr.ReadToEnd();
                    }
                    return xmlString;
                }
            }
            catch (Exception)
            {
                // Any serialisation failure gives an empty string instead of an exception, so
                // callers must treat empty as failure.
                return string.Empty;
            }
        }

        /// <summary>
        /// Serialises object into XML and returns string
        /// </summary>
        /// <returns></returns>
        public virtual string Serialise(List<Type> types)
        {
            try
            {
                // Only the caller-supplied types are known. A graph that contains any other
                // derived type fails and returns an empty string.
                DataContractSerializer ser = new DataContractSerializer(this.GetType(), types);

                using (var ms = new MemoryStream())
                {
                    ser.WriteObject(ms, this);
                    ms.Seek(0, SeekOrigin.Begin);
                    var xmlString = "";                    
                    using (var sr = new StreamReader(ms))
                    {
                        xmlString = sr.ReadToEnd();
                    }
                    return xmlString;
                }
            }
            catch (Exception)
            {                
                return string.Empty;
            }
            
        }

        /// <summary>
        /// Deseralise XML into object
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public static T Deserialise<T>(string xmlString)
        {
            // The known-type list must match the one Serialise uses, or XML written there cannot
            // be read back here.
            List<Type> allTypes = SessionFactory.GetConnectors().AllConnectorTypes();
            allTypes.AddRange(SessionFactory.GetConnectors().GetGenericTypes());

            DataContractSerializer ser = new DataContractSerializer(typeof(T), allTypes);
            using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlString)))
            {
                var result = (T)ser.ReadObject(ms);

                // Decrypt any required properties
                foreach (var prop in result.GetType().GetProperties().Where(x => Attribute.IsDefined(x, typeof(EncryptionAttribute), false)).ToArray())
                {
                    try
                    {
                        // Each property marked with EncryptionAttribute directly on itself
                        // (inherited marks are not looked up) is replaced by the AES-decrypted
                        // form of its current value. The property must accept a string. A null
                        // value, or one that does not decrypt, is kept as it is.
                        var unencryptedVal = EncryptionHelper.DecryptStringAES((prop.GetValue(result, null).ToString()));
                        prop.SetValue(result, unencryptedVal, null);
                    }
                    catch (Exception)
                    {
                    }
                }
                
                return result;
            }
        }

        /// <summary>
        /// Deseralise XML into object
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public static T DeserialiseTest<T>(string xmlString)
        {
            // Registers only DataSourceColumn as a known type and skips decryption. Encrypted
            // properties come back exactly as stored.
            List<Type> allTypes = new List<Type> { typeof(DataSourceColumn) };

            DataContractSerializer ser = new DataContractSerializer(typeof(T), allTypes);
            using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlString)))
            {
                return (T)ser.ReadObject(ms);
            }
        }

        /// <summary>
        /// Gets formatted exception
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public string GetFullException(Exception ex)
        {
            // Joins the outer message and every inner message with newlines. Outer "Could not
            // save" with inner "Timeout" gives "Could not save\nTimeout".
            string errorMessage = ex.Message;
            Exception innerException = ex.InnerException;

            while (innerException != null)
            {
                errorMessage = errorMessage + Environment.NewLine + innerException.Message;

                innerException = innerException.InnerException;
            }

            return errorMessage;
        }

    }
}
