/*
 * Groups installer actions on connectors and on the map model. Per-connector failures go into an
 * instance ErrorMessages list, unlike the static lists the other installer classes use.
 * DeRigisterTriggers walks every registered connector and asks only the set-up ones to drop their
 * real-time triggers. UpgradeModel passes a company id on to UpgradeHelper.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class Installer
    {
        #region Properties

        private List<string> _errorMessages = new List<string>();
        /// <summary>
        /// Gets or sets the message(s), if any, placed in here that occurred 
        /// while attempting to install object(s).
        /// </summary>
        public List<string> ErrorMessages
        {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// De-registers the real-time triggers of every registered connector
        /// that is set up.
        /// </summary>
        public bool DeRigisterTriggers()
        {
            var success = true;
            foreach (Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                // The try sits inside the loop, so one connector's failure is logged and the
                // remaining connectors are still processed. The message shows the connector
                // through its ToString text.
                try
                {
                    if (connector.IsConnectorSetUp())
                    {
                        connector.DeRegisterRealtimeTriggers();
                    }
                }
                catch (Exception ex)
                {
                    success = false;
                    _errorMessages.Add(
                        string.Format("An error occurred while De-Registering 'Connector' " +
                        "'{0}': {1}", connector, ex.Message)
                        );
                }

            }

            return success;
        }

        public bool InstallCRMTracking()
        {
            return false;
        }

        public bool UpgradeModel(string companyID)
        {
            // Exceptions from the upgrade are not caught here and reach the caller.
            UpgradeHelper.StartUpgrade_Maps(companyID);
            return true;
        }

        #endregion
    }
}
