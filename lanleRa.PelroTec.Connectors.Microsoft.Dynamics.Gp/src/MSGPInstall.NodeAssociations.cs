/*
 * Links integration nodes to document types, each at a numbered position. Every node is found by
 * its string id through GetNodeById and passed to CreateNodeAssocation together with a document
 * type and a position. Most groups name the document type by an integer. The human resources, some
 * payroll, ledger and payables delete, and intercompany links name it by a type-name string
 * instead, so two forms of the call are used. The position number, not the order of the calls,
 * sets where a node runs: several groups are written out of order, and some positions are filled
 * much later, such as the analytic distribution steps. Only the three links under the PostGP2010
 * check depend on a flag; every other link is made on every call.
 */
using System.Resources;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	public static partial class MSGPInstall
	{

    	/// <summary>
    	/// Makes one link per call and returns nothing. It reads only the PostGP2010 flag and
    	/// leaves lookup and storage to GetNodeById and CreateNodeAssocation. One node can be
    	/// linked to many document types, each time at its own position, so a node id that appears
    	/// several times is expected. Calling the method again repeats every call, and whether that
    	/// adds extra links is decided by CreateNodeAssocation.
    	/// </summary>
    	private static void CreateNodeAssocations()
        {

            // Deposit type 101 runs line, then header, then posting, at positions 1, 2 and 3.
            // Lines come before their header here, and most transaction types below follow the
            // same pattern, with the header near the end.
            CreateNodeAssocation(GetNodeById("taBRBankDepositsLine"), 101, 1);
            CreateNodeAssocation(GetNodeById("taBRBankDepositsHeader"), 101, 2);
            CreateNodeAssocation(GetNodeById("taBRPostBankDeposits"), 101, 3);

            // Type 104 jumps from position 1 to 3 here. Position 2 goes to taAnalyticsDistribution
            // in the analytic accounting block near the end, so the full order is distribution,
            // analytics, header.
            CreateNodeAssocation(GetNodeById("taBRBankTransactionDist"), 104, 1);
            CreateNodeAssocation(GetNodeById("taBRBankTransactionHeader"), 104, 3);

            // Type 105 shares the distribution node with 104 but ends with a void step instead of
            // a header. Its position 2 is also filled by the analytic distribution link further
            // down.
            CreateNodeAssocation(GetNodeById("taBRBankTransactionDist"), 105, 1);
            CreateNodeAssocation(GetNodeById("taBRBankTransactionVoid"), 105, 3);

            CreateNodeAssocation(GetNodeById("taBRDeleteBankDeposits"), 102, 1);

            // taBRPostBankDeposits is linked twice: as step 3 of deposit type 101 and as the
            // single step of 103.
            CreateNodeAssocation(GetNodeById("taBRPostBankDeposits"), 103, 1);

            CreateNodeAssocation(GetNodeById("taCreateBank"), 201, 1);

            CreateNodeAssocation(GetNodeById("taUpdateCreateCountryCode"), 202, 1);

            CreateNodeAssocation(GetNodeById("taCreateCreditCard"), 203, 1);

            CreateNodeAssocation(GetNodeById("taCreateShippingMethod"), 205, 1);

            // The internet addresses node joins nine document types, and in each it comes after
            // the record it belongs to. For example, vendor type 905 runs vendor record, vendor
            // address and PA vendor record at 1 to 3 and this step at 4. Item type 601 runs seven
            // item steps and this one at 8.
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 905, 4);
            // In type 204 this node is the only step, at position 1.
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 204, 1);
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 601, 8);
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 906, 2);
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 1103, 2);
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 1102, 5);
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 1111, 2);
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 1306, 2);
            // The employee types follow the same rule. Type 1306 has the employee address at 1 and
            // this at 2, and type 1305 has the employee record at 1 and this at 2.
            CreateNodeAssocation(GetNodeById("taCreateInternetAddresses"), 1305, 2);

            ////Service Calls
            CreateNodeAssocation(GetNodeById("taFSServiceCallMaster"), 401, 1);
            CreateNodeAssocation(GetNodeById("taFSServiceCallCodesEquipment"), 401, 4);
            CreateNodeAssocation(GetNodeById("taFSServiceCallLineSerial"), 401, 3);

            ////Services
            CreateNodeAssocation(GetNodeById("taFSServiceCallLine"), 401, 2);

            ////RTVs
            CreateNodeAssocation(GetNodeById("taFSRTVLineSerial"), 404, 3);
            // RTV type 404, and RMA type 403 below, are written from serial up to master. By
            // position, though, the master runs first, then the line, then the serial.
            CreateNodeAssocation(GetNodeById("taFSRTVLine"), 404, 2);
            CreateNodeAssocation(GetNodeById("taFSRTVMaster"), 404, 1);

            ////RMAs
            CreateNodeAssocation(GetNodeById("taFSRMALineSerial"), 403, 3);
            CreateNodeAssocation(GetNodeById("taFSRMALine"), 403, 2);
            CreateNodeAssocation(GetNodeById("taFSRMAMaster"), 403, 1);
            
            ////Equipment
            CreateNodeAssocation(GetNodeById("taFSEquipmentReading"), 402, 2);
            // In equipment type 402 the master is at 1 and the reading at 2, so a reading runs
            // after the equipment it belongs to.
            CreateNodeAssocation(GetNodeById("taFSEquipmentMaster"), 402, 1);
           
           //Asset Master Integration
            CreateNodeAssocation(GetNodeById("taCreateInsuranceClassID"), 309, 1);
            // Each asset master link uses position 1 in its own type between 301 and 314. In this
            // method each of those types gets just this one node, so the order of these calls does
            // not affect processing.
            CreateNodeAssocation(GetNodeById("taCreateAssetClassID"), 303, 1);
            CreateNodeAssocation(GetNodeById("taCreateLocationID"), 311, 1);
            CreateNodeAssocation(GetNodeById("taCreateBookID"), 307, 1);
            CreateNodeAssocation(GetNodeById("taCreatePhysicalLocationID"), 312, 1);
            CreateNodeAssocation(GetNodeById("taCreateAccountGroup"), 301, 1);
            CreateNodeAssocation(GetNodeById("taCreateLeaseCompany"), 310, 1);
            CreateNodeAssocation(GetNodeById("taCreateRetirementCode"), 313, 1);
            CreateNodeAssocation(GetNodeById("taCreateStructure"), 314, 1);
            CreateNodeAssocation(GetNodeById("taCreateBookClass"), 308, 1);
            CreateNodeAssocation(GetNodeById("taCreateAssetInsurance"), 304, 1);
            CreateNodeAssocation(GetNodeById("taCreateAssetLease"), 305, 1);
            CreateNodeAssocation(GetNodeById("taCreateAssetID"), 302, 1);
            CreateNodeAssocation(GetNodeById("taCreateAssetUserData"), 306, 1);

            // GL Distribution Integration
            CreateNodeAssocation(GetNodeById("taUpdateCreateAccountRcd"), 505, 1);
            // Both allocation kinds, 505 fixed and 507 variable, put the account record at 1 and
            // the allocation at 2. Type 501 adds both after the account: variable at 2 and fixed
            // at 3.
            CreateNodeAssocation(GetNodeById("taCreateFixedAllocationAccountRcd"), 505, 2);
            CreateNodeAssocation(GetNodeById("taUpdateCreateAccountRcd"), 507, 1);
            CreateNodeAssocation(GetNodeById("taCreateVariableAllocationAccountRcd"), 507, 2);
            CreateNodeAssocation(GetNodeById("taUpdateCreateAccountRcd"), 501, 1);
            CreateNodeAssocation(GetNodeById("taCreateVariableAllocationAccountRcd"), 501, 2);
            CreateNodeAssocation(GetNodeById("taCreateFixedAllocationAccountRcd"), 501, 3);
            // Journal type 506 has the line at 1, the header at 3 and taMdaUpdate at 4. Position 2
            // is the analytic distribution added later.
            CreateNodeAssocation(GetNodeById("taGLTransactionLineInsert"), 506, 1);
            CreateNodeAssocation(GetNodeById("taGLTransactionHeaderInsert"), 506, 3);
            // In this method taMdaUpdate always takes the highest position of the types it joins:
            // 4 of 506, 7 of 904, 6 of 902, 12 of 1002, 13 of 1003, 8 of 1115 and 20 of 1206. So
            // it runs after each header.
            CreateNodeAssocation(GetNodeById("taMdaUpdate"), 506, 4);

            CreateNodeAssocation(GetNodeById("taCreateCheckbook"), 504, 1);

            CreateNodeAssocation(GetNodeById("taCreateAccountCategory"), 502, 1);

            CreateNodeAssocation(GetNodeById("taCreateAccountCurrencies"), 503, 1);

            ////Item Masters
            CreateNodeAssocation(GetNodeById("taUpdateCreateItemRcd"), 601, 1);
            // In item master 601 the item record is step 1. Currency, price list line, price list
            // header, site, vendors and kit follow at 2 to 7, and internet addresses, linked
            // earlier, take 8.
            CreateNodeAssocation(GetNodeById("taUpdateCreateItemCurrencyRcd"), 601, 2);
            CreateNodeAssocation(GetNodeById("taIVCreateItemPriceListLine"), 601, 3);
            CreateNodeAssocation(GetNodeById("taIVCreateItemPriceListHeader"), 601, 4);
            CreateNodeAssocation(GetNodeById("taItemSite"), 601, 5);
            CreateNodeAssocation(GetNodeById("taCreateItemVendors"), 601, 6);
            CreateNodeAssocation(GetNodeById("taCreateKitItemRcd"), 601, 7);

            ////Item Transactions
            ////Inventory Adjustments
            CreateNodeAssocation(GetNodeById("taUpdateCreateItemRcd"), 615, 1);
            // Adjustment type 615 runs item creation at 1, then serial, lot and line at 2 to 4,
            // multi-bin at 6 and header at 7. Position 5 is the analytic distribution. Serial and
            // lot run before the line they attach to.
            CreateNodeAssocation(GetNodeById("taIVTransactionSerialInsert"), 615, 2);
            CreateNodeAssocation(GetNodeById("taIVTransactionLotInsert"), 615, 3);
            CreateNodeAssocation(GetNodeById("taIVTransactionLineInsert"), 615, 4);
            CreateNodeAssocation(GetNodeById("taIVTransactionMultiBinInsert"), 615, 6);
            CreateNodeAssocation(GetNodeById("taIVTransactionHeaderInsert"), 615, 7);

            ////Inventory Transfers
            CreateNodeAssocation(GetNodeById("taUpdateCreateItemRcd"), 614, 1);
            // Transfer type 614 matches 615 position for position, using the transfer nodes, and
            // also has the analytic distribution at 5.
            CreateNodeAssocation(GetNodeById("taIVTransferSerialInsert"), 614, 2);
            CreateNodeAssocation(GetNodeById("taIVTransferLotInsert"), 614, 3);
            CreateNodeAssocation(GetNodeById("taIVTransferLineInsert"), 614, 4);
            CreateNodeAssocation(GetNodeById("taIVTransferMultiBinInsert"), 614, 6);
            CreateNodeAssocation(GetNodeById("taIVTransferHeaderInsert"), 614, 7);

            // taUpdateCreateItemCurrencyRcd is step 2 of item master 601 and the only step of 603.
            // Price lists 604, item vendors 606 and item sites 605 below likewise turn a 601 step
            // into a type of its own.
            CreateNodeAssocation(GetNodeById("taUpdateCreateItemCurrencyRcd"), 603, 1);

            CreateNodeAssocation(GetNodeById("taIVMultibinBinToBinTransfer"), 608, 1);

            CreateNodeAssocation(GetNodeById("taIVCreatePriceLevel"), 611, 1);

            CreateNodeAssocation(GetNodeById("taIVCreatePriceGroup"), 610, 1);

            CreateNodeAssocation(GetNodeById("taIVCreateUOFMScheduleLine"), 616, 2);
            CreateNodeAssocation(GetNodeById("taIVCreateUOFMScheduleHeader"), 616, 1);

            // In 604 the price list line runs before its header at 1 and 2, the same relative
            // order as steps 3 and 4 of item master 601.
            CreateNodeAssocation(GetNodeById("taIVCreateItemPriceListLine"), 604, 1);
            CreateNodeAssocation(GetNodeById("taIVCreateItemPriceListHeader"), 604, 2);

            CreateNodeAssocation(GetNodeById("taCreateInventorySite"), 612, 1);

            CreateNodeAssocation(GetNodeById("taCreateItemVendors"), 606, 1);

            CreateNodeAssocation(GetNodeById("taCreateLotCategory"), 607, 1);

            CreateNodeAssocation(GetNodeById("taCreatePlanner"), 609, 1);

            CreateNodeAssocation(GetNodeById("taCreateSiteBin"), 613, 1);

            CreateNodeAssocation(GetNodeById("taItemSite"), 605, 1);

            CreateNodeAssocation(GetNodeById("taCreateIVItemClass"), 602, 1);

            ////************* PAYROLL ******************//
            CreateNodeAssocation(GetNodeById("taCreateLockbox"), 702, 1);
            // Lockbox types 702 and 701 are each a single step at position 1.
            CreateNodeAssocation(GetNodeById("taCreateLockboxBankDetails"), 701, 1);
            ////Benefit
            CreateNodeAssocation(GetNodeById("taCreateDeduction"), 1303, 1);
            // Deduction type 1303 creates the deduction at 1 and its pay-code basis at 2. Benefit
            // 1301 and the employee-level deduction 1309 and benefit 1307 have the same two-step
            // shape.
            CreateNodeAssocation(GetNodeById("taCreateDeductionBasedOnPayCodes"), 1303, 2);
            CreateNodeAssocation(GetNodeById("taCreateDepartment"), 1304, 1);
            CreateNodeAssocation(GetNodeById("taCreateLocation"), 1316, 1);
            CreateNodeAssocation(GetNodeById("taCreatePosition"), 1319, 1);
            CreateNodeAssocation(GetNodeById("taCreateSupervisor"), 1321, 1);
            CreateNodeAssocation(GetNodeById("taCreateWorkersCompensationCode"), 1322, 1);
            CreateNodeAssocation(GetNodeById("taCreateShiftCode"), 1320, 1);
            CreateNodeAssocation(GetNodeById("taCreatePayCode"), 1318, 1);

            CreateNodeAssocation(GetNodeById("taCreateBenefit"), 1301, 1);
            CreateNodeAssocation(GetNodeById("taCreateBenefitBasedOnPayDedCodes"), 1301, 2);
            CreateNodeAssocation(GetNodeById("taCreateEmployeeClass"), 1308, 1);

            // Employee type 1305 gets only the employee record here at 1, and the internet
            // addresses link from the earlier block fills 2.
            CreateNodeAssocation(GetNodeById("taCreateEmployee"), 1305, 1);
            CreateNodeAssocation(GetNodeById("taDeleteEmployee"), 1314, 1);

            CreateNodeAssocation(GetNodeById("taCreateEmployeeAddress"), 1306, 1);
            CreateNodeAssocation(GetNodeById("taCreateEmployeeTax"), 1313, 1);

            CreateNodeAssocation(GetNodeById("taCreateEmployeeStateTax"), 1312, 1);
            CreateNodeAssocation(GetNodeById("taCreateEmployeePayCode"), 1311, 1);

            CreateNodeAssocation(GetNodeById("taCreateEmployeeDeduction"), 1309, 1);
            CreateNodeAssocation(GetNodeById("taCreateEmployeeDeductionBasedOnPayCodes"), 1309, 2);
            CreateNodeAssocation(GetNodeById("taCreateEmployeeBenefit"), 1307, 1);
            CreateNodeAssocation(GetNodeById("taCreateEmployeeBenefitBasedOnPayDedCodes"), 1307, 2);
            ////local tax
            CreateNodeAssocation(GetNodeById("taCreateLocalTax"), 1315, 1);
            CreateNodeAssocation(GetNodeById("taCreateLocalTaxDetail"), 1315, 2);
            CreateNodeAssocation(GetNodeById("taCreateEmployeeLocalTax"), 1310, 1);

            // Manual check type 1317 puts the payroll batch header at 1, the check line at 2 and
            // the check header at 3, so the batch comes before any check.
            CreateNodeAssocation(GetNodeById("taCreatePayrollBatchHeaderInsert"), 1317, 1);
            CreateNodeAssocation(GetNodeById("taCreateManualCheckLineInsert"), 1317, 2);
            CreateNodeAssocation(GetNodeById("taCreateManualCheckHeaderInsert"), 1317, 3);

            // Computer check type 1302 reuses the batch header node at 1 and adds only the check
            // line at 2, with no check header step.
            CreateNodeAssocation(GetNodeById("taCreatePayrollBatchHeaderInsert"), 1302, 1);
            CreateNodeAssocation(GetNodeById("taCreateComputerCheckLineInsert"), 1302, 2);

            ////*************PAYABLES MANAGEMENT *******************//

            ////Purchase Invoices

            CreateNodeAssocation(GetNodeById("taUpdateCreateVendorRcd"), 904, 1);
            // Purchase invoice type 904 runs vendor record 1, vendor address 2, tax 3 and
            // distribution 4. Then come the analytic distribution from below at 5, the transaction
            // at 6 and taMdaUpdate at 7.
            CreateNodeAssocation(GetNodeById("taCreateVendorAddress"), 904, 2);
            CreateNodeAssocation(GetNodeById("taPMTransactionTaxInsert"), 904, 3);
            CreateNodeAssocation(GetNodeById("taPMDistribution"), 904, 4);
            CreateNodeAssocation(GetNodeById("taPMTransactionInsert"), 904, 6);
            CreateNodeAssocation(GetNodeById("taMdaUpdate"), 904, 7);

            // Vendor address type 906 is the address at 1 plus internet addresses at 2. Vendor
            // master 905 chains vendor, address, PA vendor record and internet addresses at 1 to
            // 4.
            CreateNodeAssocation(GetNodeById("taCreateVendorAddress"), 906, 1);
            CreateNodeAssocation(GetNodeById("taUpdateCreateVendorRcd"), 905, 1);
            CreateNodeAssocation(GetNodeById("taCreateVendorAddress"), 905, 2);
            CreateNodeAssocation(GetNodeById("taUpdateCreatePAVendorRcd"), 905, 3);

            // Scheduled payments type 903 is a single step.
            CreateNodeAssocation(GetNodeById("taPMSchedPmnts"), 903, 1);

            //Payments
            CreateNodeAssocation(GetNodeById("taUpdateCreateVendorRcd"), 902, 1);
            // Payment type 902 reuses the vendor record and vendor address at 1 and 2. Then come
            // distribution 3, the analytic distribution from below at 4, the manual check at 5 and
            // taMdaUpdate at 6.
            CreateNodeAssocation(GetNodeById("taCreateVendorAddress"), 902, 2);
            CreateNodeAssocation(GetNodeById("taPMDistribution"), 902, 3);
            CreateNodeAssocation(GetNodeById("taPMManualCheck"), 902, 5);
            CreateNodeAssocation(GetNodeById("taMdaUpdate"), 902, 6);

            ////Buyer Master
            CreateNodeAssocation(GetNodeById("taCreateBuyer"), 901, 1);

            ////********** PURCHASING *****************//
            CreateNodeAssocation(GetNodeById("taUpdateCreateItemRcd"), 1005, 1);
            // Purchase order type 1005 creates item, vendor, vendor address, customer and customer
            // address at 1 to 5, before tax at 6 and distribution at 7. Position 8 is the analytic
            // distribution, and the PO line at 9 runs before the PO header at 10.
            CreateNodeAssocation(GetNodeById("taUpdateCreateVendorRcd"), 1005, 2);
            CreateNodeAssocation(GetNodeById("taCreateVendorAddress"), 1005, 3);
            CreateNodeAssocation(GetNodeById("taUpdateCreateCustomerRcd"), 1005, 4);
            CreateNodeAssocation(GetNodeById("taCreateCustomerAddress"), 1005, 5);
            CreateNodeAssocation(GetNodeById("taPopIvcTaxInsert"), 1005, 6);
            CreateNodeAssocation(GetNodeById("taPopDistribution"), 1005, 7);
            CreateNodeAssocation(GetNodeById("taPoLine"), 1005, 9);
            CreateNodeAssocation(GetNodeById("taPoHdr"), 1005, 10);

            CreateNodeAssocation(GetNodeById("taUpdateCreateItemRcd"), 1002, 1);
            CreateNodeAssocation(GetNodeById("taUpdateCreateVendorRcd"), 1002, 2);
            CreateNodeAssocation(GetNodeById("taCreateVendorAddress"), 1002, 3);
            CreateNodeAssocation(GetNodeById("taPopRcptLineTaxInsert"), 1002, 4);
            CreateNodeAssocation(GetNodeById("taPopDistribution"), 1002, 5);
            // In type 1002 the match invoice line at 9 and the shipment match at 10 run before the
            // match header at 11. Position 6 is the analytic distribution added below.
            CreateNodeAssocation(GetNodeById("taPopEnterMatchInvLine"), 1002, 9);
            CreateNodeAssocation(GetNodeById("taPopEnterMatchInvToShpMultiLine"), 1002, 10);
            CreateNodeAssocation(GetNodeById("taPopEnterMatchInvHdr"), 1002, 11);
            CreateNodeAssocation(GetNodeById("taMdaUpdate"), 1002, 12);

            ////Receipts
            CreateNodeAssocation(GetNodeById("taUpdateCreateItemRcd"), 1003, 1);
            // Receipt type 1003 puts lot and serial at 4 and 5, ahead of the receipt line at 6.
            // Multi-bin, line tax, user defined and distribution follow at 7 to 10, then the
            // analytic distribution from below at 11, the header at 12 and taMdaUpdate at 13.
            CreateNodeAssocation(GetNodeById("taUpdateCreateVendorRcd"), 1003, 2);
            CreateNodeAssocation(GetNodeById("taCreateVendorAddress"), 1003, 3);
            CreateNodeAssocation(GetNodeById("taPopRcptLotInsert"), 1003, 4);
            CreateNodeAssocation(GetNodeById("taPopRcptSerialInsert"), 1003, 5);
            CreateNodeAssocation(GetNodeById("taPopRcptLineInsert"), 1003, 6);
            CreateNodeAssocation(GetNodeById("taPopRcptMultiBin"), 1003, 7);
            CreateNodeAssocation(GetNodeById("taPopRcptLineTaxInsert"), 1003, 8);
            CreateNodeAssocation(GetNodeById("taPopRctUserDefined"), 1003, 9);
            CreateNodeAssocation(GetNodeById("taPopDistribution"), 1003, 10);
            CreateNodeAssocation(GetNodeById("taPopRcptHdrInsert"), 1003, 12);
            CreateNodeAssocation(GetNodeById("taMdaUpdate"), 1003, 13);
            
            // Void 1007, delete 1006, SOP link removal 1004 and site mapping 1001 are each a
            // single step at position 1.
            CreateNodeAssocation(GetNodeById("taPopPoVoid"), 1007, 1);

            CreateNodeAssocation(GetNodeById("taPopPoDelete"), 1006, 1);

            CreateNodeAssocation(GetNodeById("taPopRemoveSopLink"), 1004, 1);

            CreateNodeAssocation(GetNodeById("taPOPMapSites"), 1001, 1);

            //// Time and Expense Management
            //// Employee Expenses
            CreateNodeAssocation(GetNodeById("taUpdateCreateVendorRcd"), 806, 1);
            CreateNodeAssocation(GetNodeById("taCreateVendorAddress"), 806, 2);
            // Employee expense type 806 creates the vendor and its address at 1 and 2, then the
            // expense line at 3, tax at 4 and the header last at 5.
            CreateNodeAssocation(GetNodeById("taPAEmpExpenseLineInsert"), 806, 3);
            CreateNodeAssocation(GetNodeById("taPAEmpExpenseTaxInsert"), 806, 4);
            CreateNodeAssocation(GetNodeById("taPAEmpExpenseHdrInsert"), 806, 5);

            //// Employee TimeSheets
            CreateNodeAssocation(GetNodeById("taPATimeSheetLineInsert"), 814, 1);
            // Time sheet type 814, and miscellaneous log 807 below, both put the line at 1 and the
            // header at 2.
            CreateNodeAssocation(GetNodeById("taPATimeSheetHdrInsert"), 814, 2);

            //// Miscellaneous Transaction Log
            CreateNodeAssocation(GetNodeById("taPAMiscLogLineInsert"), 807, 1);
            CreateNodeAssocation(GetNodeById("taPAMiscLogHdrInsert"), 807, 2);

            //// Project Change Order
            CreateNodeAssocation(GetNodeById("taPAChangeOrderEntryBudget"), 802, 2);
            CreateNodeAssocation(GetNodeById("taPAChangeOrderEntryFeeSchedule"), 802, 3);
            CreateNodeAssocation(GetNodeById("taPAChangeOrderEntryFeeDetail"), 802, 5);
            // Change order type 802 is written out of order. By position it runs header 1, budget
            // 2, fee schedule 3, fee header 4 and fee detail 5, so the fee header runs before its
            // detail.
            CreateNodeAssocation(GetNodeById("taPAChangeOrderEntryFeeHeader"), 802, 4);
            CreateNodeAssocation(GetNodeById("taPAChangeOrderEntryHdr"), 802, 1);

            //// Project Equipment Transactions
            CreateNodeAssocation(GetNodeById("taPAEquipLogLineInsert"), 805, 2);
            // Equipment log type 805 is the reverse of 814 and 807: header at 1, line at 2.
            CreateNodeAssocation(GetNodeById("taPAEquipLogHdrInsert"), 805, 1);

            //// Contract Master
            CreateNodeAssocation(GetNodeById("taPAContracts"), 803, 1);
            // Contract master 803 runs the contract at 1 and its billing cycle at 2. Accounts
            // setup then comes at 3, ahead of projects at 4. In project master 808 this is the
            // other way round, with projects at 1 and accounts setup at 3. The remaining project
            // steps fill 5 to 10.
            CreateNodeAssocation(GetNodeById("taPAContractBillingCycle"), 803, 2);
            CreateNodeAssocation(GetNodeById("taPAAccountsSetup"), 803, 3);
            CreateNodeAssocation(GetNodeById("taPAProjects"), 803, 4);
            CreateNodeAssocation(GetNodeById("taPAProjectBillingCycle"), 803, 5);
            CreateNodeAssocation(GetNodeById("taPAProjectAccess"), 803, 6);
            CreateNodeAssocation(GetNodeById("taPAProjectEquip"), 803, 7);
            CreateNodeAssocation(GetNodeById("taPAProjectFeeSchedule"), 803, 8);
            CreateNodeAssocation(GetNodeById("taPAProjectFee"), 803, 9);
            CreateNodeAssocation(GetNodeById("taPAProjectBudgetMaster"), 803, 10);
            // taPAContractBillingCycle is also the only step of type 804.
            CreateNodeAssocation(GetNodeById("taPAContractBillingCycle"), 804, 1);

            //// Project Employee
            CreateNodeAssocation(GetNodeById("taPAAccountsSetup"), 801, 1);

            //// Project Master
            CreateNodeAssocation(GetNodeById("taPAProjects"), 808, 1);
            CreateNodeAssocation(GetNodeById("taPAProjectBillingCycle"), 808, 2);
            CreateNodeAssocation(GetNodeById("taPAAccountsSetup"), 808, 3);
            CreateNodeAssocation(GetNodeById("taPAProjectAccess"), 808, 4);
            CreateNodeAssocation(GetNodeById("taPAProjectEquip"), 808, 5);
            CreateNodeAssocation(GetNodeById("taPAProjectFeeSchedule"), 808, 6);
            CreateNodeAssocation(GetNodeById("taPAProjectFee"), 808, 7);
            CreateNodeAssocation(GetNodeById("taPAProjectBudgetMaster"), 808, 8);
            // Each project step from 808 also stands alone as its own type at position 1: billing
            // cycle 810, access 809, equipment 812 and budget 811. Fee schedule and fee share type
            // 813 at 1 and 2.
            CreateNodeAssocation(GetNodeById("taPAProjectBillingCycle"), 810, 1);
            CreateNodeAssocation(GetNodeById("taPAProjectAccess"), 809, 1);
            CreateNodeAssocation(GetNodeById("taPAProjectEquip"), 812, 1);
            CreateNodeAssocation(GetNodeById("taPAProjectFeeSchedule"), 813, 1);
            CreateNodeAssocation(GetNodeById("taPAProjectFee"), 813, 2);
            CreateNodeAssocation(GetNodeById("taPAProjectBudgetMaster"), 811, 1);

            ////***** SALES ORDER PROCESSING ******//
            CreateNodeAssocation(GetNodeById("taUpdateCreateCustomerRcd"), 1101, 1);
            // Cash receipt type 1101 runs customer 1, address 2 and distribution 3, then the
            // analytic distribution from below at 4 and the receipt at 5.
            CreateNodeAssocation(GetNodeById("taCreateCustomerAddress"), 1101, 2);
            CreateNodeAssocation(GetNodeById("taRMDistribution"), 1101, 3);
            CreateNodeAssocation(GetNodeById("taRMCashReceiptInsert"), 1101, 5);

            CreateNodeAssocation(GetNodeById("taUpdateCreateCustomerRcd"), 1115, 1);
            CreateNodeAssocation(GetNodeById("taCreateCustomerAddress"), 1115, 2);
            // Sales transaction type 1115 adds commissions and tax at 3 and 4, after the customer
            // steps. Position 6 is the analytic distribution, followed by the transaction at 7 and
            // taMdaUpdate at 8.
            CreateNodeAssocation(GetNodeById("taRMCommissions"), 1115, 3);
            CreateNodeAssocation(GetNodeById("taRMTransactionTaxInsert"), 1115, 4);
            CreateNodeAssocation(GetNodeById("taRMDistribution"), 1115, 5);
            CreateNodeAssocation(GetNodeById("taRMTransaction"), 1115, 7);
            CreateNodeAssocation(GetNodeById("taMdaUpdate"), 1115, 8);

            // Apply type 1116 starts at 2 here, as does unapply 1117 below. Each gets the analytic
            // distribution at 1, so analytics runs before the apply or unapply.
            CreateNodeAssocation(GetNodeById("taRMApply"), 1116, 2);

            CreateNodeAssocation(GetNodeById("taRMSchedPmnts"), 1113, 1);

            CreateNodeAssocation(GetNodeById("taRMVoidTransaction"), 1118, 1);

            CreateNodeAssocation(GetNodeById("taRMUnapplyTransaction"), 1117, 2);

            CreateNodeAssocation(GetNodeById("taDeleteCustomerRcd"), 1107, 1);

            CreateNodeAssocation(GetNodeById("taDeleteSalespersonRcd"), 1112, 1);

            CreateNodeAssocation(GetNodeById("taCreateCustomerItems"), 1108, 1);

            CreateNodeAssocation(GetNodeById("taCreateCustomerClass"), 1106, 1);

            // Customer master 1102 creates the customer, address and parent id at 1 to 3 and links
            // the child at 4. Internet addresses finish it at 5.
            CreateNodeAssocation(GetNodeById("taUpdateCreateCustomerRcd"), 1102, 1);
            CreateNodeAssocation(GetNodeById("taCreateCustomerAddress"), 1102, 2);
            CreateNodeAssocation(GetNodeById("taCreateParentID"), 1102, 3);
            CreateNodeAssocation(GetNodeById("taParentIDChild"), 1102, 4);

            // Parent id type 1109 repeats the last two steps of 1102, and type 1105 has only the
            // child link.
            CreateNodeAssocation(GetNodeById("taCreateParentID"), 1109, 1);
            CreateNodeAssocation(GetNodeById("taParentIDChild"), 1109, 2);

            CreateNodeAssocation(GetNodeById("taParentIDChild"), 1105, 1);

            CreateNodeAssocation(GetNodeById("taCreateCustomerAddress"), 1103, 1);
            CreateNodeAssocation(GetNodeById("taDeleteCustomerAddress"), 1104, 1);

            CreateNodeAssocation(GetNodeById("taCreateProspect"), 1110, 1);

            CreateNodeAssocation(GetNodeById("taCreateSalesperson"), 1111, 1);

            CreateNodeAssocation(GetNodeById("taCreateTerritory"), 1114, 1);

            ////************Sales Invoice Recurring Change Orders*******//
            CreateNodeAssocation(GetNodeById("taUpdateCreateItemRcd"), 1206, 1);
            CreateNodeAssocation(GetNodeById("taUpdateCreateCustomerRcd"), 1206, 2);
            CreateNodeAssocation(GetNodeById("taCreateCustomerAddress"), 1206, 3);
            CreateNodeAssocation(GetNodeById("taSopSerial"), 1206, 4);
            CreateNodeAssocation(GetNodeById("taSopLotAuto"), 1206, 5);
            CreateNodeAssocation(GetNodeById("taSopLineIvcInsert"), 1206, 6);
            CreateNodeAssocation(GetNodeById("taSopLineIvcInsertComponent"), 1206, 7);
            CreateNodeAssocation(GetNodeById("taSopTrackingNum"), 1206, 8);
            CreateNodeAssocation(GetNodeById("taSopCommissions"), 1206, 9);
            CreateNodeAssocation(GetNodeById("taSopLineIvcTaxInsert"), 1206, 10);
            CreateNodeAssocation(GetNodeById("taCreateSopPaymentInsertRecord"), 1206, 11);
            CreateNodeAssocation(GetNodeById("taSopUserDefined"), 1206, 12);
            CreateNodeAssocation(GetNodeById("taSopDistribution"), 1206, 13);
            CreateNodeAssocation(GetNodeById("taSopMultiBin"), 1206, 15);
            CreateNodeAssocation(GetNodeById("taSopHdrIvcInsert"), 1206, 16);
            CreateNodeAssocation(GetNodeById("taSopToPopLink"), 1206, 17);
            CreateNodeAssocation(GetNodeById("taSopUpdateCreateProcessHold"), 1206, 18);
            CreateNodeAssocation(GetNodeById("taCreateSOPTrackingInfo"), 1206, 19);
            CreateNodeAssocation(GetNodeById("taMdaUpdate"), 1206, 20);

            // Several 1206 steps also stand alone at position 1: serial 1205, component 1201,
            // SOP-to-POP link 1204 and the process hold update 1209.
            CreateNodeAssocation(GetNodeById("taSopSerial"), 1205, 1);

            CreateNodeAssocation(GetNodeById("taSopLineIvcInsertComponent"), 1201, 1);

            CreateNodeAssocation(GetNodeById("taSopToPopLink"), 1204, 1);

            CreateNodeAssocation(GetNodeById("taSopVoidDocument"), 1210, 1);

            CreateNodeAssocation(GetNodeById("taCreateProcessHold"), 1202, 1);

            CreateNodeAssocation(GetNodeById("taSopUpdateCreateProcessHold"), 1209, 1);
            // Line delete type 1203 starts at 2, so its analytic distribution at 1 runs first.
            CreateNodeAssocation(GetNodeById("taSopLineDelete"), 1203, 2);

            // Distribution type 1208 also begins at 2, with analytics at 1 ahead of the
            // distribution.
            CreateNodeAssocation(GetNodeById("taSopDistribution"), 1208, 2);

            CreateNodeAssocation(GetNodeById("taSopDeleteDocument"), 1207, 1);

            CreateNodeAssocation(GetNodeById("taAATrxDimCodeMaint"), 1323, 1);

            CreateNodeAssocation(GetNodeById("taCreateAssetBook"), 1324, 1);

            CreateNodeAssocation(GetNodeById("taCreateAssetBookITC"), 1325, 1);

            ////ANALYTIC ACCOUNTING
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 104, 2);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 105, 2);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 506, 2);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 615, 5);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 614, 5);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 904, 5);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 902, 4);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1005, 8);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1002, 6);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1003, 11);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1101, 4);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1115, 6);
            // For 1116, 1117, 1208 and 1203 analytics takes position 1, ahead of the step linked
            // earlier at 2.
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1116, 1);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1117, 1);

            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1206, 14);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1208, 1);
            CreateNodeAssocation(GetNodeById("taAnalyticsDistribution"), 1203, 1);


            ////*************************HUMAN RESOURCES ********************//
            ////Applicant
            CreateNodeAssocation(GetNodeById("taCreateApplicantEducation"), "HRApplicantEducationType", 1);
            ////Applicant Interview
            CreateNodeAssocation(GetNodeById("taCreateApplicantInterviewInsert"), "HRApplicantInterviewType", 1);
            // From here on the document type is named by a string. The interview insert runs at 1
            // and the update at 2, so the record is created before it is updated.
            CreateNodeAssocation(GetNodeById("taApplicantInterviewUpdate"), "HRApplicantInterviewType", 2);
            ////Applicant References
            CreateNodeAssocation(GetNodeById("taCreateApplicantReferences"), "HRApplicantReferenceType", 1);
            ////Applicant Skills
            CreateNodeAssocation(GetNodeById("taCreateApplicantSkills"), "HRApplicantSkillType", 1);
            ////Applicant Tests
            CreateNodeAssocation(GetNodeById("taCreateApplicantTests"), "HRApplicantTestType", 1);
            ////Applicant Information
            CreateNodeAssocation(GetNodeById("taCreateApplicant"), "HRApplicantType", 1);
            ////Applicant Work History
            CreateNodeAssocation(GetNodeById("taCreateApplicantWorkHistory"), "HRApplicantWorkHistoryType", 1);
            ////Skills Sets
            CreateNodeAssocation(GetNodeById("taCreateSkillSets"), "HRCreateSkillSetType", 1);
            // The skill set is at 1 and its line at 2, so the set is created before its lines.
            CreateNodeAssocation(GetNodeById("taCreateSkillSetsLine"), "HRCreateSkillSetType", 2);
            ////Tests
            CreateNodeAssocation(GetNodeById("taCreateTests"), "HRCreateTestType", 1);
            ////Applicant Application
            CreateNodeAssocation(GetNodeById("taDeleteApplicantApplication"), "HRDeleteApplicantApplicationType", 1);
            ////Applicant Education
            CreateNodeAssocation(GetNodeById("taDeleteApplicantEducationLine"), "HRDeleteApplicantEducationLineType", 1);
            // Line deletes and whole-record deletes each get their own type at position 1, instead
            // of being ordered inside one type.
            CreateNodeAssocation(GetNodeById("taDeleteApplicantEducation"), "HRDeleteApplicantEducationType", 1);
            ////Applicant Interview
            CreateNodeAssocation(GetNodeById("taDeleteApplicantInterview"), "HRDeleteApplicantInterviewType", 1);
            ////Applicant Reference
            CreateNodeAssocation(GetNodeById("taDeleteApplicantReferencesLine"), "HRDeleteApplicantReferenceLineType", 1);
            CreateNodeAssocation(GetNodeById("taDeleteApplicantReferences"), "HRDeleteApplicantReferenceType", 1);
            ////Applicant Requisition
            CreateNodeAssocation(GetNodeById("taDeleteApplicantRequisitionsLine"), "HRDeleteApplicantRequisitionType", 1);
            ////Applicant Test
            CreateNodeAssocation(GetNodeById("taDeleteApplicantTestsLine"), "HRDeleteApplicantTestLineType", 1);
            CreateNodeAssocation(GetNodeById("taDeleteApplicantTests"), "HRDeleteApplicantTestType", 1);
            ////Applicant Information
            CreateNodeAssocation(GetNodeById("taDeleteApplicant"), "HRDeleteApplicantType", 1);
            ////Applicant Work History
            CreateNodeAssocation(GetNodeById("taDeleteApplicantWorkHistoryLine"), "HRDeleteApplicantWorkHistoryLineType", 1);
            CreateNodeAssocation(GetNodeById("taDeleteApplicantWorkHistory"), "HRDeleteApplicantWorkHistoryType", 1);
            ////Requisition
            CreateNodeAssocation(GetNodeById("taDeleteRequisition"), "HRDeleteRequistionType", 1);
            ////Skill Sets
            CreateNodeAssocation(GetNodeById("taDeleteSkillSetsLine"), "HRDeleteSkillSetLineType", 1);
            CreateNodeAssocation(GetNodeById("taDeleteSkillSets"), "HRDeleteSkillSetType", 1);
            ////Skill
            CreateNodeAssocation(GetNodeById("taDeleteSkills"), "HRDeleteSkillType", 1);
            ////Test
            CreateNodeAssocation(GetNodeById("taDeleteTests"), "HRDeleteTestType", 1);
            ////Requisition
            CreateNodeAssocation(GetNodeById("taCreateRequisitions"), "HRRequisitionType", 1);
            ////Skill
            CreateNodeAssocation(GetNodeById("taCreateSkills"), "HRSkillType", 1);
            //*******************PAYROLL***********//
            CreateNodeAssocation(GetNodeById("taDeleteEmployeeAddress"), "UPRDeleteEmployeeAddressType", 1);

            //******************GENERAL LEDGER ********************//
            
            ////Batch
            CreateNodeAssocation(GetNodeById("taCreateUpdateBatchHeaderRcd"), "SMTransactionBatchType", 1);

            //********************PAYABLES MANAGEMENT ***************//
            CreateNodeAssocation(GetNodeById("taDeleteVendorAddress"), "PMDeleteVendorAddressType", 1);

            ////*******************PAYROLL***********//
            
            ////Pay Code
            CreateNodeAssocation(GetNodeById("taDeleteEmployeePayCode"), "UPRDeleteEmployeePayCodeType", 1);

            // Placed at position 5 of the string-named FSServiceCallType. No other node is linked
            // to that type name in this method.
            CreateNodeAssocation(GetNodeById("taFSServiceCallMultiTech"), "FSServiceCallType", 5);

            //GP2010
            if (PostGP2010)
            {
                // These three links are made only when PostGP2010 is true. When it is false, the
                // match lot and serial steps and the asset purchase type get no node here.
                CreateNodeAssocation(GetNodeById("taPopEnterMatchLotInsert"), "POPEnterMatchInvoiceType", 7);
                CreateNodeAssocation(GetNodeById("taPopEnterMatchSerialInsert"), "POPEnterMatchInvoiceType", 8);
                CreateNodeAssocation(GetNodeById("taCreateAssetPurchase"), "FACreateAssetPurchaseType", 1);
            }

			////Intercompany
			CreateNodeAssocation(GetNodeById("E1_AP_INTERCOMPANY_HEADER"), "PMTransactionType", 8);
			// The intercompany nodes take positions 8 and 10 of PMTransactionType and 5 and 6 of
			// GLTransactionType. These are the only links to those type names made in this method.
			CreateNodeAssocation(GetNodeById("E1_AP_INTERCOMPANY_LINE"), "PMTransactionType", 10);
			CreateNodeAssocation(GetNodeById("E1_GL_INTERCOMPANY_HEADER"), "GLTransactionType", 5);
			CreateNodeAssocation(GetNodeById("E1_GL_INTERCOMPANY_LINE"), "GLTransactionType", 6);
		}
	}
}
