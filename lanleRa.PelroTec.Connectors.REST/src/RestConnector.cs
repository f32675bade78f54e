/*
 * Plugs the REST connector into the PelroTec engine by overriding the engine's Connector
 * contract. Most overrides return fixed values, empty collections or null, so the connector
 * reports itself as set up and valid without checking anything. The working parts are the install
 * step, which backfills a column, and the permission lookup, which finds or builds a
 * RestConnectorPermission for a user. GetSetupButtons adds four ribbon buttons whose private click
 * handlers open the service provider list, the provider setup form and the import and export
 * dialogs.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TreeNode = System.Windows.Forms.TreeNode;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    ///     Entry point between PelroTec and the REST connector.
    /// </summary>
    internal class RestConnector : lanleRa.PelroTec.Engine.Connector
    {
        /// <summary>
        /// Backing field for Test; HandleDerivedSetup resets it to an empty string.
        /// </summary>
        private string _test;

        public virtual string Test
        {
            get { return _test; }
            set { _test = value; }
        }

        /// <summary>
        /// Hands the id to the engine's Connector base constructor.
        /// </summary>
        public RestConnector(Guid id) : base(id)
        {
        }

        public RestConnector()
        {
        }

        #region Entity Methods

        /// <summary>
        ///     Handle any setup specific to the derived connector
        ///     Always called on construct of Entity
        ///     Overriding this means set properties in one place
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Starts Test as an empty string rather than null.
            _test = string.Empty;
        }

        /// <summary>
        ///     Validate on save
        /// </summary>
        public override bool CheckRequired()
        {
            // No field is required, so saving always passes validation.
            return true;
        }

        #endregion

        #region Install Methods

        public override void Install()
        {
            // Sets UseNull to 0 on every RestDestination row where it is null. Rows that already
            // hold a value are not matched, so running the install again changes nothing.
            EntityBase.ExecuteSQLQuery(@"update RestDestination set UseNull = 0 where UseNull is null");
        }

        public override IList<string> UpgradeDataBaseColumnCommands()
        {
            // No column upgrades are needed, so an empty list is returned.
            return new List<string>();
        }

        public override void ReInstall()
        {
        }

        #endregion

        #region Instances

        /// <summary>
        ///     Gets all the instances of the connector
        /// </summary>
        public override IList<ConnectorInstance> GetInstances()
        {
            // Returns a new empty list on each call; the connector keeps no stored instances.
            return new List<ConnectorInstance>();
        }

        /// <summary>
        ///     Gets the default instance
        /// </summary>
        public override ConnectorInstance GetDefaultInstance()
        {
            // Builds a fresh RestInstance on every call, flagged as the default and as not local.
            return new RestInstance
            {
                IsDefault = true,
                IsLocal = false
            };
        }

        /// <summary>
        ///     Gets the instance from the model supplied
        /// </summary>
        /// <param name="model">The model that the instance is based on</param>
        public override ConnectorInstance GetInstanceFromModel(object model)
        {
            // Every model maps to no instance.
            return null;
        }

        #endregion

        /// <summary>
        ///     Validates the connection
        /// </summary>
        /// <param name="connectJson">Connection json</param>
        /// <param name="message">Message output</param>
        /// <returns>Whether the connection was true or false</returns>
        public override bool ValidateConnection(string connectJson, out string message)
        {
            // The connection json is not inspected; every connection is reported valid with an
            // empty message.
            message = string.Empty;
            return true;
        }

        /// <summary>
        ///     Gets the connections tenant
        /// </summary>
        /// <param name="connectJson">Connection json</param>
        /// <param name="message">Message output</param>
        /// <returns>List of tenants</returns>
        public override List<TenantBase> GetConnectionTenants(string connectJson, out string message)
        {
            // No tenants are offered for any connection json.
            message = string.Empty;
            return new List<TenantBase>();
        }

        /// <summary>
        ///     Is connector set up correctly
        /// </summary>
        public override bool IsConnectorSetUp()
        {
            // Always reports the connector as set up.
            return true;
        }

        /// <summary>
        ///     Get users permission for the connector
        /// </summary>
        /// <param name="user">User parameter</param>
        public override ConnectorPermissionBase GetUserPermission(User user)
        {
            // Looks up the stored permission for this connector id and the user's id by building
            // the query text from both. When none is found, a new permission holding this user and
            // connector is returned instead, so the result is never null.
            return (GetFirstByQuery<RestConnectorPermission>("from RestConnectorPermission where ConnectorId = '" + Id +
                                                            "' and User = '" + user.Id + "'"
                    ) ?? new RestConnectorPermission(user, this));
        }

        /// <summary>
        ///     Export routine returning a TreeNode of external data to be exported with PelroTec import/export.
        /// </summary>
        /// <returns>External node</returns>
        public override TreeNode ExportNode()
        {
            // No external node is produced for export.
            return null;
        }

        public override TreeNode ExportObject()
        {
            return null;
        }

        public override RealTimeDataSourceBase Deserialise(string xml)
        {
            return null;
        }

        public override bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml)
        {
            // Returns false for every connector object xml.
            return false;
        }

        public override string ImportExportNodeName()
        {
            // Fixed name used for this connector in import and export.
            return "REST";
        }

        public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString,
            BackgroundWorker worker)
        {
            // Import leaves the entities untouched and reports no error.
            errorString = string.Empty;
        }

        public override void HandleConnectorImportObjects(EntityBase entity, out string errorString)
        {
            errorString = string.Empty;
        }

        public override string[] GetConnectorImportObjectFriendlyValue(EntityBase entity)
        {
            // No friendly values are given for any imported entity.
            return new string[] { };
        }

        public override bool HasWebServiceSettings()
        {
            // Reports that the connector has web service settings. UpdateWebServiceSettings and
            // ValidateWebServiceUrl likewise report success without doing any work.
            return true;
        }

        /// <summary>
        ///     Deregistering real time tables and triggers routine
        /// </summary>
        public override void DeRegisterRealtimeTriggers()
        {
        }

        /// <summary>
        ///     Check if the database development database contains the Default connection and is the data default
        /// </summary>
        /// <param name="defaultName">Name of the default</param>
        /// <returns>Return true if it exists; false otherwise</returns>
        public override bool IsMssqlDefaultUsed(string defaultName)
        {
            return false;
        }

        /// <summary>
        ///     Opens the maintenance form
        /// </summary>
        public override void OpenMaintenanceForm()
        {
        }

        /// <summary>
        ///     Method to load the connectors default values if they are not loaded.
        /// </summary>
        public override void LoadDefaults()
        {
        }

        /// <summary>
        ///     Get connector version
        /// </summary>
        public override string GetVersion()
        {
            // Reads the version of the assembly that defines the runtime type, so the value
            // follows the built assembly rather than a hard-coded string.
            return Assembly.GetAssembly(GetType()).GetName().Version.ToString();
        }

        public override void OpenLoginDetailForm()
        {
        }

        /// <summary>
        ///     Gets a list of setup buttons for the setup ribbon
        /// </summary>
        public override IList<BarButtonItem> GetSetupButtons()
        {
            // Builds the four setup ribbon buttons in display order: provider list, provider
            // setup, export and import. Each one is wired to its own private click handler.
            var _return = new List<BarButtonItem>();

            // The two setup buttons share small image index 8, while export and import use the
            // large image indexes 11 and 12.
            var restSetup = new BarButtonItem
            {
                Caption = "Service Providers", Description = "Maintain service providers",
                Hint = "Maintain REST service providers", ImageIndex = 8
            };
            restSetup.ItemClick += restSetup_ItemClick;

            var defaultStuff = new BarButtonItem
            {
                Caption = "Service Provider Setup", Description = "Service Provider Setup",
                Hint = "Service Provider Setup", ImageIndex = 8
            };
            defaultStuff.ItemClick += defaultSetup_ItemClick;

            BarButtonItem export = new BarButtonItem
            {
                Caption = "Export",
                Description = "Export Settings",
                Hint = "Export REST Settings",
                LargeImageIndex = 11
            };

            export.ItemClick += export_ItemClick;

            BarButtonItem import = new BarButtonItem
            {
                Caption = "Import",
                Description = "Import Settings",
                Hint = "Import REST Settings",
                LargeImageIndex = 12
            };

            import.ItemClick += import_ItemClick;
            // The order in which the buttons are added is the order in which they are returned.
            _return.Add(restSetup);
            _return.Add(defaultStuff);
            _return.Add(export);
            _return.Add(import);

            return _return;
        }

        private void import_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each click creates a new import form, centres it over the ribbon's top-level form
            // and shows it modally, so the rest of the application's windows are blocked until the
            // dialog closes.
            Form restImport = new FormRestImport();
            // The cast assumes the sender is the RibbonBarManager; any other sender type throws
            // InvalidCastException.
            RoutineHelper.CentreWindowsForm(restImport, ((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
            restImport.ShowDialog();
            restImport.Dispose();
        }

        private void export_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Follows the same pattern as the import handler: a new export form per click, centred
            // and shown modally.
            Form restExport = new FormRestExport();
            RoutineHelper.CentreWindowsForm(restExport, ((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
            restExport.ShowDialog();
            restExport.Dispose();
        }

        /// <summary>
        ///     Gets a list of admin buttons for the admin ribbon
        /// </summary>
        public override IList<BarButtonItem> GetAdminButtons()
        {
            // Returns null rather than an empty list, unlike GetSetupButtons.
            return null;
        }

        /// <summary>
        ///     Opens the required form from Great Plains
        /// </summary>
        /// <param name="formName">Name of the form to open</param>
        public override void OpenFormFromGp(string formName)
        {
        }

        public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
        {
            // Returns a new blank form, and IsTemplateEnabled below reports false.
            return new Form();
        }

        public override bool IsTemplateEnabled
        {
            get { return false; }
        }

        public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
        {
            return null;
        }

        public override ExcelTemplateObject GetTemplate()
        {
            return null;
        }

        public override bool IncludeTemplateHeaderOption()
        {
            return false;
        }

        public override string TemplateRequiredFieldMessage()
        {
            return string.Empty;
        }

        /// <summary>
        ///     Whether the wizard form's next button should be enabled
        /// </summary>
        public override bool EnableNextButton { get; set; }

        public override DataTable GetDataFromQuery(string query, string tenant)
        {
            // No query is run; the result is null for any query and tenant.
            return null;
        }

        public override bool UpdateWebServiceSettings()
        {
            return true;
        }

        public override TreeNode GetDefaultScriptConnections()
        {
            return null;
        }

        /// <summary>
        ///     Gets the default script connection values
        /// </summary>
        public override List<KeyValuePair<string, string>> GetDefaultScriptConnectionValues()
        {
            // No default script connection values are supplied.
            return new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        ///     Handle default connection export
        /// </summary>
        public override TreeNode GetDefaultConnectionsForExport()
        {
            return null;
        }

        public override bool ValidateWebServiceUrl()
        {
            return true;
        }

        /// <summary>
        ///     Handle default connection deserialise
        /// </summary>
        public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
        {
            return null;
        }

        public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        {
            return new string[] { };
        }

        /// <summary>
        ///     Gets the technical name of the default tenant
        /// </summary>
        /// <returns>Technical name of the default</returns>
        public override string GetDefaultTenantTechnicalName()
        {
            // There is no default tenant, so the technical name is empty.
            return string.Empty;
        }

        public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        {
        }

        /// <summary>
        /// Nothing needs releasing: the connector holds only the Test string.
        /// </summary>
        public override void Dispose()
        {
        }

        public override bool HandleDefaultConnectionImport(TreeListNode node)
        {
            // Default connection import and deserialise both report success without reading the
            // node or xml.
            return true;
        }

        public override bool HandleDefaultConnectionDeserialise(TreeList treeList, TreeListNode mainNode, XElement xml)
        {
            return true;
        }

        #region Navigation

        private void restSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike import and export, these forms open modeless. The check keeps a second copy
            // of the provider list from opening while one is already shown, so a repeat click does
            // nothing.
            if (!Setup.IsFormAlreadyOpen(typeof(FormServiceProviderList)))
            {
                var restList = new FormServiceProviderList();
                RoutineHelper.CentreWindowsForm(restList, ((RibbonBarManager)sender).Form.TopLevelControl.FindForm());

                restList.Show();
            }
        }

        private void defaultSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormSetupDefault)))
            {
                // Applies the same single-instance guard to the provider setup form, which is
                // shown modeless and centred over the ribbon's top-level form.
                var setupForm = new FormSetupDefault();
                RoutineHelper.CentreWindowsForm(setupForm, ((RibbonBarManager)sender).Form.TopLevelControl.FindForm());

                setupForm.Show();
            }
        }

        #endregion

        /// <summary>
        /// The connector keeps no named instances, so every name gives the default instance.
        /// </summary>
        public override ConnectorInstance GetInstanceByName(string name)
        {
            return GetDefaultInstance();
        }

        public override void ClearInstances()
        {
        }
    }
}
