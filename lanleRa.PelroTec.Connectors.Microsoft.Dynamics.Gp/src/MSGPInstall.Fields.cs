/*
 * Written for the build (missing from the first commit): the two steps InstallAll runs after the
 * nodes are written. CreateFields runs the install sections of the other MSGPInstall pieces, each of
 * which writes its nodes, their numbered fields and, right after them, the list items of its list
 * and checkbox fields (see the header of MSGPInstall.ModuleNodesAndLookups.cs), so
 * CreateFieldListItems has no items left to add.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public static partial class MSGPInstall
    {
        private static void CreateFields()
        {
            InstallCompanyNodes();
            InstallAnalyticalAccountingNodes();
            InstallFieldServiceNodes();
            InstallFixedAssetNodes();
            InstallGeneralLedgerNodes();
            InstallHumanResourcesNodes();
            InstallInventoryNodes();
            InstallLockboxNodes();
            InstallPayrollNodes();
            InstallProjectAccountingNodes();
            InstallPurchaseOrderProcessingNodes();
            InstallPurchasingNodes();
            InstallReceivablesNodes();
            InstallSalesOrderProcessingNodes();
            InstallSharedMasterNodes();
        }

        private static void CreateFieldListItems()
        {
        }
    }
}
