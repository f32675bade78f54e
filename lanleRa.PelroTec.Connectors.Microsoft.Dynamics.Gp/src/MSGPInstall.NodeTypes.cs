/*
 * Writes every integration node type this connector knows into the setup store, one call per type,
 * and keeps the static _nodeTypes list in step with what was written. CreateNodeTypes is a fixed
 * script of CreateNodeType calls. Each call looks up the technical name in _nodeTypes through
 * GetNodeType, fills the found or new NodeType with the given number, display name, group and
 * database scope, and sends it to _session as an update or an insert. The lookup goes only through
 * _nodeTypes, so that list must already hold the stored types for them to be updated rather than
 * inserted. A type written once is appended to the list, so a second call with the same technical
 * name in the same run updates it instead of inserting it again.
 */
using System;
using lanleRa.PelroTec.Engine;
using NHibernate;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public static partial class MSGPInstall
    {

        /// <summary>
        /// Runs the whole catalogue as a fixed sequence of calls, grouped by Group.GroupId. Most
        /// numbers follow a block per group: bank 1xx, company 2xx, fixed assets 3xx, field service
        /// 4xx, ledger 5xx, inventory 6xx, lockbox 7xx, project 8xx, payables 9xx, purchasing 10xx,
        /// receivables 11xx, sales 12xx and payroll 13xx. Within a block the calls are not in
        /// numeric order. That order only decides the sequence in which new types are appended to
        /// _nodeTypes, because each call is matched to its entry by technical name. Every entry
        /// gets its group from its own GetByGroupNumber call.
        /// </summary>
        private static void CreateNodeTypes()
        {
            // Bank group, numbered 101 to 105. Like every entry up to the HR block, these use the
            // company database scope.
            CreateNodeType(101, "BRBankDepositsType", "Bank Deposits", GetByGroupNumber(Group.GroupId.BANK), NodeType.DatabaseOptions.Company);
            CreateNodeType(102, "BRDeleteBankDepositsType", "Delete Bank Deposits", GetByGroupNumber(Group.GroupId.BANK), NodeType.DatabaseOptions.Company);
            CreateNodeType(103, "BRPostBankDepositsType", "Post Bank Deposits", GetByGroupNumber(Group.GroupId.BANK), NodeType.DatabaseOptions.Company);
            CreateNodeType(104, "BRBankTransactionType", "Bank Transactions", GetByGroupNumber(Group.GroupId.BANK), NodeType.DatabaseOptions.Company);
            CreateNodeType(105, "BRBankTransactionVoidType", "Void Bank Transactions", GetByGroupNumber(Group.GroupId.BANK), NodeType.DatabaseOptions.Company);

            // The call for 205 comes before the call for 204. This has no effect on the result,
            // because CreateNodeType keys on the technical name, so 204 and 205 each land on their
            // own entry whatever the order.
            CreateNodeType(201, "CMPCreateBankType", "Banks", GetByGroupNumber(Group.GroupId.COMPANY), NodeType.DatabaseOptions.Company);
            CreateNodeType(202, "CMPCreateCountryType", "Countries", GetByGroupNumber(Group.GroupId.COMPANY), NodeType.DatabaseOptions.Company);
            CreateNodeType(203, "CMPCreditCardType", "Credit Cards", GetByGroupNumber(Group.GroupId.COMPANY), NodeType.DatabaseOptions.Company);
            CreateNodeType(205, "CMPShippingMethodType", "Shipping Methods", GetByGroupNumber(Group.GroupId.COMPANY), NodeType.DatabaseOptions.Company);
            CreateNodeType(204, "CMPInternetAddressType", "Internet Addresses", GetByGroupNumber(Group.GroupId.COMPANY), NodeType.DatabaseOptions.Company);


            // Field service types 401 to 404, called out of numeric order. As elsewhere, only the
            // technical name decides which stored entry each call writes.
            CreateNodeType(401, "FSServiceCallType", "Service Calls", GetByGroupNumber(Group.GroupId.FIELD_SERVICE), NodeType.DatabaseOptions.Company);
            CreateNodeType(404, "FSRTVType", "RTV", GetByGroupNumber(Group.GroupId.FIELD_SERVICE), NodeType.DatabaseOptions.Company);
            CreateNodeType(403, "FSRMAType", "RMA", GetByGroupNumber(Group.GroupId.FIELD_SERVICE), NodeType.DatabaseOptions.Company);
            CreateNodeType(402, "FSEquipmentType", "Equipment", GetByGroupNumber(Group.GroupId.FIELD_SERVICE), NodeType.DatabaseOptions.Company);


            // Fixed asset types 301 to 314, called in mixed order. If a display name here is
            // edited and the catalogue is run again, only that entry changes: GetNodeType finds it
            // by technical name and CreateNodeType overwrites all five fields.
            CreateNodeType(309, "FACreateInsuranceClassIDType", "Insurance Classes", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(303, "FACreateAssetClassIDType", "Asset Classes", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(311, "FACreateLocationIDType", "Locations", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(307, "FACreateBookIDType", "Books", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(312, "FACreatePhysicalLocationIDType", "Physical Locations", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(301, "FACreateAccountGroupType", "Account Groups", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(310, "FACreateLeaseCompanyType", "Lease Companies", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(313, "FACreateRetirementCodeType", "Retirement Codes", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(314, "FACreateStructureType", "Structures", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(308, "FACreateBookClassType", "Book Classes", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(304, "FACreateAssetInsuranceType", "Asset Insurance", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(305, "FACreateAssetLeaseType", "Asset Leases", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(302, "FACreateAssetIDType", "Assets", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(306, "FACreateAssetUserDataType", "Asset User Data", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            // Type 315 is written only when PostGP2010 is true. When the flag is false, this pass
            // neither inserts nor updates 315, so an entry already held in _nodeTypes keeps the
            // values it had.
            if (PostGP2010)
            {
                CreateNodeType(315, "FACreateAssetPurchaseType", "Asset Purchase", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            }

            // General ledger types 501 to 507. Accounts (501) is written after the allocation
            // types (505, 507), because nothing in CreateNodeType depends on one type being
            // written before another.
            CreateNodeType(505, "GLFixedAllocationAccountType", "Fixed Allocation Accounts", GetByGroupNumber(Group.GroupId.GL), NodeType.DatabaseOptions.Company);
            CreateNodeType(507, "GLVariableAllocationAccountType", "Variable Allocation Accounts", GetByGroupNumber(Group.GroupId.GL), NodeType.DatabaseOptions.Company);
            CreateNodeType(501, "GLAccountType", "Accounts", GetByGroupNumber(Group.GroupId.GL), NodeType.DatabaseOptions.Company);
            CreateNodeType(506, "GLTransactionType", "Transactions", GetByGroupNumber(Group.GroupId.GL), NodeType.DatabaseOptions.Company);
            CreateNodeType(504, "GLCheckbookMasterType", "Checkbooks", GetByGroupNumber(Group.GroupId.GL), NodeType.DatabaseOptions.Company);
            CreateNodeType(502, "GLCreateAccountCategoryType", "Account Categories", GetByGroupNumber(Group.GroupId.GL), NodeType.DatabaseOptions.Company);
            CreateNodeType(503, "GLCreateAccountCurrenciesType", "Account Currencies", GetByGroupNumber(Group.GroupId.GL), NodeType.DatabaseOptions.Company);

            // Inventory types 601 to 616. Each call is independent: a failure in one call stops
            // the run at that point, and the types before it are already written and listed.
            CreateNodeType(601, "IVItemMasterType", "Items", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(615, "IVInventoryTransactionType", "Inventory Transactions", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(614, "IVInventoryTransferType", "Inventory Transfers", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(603, "IVCreateItemCurrencyType", "Item Currencies", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(608, "IVMultibinBinToBinTransferType", "Multi-bin Transfers", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(611, "IVCreatePriceLevelType", "Price Levels", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(610, "IVCreatePriceGroupType", "Price Groups", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(616, "IVCreateUOFMScheduleType", "Unit of Measure Schedules", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(604, "IVCreateItemPriceListType", "Item Price Lists", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(612, "IVInventorySiteType", "Sites", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(606, "IVVendorItemType", "Item Types", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(607, "IVLotCategoryType", "Lot Categories", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(609, "IVCreatePlannerType", "Planners", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(613, "IVCreateSiteBinType", "Site Bins", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(605, "IVInventoryItemSiteType", "Item Sites", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);
            CreateNodeType(602, "IVCreateIVItemClassType", "Item Classes", GetByGroupNumber(Group.GroupId.INVENTORY), NodeType.DatabaseOptions.Company);

            // Lockbox types. Lockboxes (702) is called before its bank details (701); as
            // elsewhere, the call order does not link the two entries.
            CreateNodeType(702, "LBCreateLockboxType", "Lockboxes", GetByGroupNumber(Group.GroupId.LOCKBOX), NodeType.DatabaseOptions.Company);
            CreateNodeType(701, "LBCreateLockboxBankDetailsType", "Lockbox Bank Details", GetByGroupNumber(Group.GroupId.LOCKBOX), NodeType.DatabaseOptions.Company);

            // Payroll types 1301 to 1322. Display names need not be unique across groups.
            // "Locations" here (1316, UPRCreateLocationType) and in fixed assets (311,
            // FACreateLocationIDType) are separate entries because their technical names differ.
            CreateNodeType(1303, "UPRCreateDeductionType", "Deductions", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1304, "UPRCreateDepartmentType", "Departments", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1316, "UPRCreateLocationType", "Locations", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1319, "UPRCreatePositionType", "Positions", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1321, "UPRCreateSupervisorType", "Supervisors", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1322, "UPRCreateWorker_CompensationCodeType", "Worker's Compensation Codes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1320, "UPRCreateShiftCodeType", "Shift Codes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1318, "UPRCreatePayCodeType", "Pay Codes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1301, "UPRCreateBenefitType", "Benefits", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1308, "UPRCreateEmployeeClassType", "Employee Classes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1305, "UPRCreateEmployeeType", "Employees", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1314, "UPRDeleteEmployeeType", "Employee Types", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1306, "UPRCreateEmployeeAddressType", "Employee Addresses", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1313, "UPRCreateEmployeeTaxType", "Employee Taxes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1312, "UPRCreateEmployeeStateTaxType", "Employee State Taxes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1311, "UPRCreateEmployeePayCodeType", "Employee Pay Codes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1309, "UPRCreateEmployeeDeductionType", "Employee Deductions", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1307, "UPRCreateEmployeeBenefitType", "Employee Benefits", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1315, "UPRCreateLocalTaxType", "Local Taxes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1310, "UPRCreateEmployeeLocalTaxType", "Employee Local Taxes", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1317, "UPRManualTrxType", "Manual Transactions", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(1302, "UPRComputerTrxType", "Computer Transactions", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);

            // Project types 801 to 814. Every one is scoped to the company database and placed in
            // the project group from GetByGroupNumber.
            CreateNodeType(806, "PAEmployeeExpenseType", "Employee Expenses", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(814, "PATimeSheetsType", "Timesheets", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(807, "PAMiscLogExpenseType", "Miscellaneous Logs", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(802, "PAChangeOrderType", "Change Orders", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(805, "PAEquipmentLogTransactionType", "Equipment Logs", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(803, "PAContractsType", "Contracts", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(804, "PAContractBillingCycleType", "Contract Billing Cycles", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(801, "PAAccountsSetupType", "Accounts Setup", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(808, "PAProjectsType", "Projects", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(810, "PAProjectBillingCyclesType", "Project Billing Cycles", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(809, "PAProjectAccessListType", "Project Access", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(812, "PAProjectEquipmentListType", "Project Equipment", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(813, "PAProjectFeesType", "Project Fees", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);
            CreateNodeType(811, "PAProjectBudgetMasterType", "Project Budgets", GetByGroupNumber(Group.GroupId.PROJECT), NodeType.DatabaseOptions.Company);

            // Purchasing types 1001 to 1007, written in descending-then-mixed order. The order
            // does not matter for the stored values.
            CreateNodeType(1005, "POPTransactionType", "Purchase Orders", GetByGroupNumber(Group.GroupId.POP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1002, "POPEnterMatchInvoiceType", "Match Invoices", GetByGroupNumber(Group.GroupId.POP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1003, "POPReceivingsType", "Receivings", GetByGroupNumber(Group.GroupId.POP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1007, "POPDocumentVoidType", "Void Documents", GetByGroupNumber(Group.GroupId.POP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1006, "POPDocumentDeleteType", "Delete Documents", GetByGroupNumber(Group.GroupId.POP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1004, "POPtoSOPLinkRemoveType", "Remove Sales Order Link", GetByGroupNumber(Group.GroupId.POP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1001, "POPMapSitesType", "Map Sites", GetByGroupNumber(Group.GroupId.POP), NodeType.DatabaseOptions.Company);

            // Payables types 901 to 906. The display name "Scheduled Payments" also appears in
            // receivables (1113). The two stay separate because their technical names,
            // PMScheduledPaymentsType and RMScheduledPaymentsType, differ.
            CreateNodeType(904, "PMTransactionType", "Payables Transaction", GetByGroupNumber(Group.GroupId.PM), NodeType.DatabaseOptions.Company);
            CreateNodeType(906, "PMVendorAddressType", "Vendor Addresses", GetByGroupNumber(Group.GroupId.PM), NodeType.DatabaseOptions.Company);
            CreateNodeType(905, "PMVendorMasterType", "Vendors", GetByGroupNumber(Group.GroupId.PM), NodeType.DatabaseOptions.Company);
            CreateNodeType(903, "PMScheduledPaymentsType", "Scheduled Payments", GetByGroupNumber(Group.GroupId.PM), NodeType.DatabaseOptions.Company);
            CreateNodeType(902, "PMManualCheckType", "Manual Checks", GetByGroupNumber(Group.GroupId.PM), NodeType.DatabaseOptions.Company);
            CreateNodeType(901, "PMCreateBuyerType", "Buyers", GetByGroupNumber(Group.GroupId.PM), NodeType.DatabaseOptions.Company);

            // Receivables types 1101 to 1118, the largest company-scoped block besides payroll.
            // Create and delete variants such as customers and customer addresses are separate
            // entries with their own numbers and technical names.
            CreateNodeType(1101, "RMCashReceiptsType", "Cash Receipts", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1115, "RMTransactionType", "Receivables Transactions", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1116, "RMApplyType", "Apply Transactions", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1113, "RMScheduledPaymentsType", "Scheduled Payments", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1118, "RMVoidTransactionType", "Void Transactions", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1117, "RMUnapplyTransactionType", "Unapply Transactions", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1107, "RMDeleteCustomerType", "Delete Customers", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1112, "RMDeleteSalespersonType", "Delete Salespeople", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1108, "RMCreateCustomerItemsType", "Customer Items", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1106, "RMCustomerClassType", "Customer Classes", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1102, "RMCustomerMasterType", "Customers", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1109, "RMCreateParentIDType", "Parent Customers", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1105, "RMParentIDChildType", "Child Customers", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1103, "RMCustomerAddressType", "Customer Addresses", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1104, "RMDeleteCustomerAddressType", "Delete Customer Addresses", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1110, "RMProspectMasterType", "Prospects", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1111, "RMSalespersonMasterType", "Salespeople", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);
            CreateNodeType(1114, "RMTerritoryMasterType", "Sales Territories", GetByGroupNumber(Group.GroupId.RM), NodeType.DatabaseOptions.Company);

            // Sales types 1201 to 1210. "Process Holds" (1202) and "Sales Order Process Holds"
            // (1209) are distinct entries keyed by different technical names.
            CreateNodeType(1206, "SOPTransactionType", "Sales Orders", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1205, "SOPSerialType", "Sales Order Serial Numbers", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1201, "SOPLineComponentType", "Sales Order Components", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1204, "SOPtoPOPTransactionType", "Sales Order Purchase Order Link", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1210, "SOPVoidDocumentType", "Void Sales Orders", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1202, "SOPProcessHoldMasterType", "Process Holds", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1209, "SOPProcessHoldType", "Sales Order Process Holds", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1203, "SOPDeleteLineType", "Delete Sales Order Line Items", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1208, "SOPDistributionsType", "Sales Order Distributions", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);
            CreateNodeType(1207, "SOPDeleteDocumentType", "Delete Sales Orders", GetByGroupNumber(Group.GroupId.SOP), NodeType.DatabaseOptions.Company);


            // Three types numbered 1323 to 1325, in the AA and fixed asset groups. The number and
            // the group are stored as separate fields, so each entry keeps the group passed here
            // whatever block its number falls in.
            CreateNodeType(1323, "AATrxDimCodeMaintType", "AA Transaction Dimension Code", GetByGroupNumber(Group.GroupId.AA), NodeType.DatabaseOptions.Company);
            CreateNodeType(1324, "FACreateAssetBookType", "FA Create Asset Book", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);
            CreateNodeType(1325, "FACreateAssetBookITCType", "FA Create Asset Book ITC", GetByGroupNumber(Group.GroupId.FIXED_ASSETS), NodeType.DatabaseOptions.Company);


            // The HR types are the only ones scoped to NodeType.DatabaseOptions.Dynamics instead
            // of Company, and all of them pass number 0. Sharing that 0 does not affect this code,
            // because GetNodeType matches on technical name. For example, HRSkillType and
            // HRApplicantType both pass 0, yet each is looked up and written as its own entry.
            CreateNodeType(0, "HRApplicantEducationType", "Applicant Education Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRApplicantInterviewType", "Applicant Interview Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRApplicantReferenceType", "Applicant Reference Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRApplicantSkillType", "Applicant Skill Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRApplicantTestType", "Applicant Test Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRApplicantType", "Applicant Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRApplicantWorkHistoryType", "Applicant Work History Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRCreateSkillSetType", "Create Skill Set Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRCreateTestType", "Create Test Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantApplicationType", "Delete Applicant Application Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantEducationLineType", "Delete Applicant Education Line Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantEducationType", "Delete Applicant Education Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantInterviewType", "Delete Applicant Interview Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantReferenceLineType", "Delete Applicant Reference Line Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantReferenceType", "Delete Applicant Reference Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantRequisitionType", "Delete Applicant Requisition Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantTestLineType", "Delete Applicant Test Line Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantTestType", "Delete Applicant Test Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantType", "Delete Applicant Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantWorkHistoryLineType", "Delete Applicant Work History Line Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteApplicantWorkHistoryType", "Delete Applicant Work History Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteRequistionType", "Delete Requisition Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteSkillSetLineType", "Delete Skill Set Line Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteSkillSetType", "Delete Skill Set Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteSkillType", "Delete Skill Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRDeleteTestType", "Delete Test Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRRequisitionType", "Requisition Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);
            CreateNodeType(0, "HRSkillType", "Skill Type", GetByGroupNumber(Group.GroupId.HR), NodeType.DatabaseOptions.Dynamics);

            // Four company-scoped types that also pass number 0, spread over the payroll, bank and
            // payables groups. Like the HR types, they are told apart only by technical name.
            CreateNodeType(0, "UPRDeleteEmployeeAddressType", "Delete Employee Address", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(0, "SMTransactionBatchType", "Transaction Type", GetByGroupNumber(Group.GroupId.BANK), NodeType.DatabaseOptions.Company);
            CreateNodeType(0, "UPRDeleteEmployeePayCodeType", "Delete Employee Pay Code", GetByGroupNumber(Group.GroupId.PAYROLL), NodeType.DatabaseOptions.Company);
            CreateNodeType(0, "PMDeleteVendorAddressType", "Delete Vendor Address", GetByGroupNumber(Group.GroupId.PM), NodeType.DatabaseOptions.Company);
        }

        /// <summary>
        /// Writes one node type to the store and records it in _nodeTypes, using the technical name
        /// as the key: it is looked up first and then stored as the entry's Id. Take the first call
        /// for "BRBankDepositsType" when _nodeTypes has no such entry. The lookup returns null, and
        /// a new NodeType gets 101, "Bank Deposits", the bank group and Company scope; it is
        /// inserted and appended. A later call with the same name finds that object, overwrites the
        /// same five fields and updates it without appending it again.
        /// </summary>
        private static void CreateNodeType(int nodeTypeNumber, string technicalName, string displayName, Group group, NodeType.DatabaseOptions databaseOption)
        {
            // Set to true only when GetNodeType returns an existing entry. True selects Update
            // below; false selects Insert.
            bool addedNew =  false;
            // Only the in-memory _nodeTypes list is searched, not the store. A type that is stored
            // but absent from the list therefore takes the new-entry path here.
            NodeType nodeType = GetNodeType(technicalName);
            if (nodeType == null)
            {
                // A fresh object with no fields set. All five fields are filled below before it is
                // inserted.
                nodeType = new NodeType();
            }
            else
            {
                // The found object is the same instance held in _nodeTypes, so the assignments
                // below also change the list's entry in place.
                addedNew = true;
 
            }

            // Every field is overwritten on both paths, so running the catalogue again brings an
            // entry fully in line with the arguments. No earlier value is kept or merged.
            nodeType.DisplayName = displayName;
            nodeType.Group =group;
            // Id holds the technical name, which is what GetNodeType compares against. Keeping the
            // two equal is what lets a later call find this entry again.
            nodeType.Id = technicalName;
            // The number is stored as given, including 0, and is never used for lookup. Many
            // entries can share a number without colliding.
            nodeType.NodeTypeNumber = nodeTypeNumber;
            nodeType.DatabaseOption = databaseOption;

            // Update is used for an entry found in _nodeTypes and Insert for a new one. If the
            // _session call throws, the exception leaves this method before the append below. The
            // list then holds only types that were written without error.
            if (addedNew)
                _session.Update(nodeType);
            else
                _session.Insert(nodeType);

            // An entry returned by GetNodeType came out of _nodeTypes, so only newly created
            // objects are expected to be appended here. This keeps later lookups from seeing the
            // same type twice.
            if (!_nodeTypes.Contains(nodeType))
            {
                _nodeTypes.Add(nodeType);
            }
        }

        /// <summary>
        /// Linear search of _nodeTypes for the first entry whose Id equals id. A lookup for a new
        /// type scans the whole list, so the cost grows as CreateNodeTypes appends its entries one
        /// by one.
        /// </summary>
        private static NodeType GetNodeType(string id)
        {
            foreach (NodeType nodeType in _nodeTypes)
            {
                // This is plain string equality, ordinal and case-sensitive. "hrskilltype" would
                // not match "HRSkillType" and would produce a separate entry. A null id matches
                // only an entry whose Id is also null.
                if (nodeType.Id == id)
                {
                    return nodeType;
                }
            }

            // Returned when nothing matches, including when the list is empty. CreateNodeType
            // reads null as "create a new object and insert it".
            return null;
        }
    }
}
