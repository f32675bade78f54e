/*
 * Keeps one process-wide registry that maps a session Guid to its NHibernate session factory,
 * setup, connector factory and impersonation pointer, and maps each username to its latest session
 * Guid. The static constructor builds the single instance exposed as Current. Every Add method
 * appends to Current's lists under one shared lock and returns Current, so calls can be chained.
 * Only the username list ever drops an entry; the per-session lists grow by appending and may hold
 * the same Guid more than once. A separate static dictionary caches session factories by string
 * key.
 */
using lanleRa.PelroTec.RemoteLoader;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class SessionFactoryContainer
    {
        #region Fields
        /// <summary>
        /// Shared by the static constructor and all Add methods, so changes to the lists never
        /// interleave across threads.
        /// </summary>
        private static object padlock = new object();
        private static IDictionary<string, ISessionFactory> _sessionFactoryCache;
        #endregion

        #region Properties
        /// <summary>
        /// These are lists of pairs rather than dictionaries, so nothing rejects a repeated Guid
        /// key.
        /// </summary>
        internal List<KeyValuePair<Guid, ISessionFactory>> SessionFactories { get; private set; }
        internal List<KeyValuePair<Guid, SetupInstance>> SessionSetups { get; private set; }
        internal List<KeyValuePair<Guid, ConnectorFactory>> SessionConnectors { get; private set; }
        internal List<KeyValuePair<Guid, IntPtr>> SessionImpersonators { get; private set; }
        internal List<KeyValuePair<String, Guid>> SessionUsers { get; private set; }

        public static SessionFactoryContainer Current { get; private set; }
        public static IDictionary<string, ISessionFactory> SessionFactoryCache
        {
            get
            {
                // Created on first read; later reads return the same dictionary.
                if (_sessionFactoryCache == null)
                    lock (typeof(SessionFactoryContainer))
                    {
                        if (_sessionFactoryCache == null)
                            _sessionFactoryCache = new Dictionary<string, ISessionFactory>();
                    }
                return _sessionFactoryCache;
            }
        }
        #endregion

        #region Constructors
        static SessionFactoryContainer()
        {
            lock (padlock)
            {
                Current = new SessionFactoryContainer();
            }
        }
        /// <summary>
        /// Private, so the instance built by the static constructor is the only one.
        /// </summary>
        private SessionFactoryContainer() 
        {
            this.SessionFactories = new List<KeyValuePair<Guid, ISessionFactory>>();
            this.SessionSetups = new List<KeyValuePair<Guid, SetupInstance>>();
            this.SessionConnectors = new List<KeyValuePair<Guid, ConnectorFactory>>();
            this.SessionImpersonators = new List<KeyValuePair<Guid, IntPtr>>();
            this.SessionUsers = new List<KeyValuePair<string, Guid>>();
        }
        #endregion

        #region Methods
        public SessionFactoryContainer Add(Guid key, ISessionFactory sessionFactory)
        {
            lock (padlock)
            {
                // Writes to Current rather than this, which is the same object because the
                // constructor is private.
                SessionFactoryContainer.Current.SessionFactories.Add(new KeyValuePair<Guid, ISessionFactory>(key, sessionFactory));
                return SessionFactoryContainer.Current;
            }
        }

        public SessionFactoryContainer AddConnectors(Guid key, ConnectorFactory connectors)
        {
            lock (padlock)
            {
                SessionFactoryContainer.Current.SessionConnectors.Add(new KeyValuePair<Guid, ConnectorFactory>(key, connectors));
                return SessionFactoryContainer.Current;
            }
        }

        public SessionFactoryContainer AddSetup(Guid key, SetupInstance setup = null)
        {
            lock (padlock)
            {
                SessionFactoryContainer.Current.SessionSetups.Add(new KeyValuePair<Guid, SetupInstance>(key, setup));
                return SessionFactoryContainer.Current;
            }
        }

        public SessionFactoryContainer AddImpersonators(Guid key, IntPtr ptr)
        {
            lock (padlock)
            {
                SessionFactoryContainer.Current.SessionImpersonators.Add(new KeyValuePair<Guid, IntPtr>(key, ptr));
                return SessionFactoryContainer.Current;
            }
        }

        public SessionFactoryContainer AddUserSession(Guid key, string username)
        {
            lock (padlock)
            {
                // With ("u1", G1) stored, AddUserSession(G2, "u1") removes that pair and appends
                // ("u1", G2); entries for G1 in the other lists are left in place.
                if (SessionFactoryContainer.Current.SessionUsers.Any(t => t.Key == username))
                {
                    var session = SessionFactoryContainer.Current.SessionUsers.First(t => t.Key == username);
                    SessionFactoryContainer.Current.SessionUsers.Remove(session);
                }
                SessionFactoryContainer.Current.SessionUsers.Add(new KeyValuePair<string, Guid>(username, key));
                return SessionFactoryContainer.Current;
            }
        }
        #endregion
    }
}
