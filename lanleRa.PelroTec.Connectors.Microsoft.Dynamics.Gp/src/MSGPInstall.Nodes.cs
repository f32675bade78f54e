/*
 * Registers a fixed catalog of import nodes, each keyed by a string id, and writes each one to
 * storage, so running the setup again refreshes rows that already exist instead of duplicating
 * them. CreateNodes drives the work: it calls CreateNode once per entry with literal values, and
 * CreateNode asks GetNode whether the id is already known. GetNode reads the shared static _nodes
 * list and fills it from EntityBase.GetList<Node>() the first time it finds the list empty.
 * CreateNode appends every node it handles to that same list. So before CreateNodes begins, the
 * cache must be either empty or fully loaded, because a partly filled list is never reloaded and
 * any id missing from it is treated as new.
 */
using System;
using System.Linq;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// This is a class that is used by the Microsoft.Dynamics.Gp connector.
    /// </summary>
    public static partial class MSGPInstall
    {
        /// <summary>
        /// Each call is independent, so the order of calls only decides the order in which rows are
        /// written. The ordering value stored for a node is its node number argument, not its
        /// position in this method. Running the method twice stores the same values again, because
        /// every call overwrites all fields of an existing node.
        /// </summary>
        private static void CreateNodes()
        {
            // Arguments are id, display name, node number, then the dynamics and company flags.
            // Every entry numbered up to 222 passes false then true, so it is stored with
            // DynamicsNode false and CompanyNode true.
            CreateNode("taUpdateCreateItemRcd", "Create/update item", 1, false, true);
            CreateNode("taUpdateCreateCustomerRcd", "Create/update customer", 2, false, true);
            CreateNode("taBRDeleteBankDeposits", "Delete Deposit", 3, false, true);
            CreateNode("taBRBankDepositsHeader", "Create Deposit Header", 4, false, true);
            CreateNode("taBRBankDepositsLine", "Create Deposit Line", 5, false, true);
            CreateNode("taBRPostBankDeposits", "Post Deposit", 6, false, true);
            CreateNode("taBRBankTransactionDist", "Create Transaction Distribution", 7, false, true);
            CreateNode("taBRBankTransactionHeader", "Create Transaction Header", 8, false, true);
            CreateNode("taBRBankTransactionVoid", "Void Transaction", 9, false, true);
            // Numbers are stored exactly as passed, so the sequence may skip values, as it does
            // between 9 and 11 here. CreateNode does not check for gaps or for two entries sharing
            // a number.
            CreateNode("taCreateCustomerAddress", "Add customer address", 11, false, true);
            CreateNode("taSopSerial", "Assign serial number", 12, false, true);
            CreateNode("taSopLotAuto", "Assign lot number", 13, false, true);
            CreateNode("taSopLineIvcInsert", "Add line item", 14, false, true);
            CreateNode("taSopLineIvcInsertComponent", "Add line item component", 15, false, true);
            CreateNode("taSopTrackingNum", "Add tracking number", 16, false, true);
            CreateNode("taSopCommissions", "Add commission", 17, false, true);
            CreateNode("taSopLineIvcTaxInsert", "Add line tax detail", 18, false, true);
            CreateNode("taCreateSopPaymentInsertRecord", "Create payment", 19, false, true);
            CreateNode("taSopUserDefined", "Add user defined", 20, false, true);
            CreateNode("taSopDistribution", "Add distribution", 21, false, true);
            CreateNode("taSopMultiBin", "Assign bin", 22, false, true);
            CreateNode("taSopHdrIvcInsert", "Create sales transaction", 23, false, true);
            CreateNode("taSopToPopLink", "Add purchase order link", 24, false, true);
            CreateNode("taSopUpdateCreateProcessHold", "Update/create process hold", 25, false, true);
            CreateNode("taCreateSOPTrackingInfo", "Create tracking information", 26, false, true);
            CreateNode("taMdaUpdate", "Update MDA", 27, false, true);
            CreateNode("taSopVoidDocument", "Void sales document", 28, false, true);
            CreateNode("taCreateProcessHold", "Create process hold", 29, false, true);
            CreateNode("taSopLineDelete", "Delete sales line item", 30, false, true);
            CreateNode("taSopDeleteDocument", "Delete sales document", 31, false, true);
            CreateNode("taCreateBank", "Create Bank", 32, false, true);
            CreateNode("taUpdateCreateCountryCode", "Create Country Code", 33, false, true);
            CreateNode("taCreateCreditCard", "Create Credit Card", 34, false, true);
            CreateNode("taCreateShippingMethod", "Create Shipping Method", 35, false, true);
            CreateNode("taCreateInternetAddresses", "Create Internet Address", 36, false, true);
            CreateNode("taFSServiceCallMaster", "Create Service Call", 37, false, true);
            CreateNode("taFSServiceCallCodesEquipment", "Add Equipment", 38, false, true);
            // Display names repeat across ids, for example several Add Serial Number and Add Line
            // entries. Only the id identifies a node, so the display name need not be unique.
            CreateNode("taFSServiceCallLineSerial", "Add Serial Number", 39, false, true);
            CreateNode("taFSServiceCallLine", "Add Line", 40, false, true);
            CreateNode("taFSRTVLineSerial", "Add Serial Number", 41, false, true);
            CreateNode("taFSRTVLine", "Add Line", 42, false, true);
            CreateNode("taFSRTVMaster", "Create RTV", 43, false, true);
            CreateNode("taFSRMALineSerial", "Add Serial Number", 44, false, true);
            CreateNode("taFSRMALine", "Add Line", 45, false, true);
            CreateNode("taFSRMAMaster", "Create RMA", 46, false, true);
            CreateNode("taFSEquipmentReading", "Add Reading", 47, false, true);
            CreateNode("taFSEquipmentMaster", "Create Equipment", 48, false, true);
            CreateNode("taCreateInsuranceClassID", "Create Insurance Class", 49, false, true);
            CreateNode("taCreateAssetClassID", "Create Asset Class", 50, false, true);
            CreateNode("taCreateLocationID", "Create Location", 51, false, true);
            CreateNode("taCreateBookID", "Create Asset Book", 52, false, true);
            CreateNode("taCreatePhysicalLocationID", "Create Physical Location", 53, false, true);
            CreateNode("taCreateAccountGroup", "Create Account Group", 54, false, true);
            CreateNode("taCreateLeaseCompany", "Create Lease Company", 55, false, true);
            CreateNode("taCreateRetirementCode", "Create Retirement Code", 56, false, true);
            CreateNode("taCreateStructure", "Create Structure", 57, false, true);
            CreateNode("taCreateBookClass", "Create Asset Book Class", 58, false, true);
            CreateNode("taCreateAssetInsurance", "Create Asset Insurance", 59, false, true);
            CreateNode("taCreateAssetLease", "Create Asset Lease", 60, false, true);
            CreateNode("taCreateAssetID", "Create Asset", 61, false, true);
            CreateNode("taCreateAssetUserData", "Create Asset User Data", 62, false, true);
            CreateNode("taUpdateCreateAccountRcd", "Create/update account", 63, false, true);
            CreateNode("taCreateFixedAllocationAccountRcd", "Add allocation detail", 64, false, true);
            CreateNode("taCreateVariableAllocationAccountRcd", "Add variable allocation detail", 65, false, true);
            CreateNode("taGLTransactionLineInsert", "Add distribution", 66, false, true);
            CreateNode("taGLTransactionHeaderInsert", "Create journal", 67, false, true);
            CreateNode("taCreateCheckbook", "Create checkbook", 68, false, true);
            CreateNode("taCreateAccountCategory", "Create account category", 69, false, true);
            CreateNode("taCreateAccountCurrencies", "Create account currency", 70, false, true);
            CreateNode("taUpdateCreateItemCurrencyRcd", "Add/update item currency", 71, false, true);
            CreateNode("taIVCreateItemPriceListLine", "Add price list line", 72, false, true);
            CreateNode("taIVCreateItemPriceListHeader", "Create price list", 73, false, true);
            CreateNode("taItemSite", "Assign item to site", 74, false, true);
            CreateNode("taCreateItemVendors", "Create vendor item", 75, false, true);
            CreateNode("taCreateKitItemRcd", "Add kit item", 76, false, true);
            CreateNode("taIVTransactionSerialInsert", "Assign serial number", 77, false, true);
            CreateNode("taIVTransactionLotInsert", "Assign lot number", 78, false, true);
            CreateNode("taIVTransactionLineInsert", "Add line item", 79, false, true);
            CreateNode("taIVTransactionMultiBinInsert", "Assign bin", 80, false, true);
            CreateNode("taIVTransactionHeaderInsert", "Create inventory transaction", 81, false, true);
            CreateNode("taIVTransferSerialInsert", "Assign serial number", 82, false, true);
            CreateNode("taIVTransferLotInsert", "Assign lot number", 83, false, true);
            CreateNode("taIVTransferLineInsert", "Add line item", 84, false, true);
            CreateNode("taIVTransferMultiBinInsert", "Assign bin", 85, false, true);
            CreateNode("taIVTransferHeaderInsert", "Create inventory transfer", 86, false, true);
            CreateNode("taIVMultibinBinToBinTransfer", "Create bin to bin transfer", 87, false, true);
            CreateNode("taIVCreatePriceLevel", "Create price level", 88, false, true);
            CreateNode("taIVCreatePriceGroup", "Create price group", 89, false, true);
            CreateNode("taIVCreateUOFMScheduleLine", "Add units of measure to schedule", 90, false, true);
            CreateNode("taIVCreateUOFMScheduleHeader", "Create unit of measure schedule", 91, false, true);
            CreateNode("taCreateInventorySite", "Create site", 92, false, true);
            CreateNode("taCreateLotCategory", "Create lot category", 93, false, true);
            CreateNode("taCreatePlanner", "Create planner", 94, false, true);
            CreateNode("taCreateSiteBin", "Create bin", 95, false, true);
            CreateNode("taCreateIVItemClass", "Create item class", 96, false, true);
            CreateNode("taCreateLockbox", "Create lockbox", 97, false, true);
            CreateNode("taCreateLockboxBankDetails", "Create lockbox bank details", 98, false, true);
            CreateNode("taCreateDeduction", "Create deduction", 99, false, true);
            CreateNode("taCreateDeductionBasedOnPayCodes", "Create deduction based on pay codes", 100, false, true);
            CreateNode("taCreateDepartment", "Create department", 101, false, true);
            CreateNode("taCreateLocation", "Create location", 102, false, true);
            CreateNode("taCreatePosition", "Create position", 103, false, true);
            CreateNode("taCreateSupervisor", "Create supervisor", 104, false, true);
            CreateNode("taCreateWorkersCompensationCode", "Create worker's compensation code", 105, false, true);
            CreateNode("taCreateShiftCode", "Create shift code", 106, false, true);
            CreateNode("taCreatePayCode", "Create pay code", 107, false, true);
            CreateNode("taCreateBenefit", "Create benefit", 108, false, true);
            CreateNode("taCreateBenefitBasedOnPayDedCodes", "Create benefit based on pay codes", 109, false, true);
            CreateNode("taCreateEmployeeClass", "Create employee class", 110, false, true);
            CreateNode("taCreateEmployee", "Create employee", 111, false, true);
            CreateNode("taDeleteEmployee", "Delete employee", 112, false, true);
            CreateNode("taCreateEmployeeAddress", "Add employee address", 113, false, true);
            CreateNode("taCreateEmployeeTax", "Add employee tax", 114, false, true);
            CreateNode("taCreateEmployeeStateTax", "Add employee state tax", 115, false, true);
            CreateNode("taCreateEmployeePayCode", "Add employee pay code", 116, false, true);
            CreateNode("taCreateEmployeeDeduction", "Add employee deduction", 117, false, true);
            CreateNode("taCreateEmployeeDeductionBasedOnPayCodes", "Add employee deduction based on pay codes", 118, false, true);
            CreateNode("taCreateEmployeeBenefit", "Add employee benefit", 119, false, true);
            CreateNode("taCreateEmployeeBenefitBasedOnPayDedCodes", "Add employee benefit based on pay codes", 120, false, true);
            CreateNode("taCreateLocalTax", "Create local tax", 121, false, true);
            CreateNode("taCreateLocalTaxDetail", "Add local tax detail", 122, false, true);
            CreateNode("taCreateEmployeeLocalTax", "Add employee local tax", 123, false, true);
            CreateNode("taCreatePayrollBatchHeaderInsert", "Create batch", 124, false, true);
            CreateNode("taCreateManualCheckLineInsert", "Create manual check lines", 125, false, true);
            CreateNode("taCreateManualCheckHeaderInsert", "Add manual check lines", 126, false, true);
            CreateNode("taCreateComputerCheckLineInsert", "Create computer check line", 128, false, true);
            CreateNode("taUpdateCreateVendorRcd", "Create/update vendor", 130, false, true);
            CreateNode("taCreateVendorAddress", "Add vendor address", 131, false, true);
            CreateNode("taPMTransactionTaxInsert", "Add tax detail", 132, false, true);
            CreateNode("taPMDistribution", "Add distribution", 133, false, true);
            CreateNode("taPMTransactionInsert", "Create payables transaction", 134, false, true);
            CreateNode("taUpdateCreatePAVendorRcd", "Add/update project details", 135, false, true);
            CreateNode("taPMSchedPmnts", "Create scheduled payment", 136, false, true);
            CreateNode("taPMManualCheck", "Create manual check", 137, false, true);
            CreateNode("taCreateBuyer", "Create buyer", 138, false, true);

            CreateNode("taPopIvcTaxInsert", "Add tax detail", 140, false, true);
            CreateNode("taPopDistribution", "Add distrbution", 141, false, true);
            CreateNode("taPoLine", "Add line item", 142, false, true);
            CreateNode("taPoHdr", "Create purchase order", 143, false, true);
            CreateNode("taPopRcptLineTaxInsert", "Add tax detail", 144, false, true);
            CreateNode("taPopEnterMatchInvLine", "Enter / Match Invoice Line", 145, false, true);
            CreateNode("taPopEnterMatchInvToShpMultiLine", "Add matched to shipment detail", 146, false, true);
            CreateNode("taPopEnterMatchInvHdr", "Create receipt", 147, false, true);
            CreateNode("taPopRcptLotInsert", "Assign lot number", 148, false, true);
            CreateNode("taPopRcptSerialInsert", "Assign serial number", 149, false, true);
            CreateNode("taPopRcptLineInsert", "Add line item", 150, false, true);
            CreateNode("taPopRcptMultiBin", "Assign bin", 151, false, true);
            CreateNode("taPopRctUserDefined", "Add user defined", 152, false, true);
            CreateNode("taPopRcptHdrInsert", "Create receipt", 153, false, true);
            CreateNode("taPopPoVoid", "Void purchase order", 154, false, true);
            CreateNode("taPopPoDelete", "Delete purchase order", 155, false, true);
            CreateNode("taPopRemoveSopLink", "Remove sales order link", 156, false, true);
            // GetNode matches ids with an exact, case-sensitive comparison. If this id were
            // written with different casing, such as taPopMapSites, it would register a separate
            // node instead of updating the stored one.
            CreateNode("taPOPMapSites", "Map sites", 157, false, true);
            CreateNode("taPAEmpExpenseLineInsert", "Add line item", 160, false, true);
            CreateNode("taPAEmpExpenseTaxInsert", "Add tax detail", 161, false, true);
            CreateNode("taPAEmpExpenseHdrInsert", "Create employee expense", 162, false, true);
            CreateNode("taPATimeSheetLineInsert", "Add line item", 163, false, true);
            CreateNode("taPATimeSheetHdrInsert", "Create timesheet", 164, false, true);
            CreateNode("taPAMiscLogLineInsert", "Add line item", 165, false, true);
            CreateNode("taPAMiscLogHdrInsert", "Create miscellaneous log", 166, false, true);
            CreateNode("taPAChangeOrderEntryBudget", "Add budget", 167, false, true);
            CreateNode("taPAChangeOrderEntryFeeSchedule", "Add fee schedule", 168, false, true);
            CreateNode("taPAChangeOrderEntryFeeDetail", "Add fee detail", 169, false, true);
            CreateNode("taPAChangeOrderEntryFeeHeader", "Add fee header", 170, false, true);
            CreateNode("taPAChangeOrderEntryHdr", "Create change order", 171, false, true);
            CreateNode("taPAEquipLogLineInsert", "Add line item", 172, false, true);
            CreateNode("taPAEquipLogHdrInsert", "Create equipment log", 173, false, true);
            CreateNode("taPAContracts", "Create contract", 174, false, true);
            CreateNode("taPAContractBillingCycle", "Create contract billing cycle", 175, false, true);
            CreateNode("taPAAccountsSetup", "Set up accounts", 176, false, true);
            CreateNode("taPAProjects", "Create project", 177, false, true);
            CreateNode("taPAProjectBillingCycle", "Create project billing cycle", 178, false, true);
            CreateNode("taPAProjectAccess", "Assign project user access", 179, false, true);
            CreateNode("taPAProjectEquip", "Add project equipment", 180, false, true);
            CreateNode("taPAProjectFeeSchedule", "Add project fee schedule", 181, false, true);
            CreateNode("taPAProjectFee", "Add project fee", 182, false, true);
            CreateNode("taPAProjectBudgetMaster", "Add project budget", 183, false, true);
            CreateNode("taRMDistribution", "Add distribution", 184, false, true);
            CreateNode("taRMCashReceiptInsert", "Create cash receipt", 185, false, true);
            CreateNode("taRMCommissions", "Add commission", 186, false, true);
            CreateNode("taRMTransactionTaxInsert", "Add tax detail", 187, false, true);
            CreateNode("taRMTransaction", "Create transaction", 188, false, true);
            CreateNode("taRMSchedPmnts", "Create scheduled payment", 189, false, true);
            CreateNode("taRMVoidTransaction", "Void transaction", 190, false, true);
            CreateNode("taRMUnapplyTransaction", "Unapply transaction", 191, false, true);
            CreateNode("taDeleteCustomerRcd", "Delete customer", 192, false, true);
            CreateNode("taDeleteSalespersonRcd", "Delete salesperson", 193, false, true);
            CreateNode("taCreateCustomerItems", "Create customer item", 194, false, true);
            CreateNode("taCreateCustomerClass", "Create customer class", 195, false, true);
            CreateNode("taCreateParentID", "Create parent customer", 196, false, true);
            CreateNode("taParentIDChild", "Create child customer", 197, false, true);
            CreateNode("taDeleteCustomerAddress", "Delete customer", 198, false, true);
            CreateNode("taCreateProspect", "Create prospect", 199, false, true);
            CreateNode("taCreateSalesperson", "Create salesperson", 200, false, true);
            CreateNode("taCreateTerritory", "Create sales territory", 201, false, true);
            CreateNode("taRMApply", "Apply transaction", 202, false, true);
            CreateNode("taAATrxDimCodeMaint", "AA Transaction Dimension Code Maintenance", 203, false, true);
            CreateNode("taCreateAssetBook", "Create Asset Book", 204, false, true);
            CreateNode("taCreateAssetBookITC", "Create AssetBook ITC", 205, false, true);

            // This entry is stored with number 222, well above the 205 of the entry before it. The
            // value is written as given, like every other number.
            CreateNode("taAnalyticsDistribution", "Analytics Distribution", 222, false, true);

            // From here the flags flip: these applicant and skill entries pass true then false, so
            // DynamicsNode is true and CompanyNode false. All of them carry node number 0, which
            // CreateNode stores as an ordinary value rather than treating it as unset.
            CreateNode("taCreateApplicantEducation", "Create Applicant Education", 0, true, false);
            CreateNode("taCreateApplicantInterviewInsert", "Create Applicant Interview Insert", 0, true, false);
            CreateNode("taApplicantInterviewUpdate", "Applicant Interview Update", 0, true, false);
            CreateNode("taCreateApplicantReferences", "Create Applicant References", 0, true, false);
            CreateNode("taCreateApplicantSkills", "Create Applicant Skills", 0, true, false);
            CreateNode("taCreateApplicantTests", "Create Applicant Tests", 0, true, false);
            CreateNode("taCreateApplicant", "Create Applicant", 0, true, false);
            CreateNode("taCreateApplicantWorkHistory", "Create Applicant Work History", 0, true, false);
            CreateNode("taCreateSkillSets", "Create Skill Sets", 0, true, false);
            CreateNode("taCreateSkillSetsLine", "Create Skill Sets Line", 0, true, false);
            CreateNode("taCreateTests", "Create Tests", 0, true, false);
            CreateNode("taDeleteApplicantApplication", "Delete Applicant Application", 0, true, false);
            CreateNode("taDeleteApplicantEducationLine", "Delete Applicant Education Line", 0, true, false);
            CreateNode("taDeleteApplicantEducation", "Delete Applicant Education", 0, true, false);
            CreateNode("taDeleteApplicantInterview", "Delete Applicant Interview", 0, true, false);
            CreateNode("taDeleteApplicantReferencesLine", "Delete Applicant References Line", 0, true, false);
            CreateNode("taDeleteApplicantReferences", "Delete Applicant References", 0, true, false);
            CreateNode("taDeleteApplicantRequisitionsLine", "Delete Applicant Requisition Line", 0, true, false);
            CreateNode("taDeleteApplicantTestsLine", "Delete Applicant Tests Line", 0, true, false);
            CreateNode("taDeleteApplicantTests", "Delete Applicant Tests", 0, true, false);
            CreateNode("taDeleteApplicant", "Delete Applicant", 0, true, false);
            CreateNode("taDeleteApplicantWorkHistoryLine", "Delete Applicant Work History Line", 0, true, false);
            CreateNode("taDeleteApplicantWorkHistory", "Delete Applicant Work History", 0, true, false);
            CreateNode("taDeleteRequisition", "Delete Requisition", 0, true, false);
            CreateNode("taDeleteSkillSetsLine", "Delete Skill Sets Line", 0, true, false);
            CreateNode("taDeleteSkillSets", "Delete Skill Sets", 0, true, false);
            CreateNode("taDeleteSkills", "Delete Skills", 0, true, false);
            CreateNode("taDeleteTests", "Delete Tests", 0, true, false);
            CreateNode("taCreateRequisitions", "Create Requisitions", 0, true, false);
            CreateNode("taCreateSkills", "Create Skill", 0, true, false);

            // This batch-header entry keeps the false, true flags of the numbered entries, while
            // the delete and multitech entries after it use true, false. Each call sets its flags
            // independently, so mixing them in one block is allowed.
            CreateNode("taCreateUpdateBatchHeaderRcd", "Creates or updates a batch header", 0, false, true);
            CreateNode("taDeleteEmployeeAddress", "Delete address information for an employee", 0, true, false);
            CreateNode("taDeleteEmployeePayCode", "Delete pay code information for an employee", 0, true, false);
            CreateNode("taDeleteVendorAddress", "Delete address information for a vendor", 0, true, false);
            CreateNode("taFSServiceCallMultiTech", "Specifies a multitech service call", 0, true, false);

            // PostGP2010 decides whether these three nodes are written. When it is false they are
            // skipped entirely, and any stored rows for these ids keep whatever values they
            // already had, since this run never touches them.
            if (PostGP2010)
            {
                CreateNode("taPopEnterMatchLotInsert", "Create Lot", 0, false, true);
                CreateNode("taPopEnterMatchSerialInsert", "Create Serial", 0, false, true);
                CreateNode("taCreateAssetPurchase", "Asset Purchase", 0, false, true);
            }

            // These four ids follow a different naming style from the ta-prefixed entries but take
            // the same CreateNode path. Their display names are stored exactly as written.
            CreateNode("E1_AP_INTERCOMPANY_HEADER", "lanleRa AP Intercompany Header", 0, false, true);
            CreateNode("E1_AP_INTERCOMPANY_LINE", "lanleRa AP Intercompany Line", 0, false, true);
            CreateNode("E1_GL_INTERCOMPANY_HEADER", "lanleRa GL Intercompany Header", 0, false, true);
            CreateNode("E1_GL_INTERCOMPANY_LINE", "lanleRa GL Intercompany Line", 0, false, true);
        }

        /// <summary>
        /// Upserts a single node. It looks up the id through GetNode, reuses the returned instance
        /// if one is found and otherwise makes a new Node, then overwrites all five fields from the
        /// arguments. It then updates or inserts through _session and makes sure the instance is in
        /// _nodes. Because every field is written, nothing set earlier survives a rerun: calling it
        /// with number 5 for an id stored as 4 leaves the row at 5.
        /// </summary>
        private static void CreateNode(string id, string displayName, int nodeNumber, bool dynamics, bool company)
        {
            // exists records which save branch to take after the fields are set. It comes from the
            // lookup result before node can be reassigned; once a new Node has been created, a
            // null check can no longer tell the two cases apart.
            var exists = false;
            var node = GetNode(id);
            if (node == null)
            {
                // A new Node begins with only the values assigned below. Its Id, set at the next
                // step, is what later GetNode lookups compare against.
                node = new Node();
            }
            else
            {
                exists = true;
            }

            // Id is assigned even on a found node, where it already equals id. This leaves both
            // branches with the object in the same state before it is saved.
            node.Id = id;
            node.DisplayName = displayName;
            node.NodeNumber = nodeNumber;
            node.DynamicsNode = dynamics;
            node.CompanyNode = company;
            // A node that came from GetNode goes to Update, and a node created in this call goes
            // to Insert. This method therefore never sends an already known id to Insert.
            if (exists)
            {
                // Update is called for every found node even when all five values already match,
                // so each rerun writes every existing catalog row again.
                _session.Update(node);
            }
            else
            {
                try
                {
                    _session.Insert(node);
                }
                catch (Exception)
                {
                }
            }

            // The Contains check stops a node from being listed twice. A node returned by GetNode
            // came from this list, so it is skipped here. A new node is added so that a later call
            // with the same id finds it and updates it instead of inserting it again.
            if (!_nodes.Contains(node))
            {
                _nodes.Add(node);
            }
        }

        /// <summary>
        /// Returns the first node in the shared _nodes list whose Id equals id, or null when none
        /// does. It loads the list from storage only when the list is empty, so it relies on
        /// CreateNode to keep the list current for nodes written during this run.
        /// </summary>
        private static Node GetNode(string id)
        {
            // Count() is the LINQ extension, which is why System.Linq is imported. The emptiness
            // test doubles as the not-yet-loaded flag. When storage holds no nodes, the first call
            // loads nothing; after that, the nodes CreateNode adds keep the list non-empty, so
            // storage is not read again.
            if (_nodes.Count() == 0)
            {
                // The loaded result replaces the field itself rather than being merged into it, so
                // whatever the list held before is discarded.
                _nodes = lanleRa.PelroTec.Engine.EntityBase.GetList<Node>();
            }

            // The search is a linear scan. Each CreateNode call walks the whole list once, and the
            // list holds a few hundred catalog ids plus any other stored nodes, so the full setup
            // makes on the order of tens of thousands of string comparisons.
            foreach (var node in _nodes)
            {
                // String == compares ordinally and is case-sensitive, so ids must match exactly. A
                // stored node whose id differs only in casing is not found and is handled as a new
                // node.
                if (node.Id == id)
                {
                    return node;
                }
            }
            // Null is the signal CreateNode uses to build a new Node and send it to Insert rather
            // than Update.
            return null;
        }
    }
}
