/*
 * Provides lookup and teardown over the shared SessionFactoryContainer.Current store. The store
 * holds NHibernate session factories, connector factories, setup instances and impersonation
 * handles, each keyed by a client Guid, plus a map from Windows user names to those Guids. The
 * parameterless getters resolve a key in a fixed order: the current PelroTecPrincipal's
 * ClientId, then the Guid mapped to the current Windows identity's name, then Guid.Empty as a
 * default entry. The Guid overloads skip that order and look up one key directly. DisposeSession
 * removes a key's entries from all four keyed lists and passes its impersonation handle to
 * CloseHandle.
 */
#region Namespace references

using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using lanleRa.PelroTec.Engine.Security;

#endregion

namespace lanleRa.PelroTec.Engine
{
    public static class SessionFactory
    {
        /// <summary>
        /// Win32 CloseHandle, used here only to release the impersonation token handles stored per
        /// key; every caller below ignores its bool result.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// True only when a setup entry exists for the key, so a key holding just a session factory
        /// or connector still yields false.
        /// </summary>
        public static bool Exists(Guid key)
        {
            return (GetSetup(key) != null);
        }

        /// <summary>
        /// Each counter returns the raw number of entries in its list, so duplicate keys and the
        /// Guid.Empty default entry are all counted.
        /// </summary>
        public static int GetSFCount()
        {
            return SessionFactoryContainer.Current.SessionFactories.Count();
        }

        public static int GetSPCount()
        {
            return SessionFactoryContainer.Current.SessionSetups.Count();
        }

        public static int GetUCount()
        {
            return SessionFactoryContainer.Current.SessionUsers.Count();
        }

        public static int GetImpCount()
        {
            return SessionFactoryContainer.Current.SessionImpersonators.Count();
        }

        public static int GetConCount()
        {
            return SessionFactoryContainer.Current.SessionConnectors.Count();
        }

        /// <summary>
        /// Returns null only when no step matches, including when there is no Guid.Empty entry.
        /// </summary>
        public static NHibernate.ISessionFactory GetSession()
        {
            PelroTecPrincipal principal = PelroTecPrincipal.Current;
            // A principal with no factory under its ClientId does not end the search, and control
            // falls through to the Windows user step. With duplicate keys, First picks the
            // earliest entry.
            if (principal != null && SessionFactoryContainer.Current.SessionFactories.Any(t => t.Key == principal.ClientId))
                return SessionFactoryContainer.Current.SessionFactories.First(t => t.Key == principal.ClientId).Value;
            WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
            if (windowsIdentity != null)
            {
                String key = windowsIdentity.Name;
                // The Windows name only maps to a Guid, and that Guid must itself own a factory.
                // For example, a name mapped to Guid G with no factory under G returns the
                // Guid.Empty factory, or null if there is none.
                if (SessionFactoryContainer.Current.SessionUsers.Any(t => t.Key == key))
                {
                    Guid guid = SessionFactoryContainer.Current.SessionUsers.First(t => t.Key == key).Value;
                    if (SessionFactoryContainer.Current.SessionFactories.Any(t => t.Key == guid))
                        return SessionFactoryContainer.Current.SessionFactories.First(t => t.Key == guid).Value;
                }
            }
            return SessionFactoryContainer.Current.SessionFactories.Any(t => t.Key == Guid.Empty) ? SessionFactoryContainer.Current.SessionFactories.First(t => t.Key == Guid.Empty).Value : null;
        }

        /// <summary>
        /// Direct lookup with no fallback, so an unknown key, including one whose entries were
        /// disposed, gives null.
        /// </summary>
        public static NHibernate.ISessionFactory GetSession(Guid key)
        {
            return SessionFactoryContainer.Current.SessionFactories.Any(t => t.Key == key) ? SessionFactoryContainer.Current.SessionFactories.First(t => t.Key == key).Value : null;
        }

        /// <summary>
        /// Applies the same three-step resolution as GetSession to the connector list. Each list is
        /// resolved separately, so one caller's factory and connector can come from different steps
        /// when the lists hold different keys.
        /// </summary>
        public static ConnectorFactory GetConnectors()
        {
            PelroTecPrincipal principal = PelroTecPrincipal.Current;
            if (principal != null && SessionFactoryContainer.Current.SessionConnectors.Any(t => t.Key == principal.ClientId))
                return SessionFactoryContainer.Current.SessionConnectors.First(t => t.Key == principal.ClientId).Value;
            WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
            if (windowsIdentity != null)
            {
                String key = windowsIdentity.Name;
                if (SessionFactoryContainer.Current.SessionUsers.Any(t => t.Key == key))
                {
                    Guid guid = SessionFactoryContainer.Current.SessionUsers.First(t => t.Key == key).Value;
                    if (SessionFactoryContainer.Current.SessionConnectors.Any(t => t.Key == guid))
                        return SessionFactoryContainer.Current.SessionConnectors.First(t => t.Key == guid).Value;
                }
            }
            return SessionFactoryContainer.Current.SessionConnectors.Any(t => t.Key == Guid.Empty) ? SessionFactoryContainer.Current.SessionConnectors.First(t => t.Key == Guid.Empty).Value : null;
        }

        public static ConnectorFactory GetConnectors(Guid key)
        {
            return SessionFactoryContainer.Current.SessionConnectors.Any(t => t.Key == key) ? SessionFactoryContainer.Current.SessionConnectors.First(t => t.Key == key).Value : null;
        }

        /// <summary>
        /// Applies the same three-step resolution to the setup list.
        /// </summary>
        public static SetupInstance GetSetup()
        {
            PelroTecPrincipal principal = PelroTecPrincipal.Current;
            if (principal != null && SessionFactoryContainer.Current.SessionSetups.Any(t => t.Key == principal.ClientId))
                return SessionFactoryContainer.Current.SessionSetups.First(t => t.Key == principal.ClientId).Value;
            WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
            if (windowsIdentity != null)
            {
                String key = windowsIdentity.Name;
                if (SessionFactoryContainer.Current.SessionUsers.Any(t => t.Key == key))
                {
                    Guid guid = SessionFactoryContainer.Current.SessionUsers.First(t => t.Key == key).Value;
                    if (SessionFactoryContainer.Current.SessionSetups.Any(t => t.Key == guid))
                        return SessionFactoryContainer.Current.SessionSetups.First(t => t.Key == guid).Value;
                }
            }
            return SessionFactoryContainer.Current.SessionSetups.Any(t => t.Key == Guid.Empty) ? SessionFactoryContainer.Current.SessionSetups.First(t => t.Key == Guid.Empty).Value : null;
        }

        public static SetupInstance GetSetup(Guid key)
        {
            return SessionFactoryContainer.Current.SessionSetups.Any(t => t.Key == key) ? SessionFactoryContainer.Current.SessionSetups.First(t => t.Key == key).Value : null;
        }

        /// <summary>
        /// IntPtr.Zero signals that no handle is stored, so a missing key and a stored zero handle
        /// look the same to callers.
        /// </summary>
        public static IntPtr GetImpersonateUser(Guid key)
        {
            return SessionFactoryContainer.Current.SessionImpersonators.Any(t => t.Key == key) ? SessionFactoryContainer.Current.SessionImpersonators.First(t => t.Key == key).Value : IntPtr.Zero;
        }

        public static IntPtr GetImpersonateUser(string key)
        {
            Guid sessionkey;
            // A string that is not a Guid, such as "abc", returns IntPtr.Zero without reading the
            // store.
            if (Guid.TryParse(key, out sessionkey))
            {
                return SessionFactoryContainer.Current.SessionImpersonators.Any(t => t.Key == sessionkey) ? SessionFactoryContainer.Current.SessionImpersonators.First(t => t.Key == sessionkey).Value : IntPtr.Zero;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Resolves the key like the getters, but stops at the first step whose identity is
        /// present, not at the first step that has entries.
        /// </summary>
        public static void DisposeSession()
        {
            PelroTecPrincipal principal = PelroTecPrincipal.Current;
            // Once a principal exists, the method returns here even if its ClientId owns nothing,
            // so Windows-user and default entries are left in place.
            if (principal != null)
            {
                if (SessionFactoryContainer.Current.SessionSetups.Any(t => t.Key == principal.ClientId))
                    SessionFactoryContainer.Current.SessionSetups.RemoveAll(t => t.Key == principal.ClientId);
                if (SessionFactoryContainer.Current.SessionConnectors.Any(t => t.Key == principal.ClientId))
                    SessionFactoryContainer.Current.SessionConnectors.RemoveAll(t => t.Key == principal.ClientId);
                if (SessionFactoryContainer.Current.SessionFactories.Any(t => t.Key == principal.ClientId))
                    SessionFactoryContainer.Current.SessionFactories.RemoveAll(t => t.Key == principal.ClientId);
                // The handle is read from the list, so it must be closed before RemoveAll runs.
                // With duplicate keys, only the first matching handle is closed while RemoveAll
                // drops every match.
                if (SessionFactoryContainer.Current.SessionImpersonators.Any(t => t.Key == principal.ClientId))
                {
                    CloseHandle(SessionFactoryContainer.Current.SessionImpersonators.First(t => t.Key == principal.ClientId).Value);
                    SessionFactoryContainer.Current.SessionImpersonators.RemoveAll(t => t.Key == principal.ClientId);
                }
                return;
            }
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            // The SessionUsers mapping itself is not removed, so the Windows name still maps to
            // the Guid after disposal.
            if (identity != null && SessionFactoryContainer.Current.SessionUsers.Any(t => t.Key == identity.Name))
            {
                Guid key = SessionFactoryContainer.Current.SessionUsers.First(t => t.Key == identity.Name).Value;
                if (SessionFactoryContainer.Current.SessionSetups.Any(t => t.Key == key))
                    SessionFactoryContainer.Current.SessionSetups.RemoveAll(t => t.Key == key);
                if (SessionFactoryContainer.Current.SessionConnectors.Any(t => t.Key == key))
                    SessionFactoryContainer.Current.SessionConnectors.RemoveAll(t => t.Key == key);
                if (SessionFactoryContainer.Current.SessionFactories.Any(t => t.Key == key))
                    SessionFactoryContainer.Current.SessionFactories.RemoveAll(t => t.Key == key);
                if (SessionFactoryContainer.Current.SessionImpersonators.Any(t => t.Key == key))
                {
                    CloseHandle(SessionFactoryContainer.Current.SessionImpersonators.First(t => t.Key == key).Value);
                    SessionFactoryContainer.Current.SessionImpersonators.RemoveAll(t => t.Key == key);
                }
                return;
            }
            // Reached only with no principal and no mapped Windows name. It releases the
            // Guid.Empty entries the getters fall back to, so later fallback lookups return null
            // or IntPtr.Zero until a new default is stored.
            if (SessionFactoryContainer.Current.SessionSetups.Any(t => t.Key == Guid.Empty))
                SessionFactoryContainer.Current.SessionSetups.RemoveAll(t => t.Key == Guid.Empty);
            if (SessionFactoryContainer.Current.SessionConnectors.Any(t => t.Key == Guid.Empty))
                SessionFactoryContainer.Current.SessionConnectors.RemoveAll(t => t.Key == Guid.Empty);
            if (SessionFactoryContainer.Current.SessionFactories.Any(t => t.Key == Guid.Empty))
                SessionFactoryContainer.Current.SessionFactories.RemoveAll(t => t.Key == Guid.Empty);
            if (SessionFactoryContainer.Current.SessionImpersonators.Any(t => t.Key == Guid.Empty))
            {
                CloseHandle(SessionFactoryContainer.Current.SessionImpersonators.First(t => t.Key == Guid.Empty).Value);
                SessionFactoryContainer.Current.SessionImpersonators.RemoveAll(t => t.Key == Guid.Empty);
            }
        }

        /// <summary>
        /// Releases one key directly without identity resolution, and an unknown key changes
        /// nothing.
        /// </summary>
        public static void DisposeSession(Guid key)
        {
            if (SessionFactoryContainer.Current.SessionSetups.Any(t => t.Key == key))
                SessionFactoryContainer.Current.SessionSetups.RemoveAll(t => t.Key == key);
            if (SessionFactoryContainer.Current.SessionConnectors.Any(t => t.Key == key))
                SessionFactoryContainer.Current.SessionConnectors.RemoveAll(t => t.Key == key);
            if (SessionFactoryContainer.Current.SessionFactories.Any(t => t.Key == key))
                SessionFactoryContainer.Current.SessionFactories.RemoveAll(t => t.Key == key);
            if (SessionFactoryContainer.Current.SessionImpersonators.Any(t => t.Key == key))
            {
                // Any exception from the native call is swallowed, so the impersonator entry below
                // is still removed.
                try
                {
                    CloseHandle(SessionFactoryContainer.Current.SessionImpersonators.First(t => t.Key == key).Value);
                }
                catch
                {
                }
                SessionFactoryContainer.Current.SessionImpersonators.RemoveAll(t => t.Key == key);
            }
        }
    }
}
