/*
 * Loads every GlobalVariable entity once at construction and answers all later lookups, updates
 * and filtered lists from that in-memory list, without querying again. Updates only change Value
 * on the loaded entities, and nothing here saves them. Lookups scan in list order and stop at the
 * first exact, case-sensitive name match, returning an empty string when none matches.
 * GetGlobalVariables overwrites Value with EncryptedValue on secure entries in the shared list, so
 * later reads of those entries see that text. Dispose clears and nulls the list, after which every
 * other method throws NullReferenceException.
 */
using System.Collections.Generic;
using System.Linq;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Global variables definitions
    /// </summary>
    public class GlobalVariables
    {
        /// <summary>
        /// Shared by every method. It is filled once in the constructor and set to null by Dispose.
        /// </summary>
        private IList<GlobalVariable> _variables;

        /// <summary>
        /// Constructor
        /// </summary>
        public GlobalVariables()
        {
            // This is the only load, and no method here reloads it.
            _variables = EntityBase.GetList<GlobalVariable>();
        }

        /// <summary>
        /// Update the value of a user Global Variable
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void UpdateUserGlobalVariable(string name, object value)
        {
            // ToList copies the filtered entries first, so the loop works over a fixed set. Only
            // the first entry whose name matches exactly is changed, and an unknown name changes
            // nothing. value must not be null, since ToString is called on it.
            foreach (var entry in _variables.Where(v => !v.IsSystem).ToList())
            {
                if (entry.Name != name) continue;
                entry.Value = value.ToString();
                break;
            }
        }

        /// <summary>
        /// Update the value of a secure Global Variable
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void UpdateSecureGlobalVariable(string name, object value)
        {
            // Works like the user update, but only entries that are secure and not system qualify.
            // A name that belongs to a non-secure variable is ignored.
            foreach (var entry in _variables.Where(v => !v.IsSystem && v.IsSecure).ToList())
            {
                if (entry.Name != name) continue;
                entry.Value = value.ToString();
                break;
            }
        }

        /// <summary>
        /// Update the value of a system Global Variable
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void UpdateSystemGlobalVariable(string name, string value)
        {
            foreach (var entry in _variables.Where(v => v.IsSystem).ToList())
            {
                if (entry.Name != name) continue;
                if (!entry.IsSystem) break;
                entry.Value = value;
                break;
            }
        }

        /// <summary>
        /// Get the value of the Global Variable
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetGlobalVariableValue(string name)
        {
            // A missing name and a variable whose value is empty both yield string.Empty, so
            // callers cannot tell them apart.
            foreach (var variable in _variables)
            {
                if (variable.Name == name)
                {
                    return variable.Value;
                }                
            }
            return string.Empty;
        }

        /// <summary>
        /// Encrypt Global Variable
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string EncryptSecureGlobalVariableValue(string name)
        {
            // Looks up by name as GetGlobalVariableValue does and passes the stored Value to
            // EncryptionHelper. An unknown name returns string.Empty without calling it.
            foreach (var variable in _variables)
            {
                if (variable.Name == name)
                {
                    return EncryptionHelper.EncryptText(variable.Value);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Decrypt Global Variable
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string DecryptSecureGlobalVariableValue(string name)
        {
            foreach (var variable in _variables)
            {
                if (variable.Name == name)
                {
                    return EncryptionHelper.DecryptText(variable.Value);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Return the list of Global Variables that are user-defined
        /// </summary>
        /// <returns></returns>
        public IList<GlobalVariable> GetUserGlobalVariables()
        {
            // Secure user variables are left out here; GetSecureUserGlobalVariables returns them
            // instead.
            return _variables.Where(t => t.IsUser && !t.IsSecure).ToList();
        }

        /// <summary>
        /// Return the list of Global Variables that are secure
        /// </summary>
        /// <returns></returns>
        public IList<GlobalVariable> GetSecureGlobalVariables()
        {
            return _variables.Where(t => t.IsSecure).ToList();
        }

        /// <summary>
        /// Return the list of Global Variables that are user-defined and secure
        /// </summary>
        /// <returns></returns>
        public IList<GlobalVariable> GetSecureUserGlobalVariables()
        {
            return _variables.Where(t => t.IsSecure && t.IsUser).ToList();
        }

        /// <summary>
        /// Return the list of Global Variables that are system-defined
        /// </summary>
        /// <returns></returns>
        public IList<GlobalVariable> GetSystemGlobalVariables()
        {
            // Selects every entry whose IsUser flag is false, whatever its IsSystem flag.
            return _variables.Where(t => !t.IsUser).ToList();
        }

        /// <summary>
        /// Return the list of Global Variables
        /// </summary>
        /// <returns></returns>
        public IList<GlobalVariable> GetGlobalVariables()
        {
            // Changes the cached entities in place: each secure entry's Value becomes its
            // EncryptedValue, and it stays that way for later calls on this instance.
            foreach (var variable in _variables)
            {
                if (variable.IsSecure)
                {
                    variable.Value = variable.EncryptedValue;
                }
            }

            // Returns a new list, but it holds the same entity objects as the cache.
            return _variables.ToList();
        }

        /// <summary>
        /// To dispose the resources
        /// </summary>
        public void Dispose()
        {
            // Clear empties the shared list object itself before the field is dropped.
            _variables.Clear();
            _variables = null;
        }
    }
}
