/*
 * Installs the fixed set of system global variables, creating each one by name when it is absent
 * and updating it when it exists. Each variable is handled on its own: a failure is recorded as a
 * message and the remaining variables still run. The message list is static and never cleared
 * here, so messages from earlier calls in the same process accumulate until a caller resets
 * ErrorMessages.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine {

    /// <summary>
    /// This class assists with the creation of PelroTec system global settings during install
    /// </summary>
    public class InstallGlobalVariables {
        /// <summary>
        /// Shared by every call in the process; nothing in this class empties it.
        /// </summary>
        private static List<string> _errorMessages = new List<string>();

        /// <summary>
        /// Returns a list of all the error messages resulting from the setup process
        /// </summary>
        public static List<string> ErrorMessages {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }

        /// <summary>
        /// Creates or updates all Global Variables used by core PelroTec
        /// </summary>
        public static void CreateSystemGlobalVariables() {
            //Configure Global Variables
            CreateGlobalVariable("GlobalMapID", String.Empty, true, false);
            // Each call saves independently and in order, so a failure partway through leaves the
            // variables before it saved.
            CreateGlobalVariable("GlobalMapDescription", String.Empty, true, false);
            CreateGlobalVariable("GlobalCompanyID", String.Empty, true, false);
            CreateGlobalVariable("GlobalRunDate", String.Empty, true, false);
            CreateGlobalVariable("GlobalRunNumber", String.Empty, true, false);
            CreateGlobalVariable("GlobalUserID", String.Empty, true, false);
            CreateGlobalVariable("GlobalRollingColumn", String.Empty, true, false);
            CreateGlobalVariable("GlobalLastError", String.Empty, true, false);
            CreateGlobalVariable("GlobalProcessCount", String.Empty, true, false);
            CreateGlobalVariable("GlobalSuccessCount", String.Empty, true, false);
            CreateGlobalVariable("GlobalErrorCount", String.Empty, true, false);
            CreateGlobalVariable("GlobalRunStarted", String.Empty, true, false);
            CreateGlobalVariable("GlobalRunEnded", String.Empty, true, false);
            CreateGlobalVariable("GlobalRunErrors", String.Empty, true, false);
            // From here on the variables are also flagged as user variables; rerunning the install
            // resets IsSystem and IsUser on existing rows to these values.
            CreateGlobalVariable("GlobalAdministratorAddress", String.Empty, true, true); //Email address
            CreateGlobalVariable("GlobalBCCAddress", String.Empty, true, true); //Email address
            CreateGlobalVariable("GlobalCCAddress", String.Empty, true, true); //Email address
            CreateGlobalVariable("GlobalToAddress", String.Empty, true, true); //Email address
            CreateGlobalVariable("GlobalFromAddress", String.Empty, true, true); //Email address
            CreateGlobalVariable("GlobalFilePath", String.Empty, true, true); //Email address data loads
            CreateGlobalVariable("GlobalFileName", String.Empty, true, true); //Email address data loads
            CreateGlobalVariable("GlobalMessage", String.Empty, true, true); //Email address data loads
            // A non-empty default only fills an empty stored value: an existing "0" in GBL_MANUAL
            // stays "0", while an empty one becomes "1".
            CreateGlobalVariable("GBL_MANUAL", "1", true, true);     //Manual task dependency value
            CreateGlobalVariable("GBL_SCHEDULED", "0", true, true);  //Scheduled task dependency value
            CreateGlobalVariable("GBL_EONEACCOUNTS", String.Empty, true, true);
        }

        /// <summary>
        /// Creates or updates a specific global variable using built in error handling
        /// </summary>
        /// <param name="name">Global variable name</param>
        /// <param name="defaultValue">Default value to set if missing</param>
        /// <param name="system">Boolean flag indicating if this is a system or parameter type of variable</param>
        /// <param name="user">Boolean flag indicating if the administrator can select this from a list</param>
        public static void CreateGlobalVariable(string name, string defaultValue, bool system, bool user) {
            // FindByName returns null both when no row matches and when its query fails, and
            // either way a new instance is created. Name and both flags are always overwritten.
            try {
                //if variable exists load it, otherwise create a new instance
                GlobalVariable variable = GlobalVariable.FindByName(name) ?? new GlobalVariable();
                variable.Name = name;
                variable.IsSystem = system;
                variable.IsUser = user;
                // The Value getter never returns null, so this only tests for empty text; a stored
                // "abc" is kept and an empty value takes defaultValue.
                variable.Value = (string.IsNullOrEmpty(variable.Value)) ? defaultValue : variable.Value;
                variable.Save();
            }
            catch (Exception ex) {
                // Only ex.Message is kept, prefixed with the variable name.
                _errorMessages.Add(String.Format("An error occurred while creating 'Global Variable' '{0}': {1}", name, ex.Message));
            }
        }
    }
}
