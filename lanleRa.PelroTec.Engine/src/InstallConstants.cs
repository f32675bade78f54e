/*
 * Seeds the Constant table with fixed lookup values. CreateConstants calls CreateConstant once per
 * id, and each call loads the Constant by id or creates a new one, sets its value and saves it.
 * Running it again updates existing rows in place instead of adding duplicates. A failing save
 * adds a message to the static ErrorMessages list, and the remaining constants are still created.
 */
using System;
using System.Collections.Generic;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Helper to initialize the install process.
    /// </summary>
    public static class InstallConstants
    {
        /// <summary>
        /// Kept apart from Install.ErrorMessages. Because it is static, it keeps growing across
        /// calls until a caller clears or replaces it.
        /// </summary>
        private static List<string> _errorMessages = new List<string>();

        /// <summary>
        /// List of error messages
        /// </summary>
        public static List<string> ErrorMessages
        {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }
        
        /// <summary>
        /// Create the constants
        /// </summary>
        public static void CreateConstants()
        {
            // Ids are the keys, so several ids can share a value; One, RMInvoice, PMInvoice and
            // Quote all return 1. If an id were listed twice, the later value would win.
            CreateConstant("Zero", "0");
            CreateConstant("One", "1");
            CreateConstant("True", "1");
            CreateConstant("False", "0");
            CreateConstant("Blank", "");

            CreateConstant("Two", "2");
            CreateConstant("Three", "3");
            CreateConstant("Four", "4");
            CreateConstant("Five", "5");
            CreateConstant("Six", "6");
            CreateConstant("Seven", "7");
            CreateConstant("Eight", "8");
            CreateConstant("Nine", "9");

            #region Receivables Invoice Types

            CreateConstant("RMInvoice", "1");
            CreateConstant("RMDebitMemo", "3");
            CreateConstant("RMFinanceCharge", "4");
            CreateConstant("RMService", "5");
            CreateConstant("RMWarranty", "6");
            CreateConstant("RMCreditMemo", "7");
            CreateConstant("RMReturn", "8");
            CreateConstant("RMCashReceipt", "9");

            #endregion

            #region Payables Invoice Types

            CreateConstant("PMInvoice", "1");
            CreateConstant("PMReturn", "4");
            CreateConstant("PMCreditMemo", "5");

            #endregion

            #region Sales Document Type

            CreateConstant("Quote", "1");
            CreateConstant("Order", "2");
            CreateConstant("Invoice", "3");
            CreateConstant("BackOrder", "4");
            CreateConstant("Return", "5");
            CreateConstant("FulfillmentOrder", "6");

            #endregion

            #region Cost Transaction IDs

            CreateConstant("CostTrx_ID_Timesheet", "TS");
            CreateConstant("CostTrx_ID_Employeelog", "EL");
            CreateConstant("CostTrx_ID_Purchasemat", "VI");
            CreateConstant("CostTrx_ID_Miscog", "ML");
            CreateConstant("CostTrx_ID_Employeeexp", "EE");
            #endregion

            #region Master Types

            CreateConstant("MasterType_Customer", "CUS");
            CreateConstant("MasterType_Item", "ITM");
            CreateConstant("MasterType_Vendor", "VEN");
            CreateConstant("MasterType_Company", "CMP");
            CreateConstant("MasterType_Salesperson", "SLP");
            CreateConstant("MasterType_Employee", "EMP");
            #endregion
        }

        /// <summary>
        /// Create a constant
        /// </summary>
        public static void CreateConstant(string id, string value)
        {
            try
            {
                // A null from GetById means the id is new. Id is set in both cases, so a new
                // Constant gets the requested key.
                var constant = Constant.GetById(id) ?? new Constant();
                constant.Id = id;
                constant.ReturnValue = value;
                constant.Save();
            }
            catch (Exception ex)
            {
                // Catching the error lets CreateConstants go on to the next id, and the message
                // keeps the id so the failing one can be found.
                _errorMessages.Add(string.Format("An error occurred while creating 'Constant' '{0}': {1}", id, ex.Message));
            }           
        }
    }
}
