/*
 * Stands in for Windows accounts (System.DirectoryServices.AccountManagement, which Mono does not
 * ship): PrincipalContext with the members the WCF service's SecurityHelper calls. The accounts are
 * the lines of a users list, the file that the host's appSettings key WindowsUsersFile names (a
 * relative path is taken from the application's folder), each line [DOMAIN\]name:password; lines
 * starting with # are comments. Names and domains compare without case, passwords with case. A
 * line without a domain is an account of every context; a line with one belongs to the context of
 * that domain (or to a context that names none, where the server picks the domain).
 */
using System;
using System.Configuration;
using System.IO;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine,
        Domain,
        ApplicationDirectory
    }

    public class PrincipalContext : IDisposable
    {
        public const string UsersFileSetting = "WindowsUsersFile";

        private readonly string _name;

        public PrincipalContext(ContextType contextType)
            : this(contextType, null)
        {
        }

        public PrincipalContext(ContextType contextType, string name)
        {
            ContextType = contextType;
            _name = string.IsNullOrEmpty(name) ? null : name;
        }

        public ContextType ContextType { get; private set; }

        public string Name
        {
            get { return _name; }
        }

        public bool ValidateCredentials(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName))
                return false;

            string file = ConfigurationManager.AppSettings[UsersFileSetting];
            if (string.IsNullOrEmpty(file))
                throw new InvalidOperationException("The users list of the Windows accounts stand-in is not set (appSettings " + UsersFileSetting + ").");
            file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);

            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                int colon = line.IndexOf(':');
                if (colon < 0)
                    continue;
                string account = line.Substring(0, colon).Trim();
                string domain = null;
                int slash = account.LastIndexOf('\\');
                if (slash >= 0)
                {
                    domain = account.Substring(0, slash);
                    account = account.Substring(slash + 1);
                }
                if (string.Equals(account, userName, StringComparison.OrdinalIgnoreCase) &&
                    (domain == null || _name == null || string.Equals(domain, _name, StringComparison.OrdinalIgnoreCase)))
                    return line.Substring(colon + 1) == (password ?? string.Empty);
            }
            return false;
        }

        public void Dispose()
        {
        }
    }
}
