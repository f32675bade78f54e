/*
 * Registers the namespaces that compiled scripts may use, each paired with the assembly that
 * contains it. Each entry is saved as a ScriptNamespace record flagged as a system entry.
 * CreateScriptNamespaces runs a fixed sequence of single-entry saves. A failure is caught and
 * appended to the static ErrorMessages list, so the remaining entries are still saved.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    // This class sets all available namespaces needed by the script assembler to compile ok.
    public class InstallNamespaces
    {
        #region Properties

        /// <summary>
        /// Shared across all calls and never cleared by this class, so messages from earlier runs
        /// stay until a caller resets the list.
        /// </summary>
        private static List<string> _errorMessages = new List<string>();
        /// <summary>
        /// Gets or sets the message(s), if any, placed in here that occurred 
        /// while attempting to create the needed script namespaces.
        /// </summary>
        public static List<string> ErrorMessages
        {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the default installation script namespaces for each output type.
        /// </summary>
        public static void CreateScriptNamespaces()
        {
            CreateScriptNamespace("System", "System");
            // The second argument is the assembly, not a parent namespace. System.IO is listed
            // under the System assembly, and System.Data.SqlClient below it under System.Data.
            CreateScriptNamespace("System.IO", "System");
            CreateScriptNamespace("System.Windows.Forms", "System.Windows.Forms");
            CreateScriptNamespace("System.Data", "System.Data");
            CreateScriptNamespace("System.Data.SqlClient", "System.Data");
            CreateScriptNamespace("System.Xml", "System.Xml");
            CreateScriptNamespace("lanleRa.PelroTec.Engine", "lanleRa.PelroTec.Engine");
            CreateScriptNamespace("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the creation of the individual script namespace entries.
        /// </summary>
        /// <param name="nameSpace">The namespace to create</param>
        /// <param name="path">The assembly path the namespace is located in</param>
        private static void CreateScriptNamespace(string nameSpace, string path)
        {
            try
            {
                // Unlike the other installers, there is no lookup by name first. Every call builds
                // a new entity and saves it, so how Save treats an existing namespace string
                // decides what a rerun does.
                var namespacePath = new ScriptNamespace
                                    {
                                        AssemblyPath = path,
                                        IsSystem = true,
                                        NamespaceString = nameSpace
                                    };
                namespacePath.Save();
            }
            catch (Exception ex)
            {
                _errorMessages.Add(
                    string.Format("An error occurred while creating 'Script Namespace' " +
                    "'{0}': {1}", nameSpace, ex.Message)
                    );
            }
        }

        #endregion
    }
}
