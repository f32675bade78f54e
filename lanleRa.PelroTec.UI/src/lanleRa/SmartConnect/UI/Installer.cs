using System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Microsoft.Dexterity.Applications;

namespace lanleRa.PelroTec.GpAddin2010
{
    /// <summary>
    /// Drives the database side of setup; each public step opens its own connection and closes it
    /// again before returning.
    /// </summary>
    class Installer
    {
        private System.Data.Odbc.OdbcConnection _cn;
        private Microsoft.Dexterity.GPConnection _gPConn;
        private lanleRa.PelroTec.Engine.DataHelper _dataHelper;
        private lanleRa.PelroTec.Engine.ExtenderHelper _extenderHelper;
        
        public Installer()
        {
        }

        /// <summary>
        /// Runs every string resource whose key starts with "Lists_" as SQL, in whatever order the
        /// resource set enumerates them. Returns true when the step failed.
        /// </summary>
        public bool CreateLists()
        {
            bool setupFailed = false;

            // The first failing script ends the loop, so scripts after it are not run; the error
            // is shown with message 130.
            try
            {
                Connect();

                _dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);

                Assembly assem = Assembly.GetExecutingAssembly();
                ResourceManager _manager = new ResourceManager("lanleRa.SmartConnect.UI.Properties.Resources", assem);
                // Passing true for createIfNotExists and tryParents falls back to the neutral
                // resources when the current culture has no set of its own.
                ResourceSet set = _manager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true);
                System.Collections.IDictionaryEnumerator enumerator = set.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    object value = enumerator.Value;
                    if (value is string && enumerator.Key.ToString().StartsWith("Lists_"))
                    {
                        _dataHelper.Execute = enumerator.Value.ToString();
                        _dataHelper.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                lanleRa.PelroTec.Engine.MessageHelper.Show(130,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error,
                               true,
                               ex.Message);
                setupFailed = true;
            }

            // Runs on success and on failure, so the connection is closed either way.
            ShutDown();
            return setupFailed;
        }

        /// <summary>
        /// Recreates every stored procedure whose resource key starts with "E1_SC". The key must
        /// equal the procedure name, because the drop statement is built from the key.
        /// </summary>
        public bool CreateStoredProcedures()
        {
            bool setupFailed = false;

            try
            {
                Connect();

                _dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);

                Assembly assem = Assembly.GetExecutingAssembly();
                ResourceManager _manager = new ResourceManager("lanleRa.SmartConnect.UI.Properties.Resources", assem);
                ResourceSet set = _manager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true);
                System.Collections.IDictionaryEnumerator enumerator = set.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    object value = enumerator.Value;
                    if (value is string && enumerator.Key.ToString().StartsWith("E1_SC"))
                    {
                        // Dropping first lets the resource script use a plain CREATE PROCEDURE and
                        // still run again on an upgrade. Single quotes in the key are doubled
                        // inside the literal.
                        _dataHelper.Execute = "if exists (select NAME from dbo.sysobjects where id = object_id(N'" +
                                              enumerator.Key.ToString().Replace("'", "''") +
                                              "') and OBJECTPROPERTY(id, N'IsProcedure') = 1) DROP PROCEDURE " +
                                              enumerator.Key.ToString().Replace("'", "''");
                        _dataHelper.ExecuteNonQuery();

                        _dataHelper.Execute = enumerator.Value.ToString();
                        _dataHelper.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                lanleRa.PelroTec.Engine.MessageHelper.Show(130,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error,
                              true,
                              ex.Message);
                setupFailed = true;
            }

            ShutDown();
            return setupFailed;
        }

        /// <summary>
        /// Recreates extender procedures and functions, the StripTimeFromDate function and the
        /// error codes, then runs the node maintenance insert. Returns true when the step failed.
        /// </summary>
        public bool CreateExtenderNodes()
        {
            bool setupFailed = false;

            try
            {
                Connect();

                _dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);

                Assembly assem = Assembly.GetExecutingAssembly();
                ResourceManager _manager = new ResourceManager("lanleRa.SmartConnect.UI.Properties.Resources", assem);
                ResourceSet set = _manager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true);
                System.Collections.IDictionaryEnumerator enumerator = set.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    object value = enumerator.Value;
                    if (value is string)
                    {
                        if (enumerator.Key.ToString().StartsWith("Extender") ||
                           enumerator.Key.ToString().StartsWith("taExtender"))
                        {
                            // Keys starting with "ExtenderDoes" hold scalar functions, so they are
                            // dropped as type FN. Every other extender key is dropped as a
                            // procedure.
                            if (enumerator.Key.ToString().StartsWith("ExtenderDoes"))
                            {
                                _dataHelper.Execute = "if exists (select * from dbo.sysobjects where id = Object_id(N'" +
                                         enumerator.Key.ToString().Replace("'", "''") + "') and type = 'FN') DROP FUNCTION " +
                                         enumerator.Key.ToString().Replace("'", "''");
                            }
                            else
                            {
                                _dataHelper.Execute = "if exists (select NAME from dbo.sysobjects where id = object_id(N'" +
                                         enumerator.Key.ToString().Replace("'", "''") +
                                         "') and OBJECTPROPERTY(id, N'IsProcedure') = 1) DROP PROCEDURE " +
                                         enumerator.Key.ToString().Replace("'", "''");
                            }
                            // The drop must run before the create script, otherwise the create
                            // fails when the object already exists.
                            _dataHelper.ExecuteNonQuery();
        
                            _dataHelper.Execute = enumerator.Value.ToString();
                            _dataHelper.ExecuteNonQuery();
                        }
                     }

                    if (value is string && enumerator.Key.ToString().Trim() == "StripTimeFromDate")
                    {
                        _dataHelper.Execute = "if exists (select * from dbo.sysobjects where id = Object_id(N'" +
                                 enumerator.Key.ToString().Replace("'", "''") + "') and type = 'FN') DROP FUNCTION " +
                                 enumerator.Key.ToString().Replace("'", "''");
                        _dataHelper.ExecuteNonQuery();

                        _dataHelper.Execute = enumerator.Value.ToString();
                        _dataHelper.ExecuteNonQuery();
                    }
                   
                    if (value is string && enumerator.Key.ToString().Trim() == "ErrorCodes")
                    {
                        // Clears this add-on's error code range before the script inserts it
                        // again, so repeated installs do not add duplicate rows.
                        _dataHelper.Execute = "DELETE FROM DYNAMICS.dbo.taErrorCode where ErrorCode between 25001 and 25068";
                        _dataHelper.ExecuteNonQuery();

                        _dataHelper.Execute = enumerator.Value.ToString();
                        _dataHelper.ExecuteNonQuery();
                    }

                    // Runs the script as it stands with no drop beforehand, so the script itself
                    // has to cope with rows that already exist.
                    if (value is string && enumerator.Key.ToString().Trim() == "InsertExtenderIntoNodeMaintenance")
                    {
                        _dataHelper.Execute = enumerator.Value.ToString();
                        _dataHelper.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                lanleRa.PelroTec.Engine.MessageHelper.Show(130,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error,
                       true,
                       ex.Message);
                setupFailed = true;
            }

            ShutDown();
            return setupFailed;
        }

        /// <summary>
        /// Rebuilds the view for one extender from the SELECT in sqlBody and grants access to
        /// DYNGRP. Returns true when the step failed; errors are shown with message 177.
        /// </summary>
        public bool CreateExtenderView(short extenderType, string extenderID, string sqlBody)
        {
            bool setupFailed = false;

            try
            {
                Connect();

                _dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);

                //Create the Sql view that holds the SELECT 
                string viewName = lanleRa.PelroTec.Engine.ExtenderHelper.FormatViewName(extenderType, extenderID);
                // Brackets the name and doubles any closing bracket. Example: a]b becomes [a]]b].
                string quotedViewName = "[" + viewName.Replace("]", "]]") + "]";

                // The existence check compares against the raw name as a string literal, while
                // DROP uses the bracketed identifier.
                _dataHelper.Execute = "if exists (select * from dbo.sysobjects where [name] = '" + viewName.Replace("'", "''") + "' and type = 'V') DROP VIEW " + quotedViewName;
                _dataHelper.ExecuteNonQuery();

                _dataHelper.Execute = "CREATE VIEW " + quotedViewName + " AS " + sqlBody;
                _dataHelper.ExecuteNonQuery();

                // Without this grant, users in the DYNGRP role cannot reach the new view.
                _dataHelper.Execute = "grant select,update,insert,delete on " + quotedViewName + " to DYNGRP ";
                _dataHelper.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                lanleRa.PelroTec.Engine.MessageHelper.Show(177,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        true,
                        ex.Message);
                setupFailed = true;
            }

            ShutDown();
            return setupFailed;
        }

        /// <summary>
        /// Opens the trigger form and runs validation on the temp table loader field, which builds
        /// the resource cache. No connection is opened and errors are not caught here.
        /// </summary>
        public void BuildResourceCache()
        {
            var form = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScTriggerObject;
            var dW = form.Dummy;
            var f = form.LoadTablesFields;

            form.Open();
            dW.LocalLoadTempTables.RunValidate();
        }

#if GPADDIN_CLASSIC
        /// <summary>
        /// Removes registered plugin assemblies from every CRM organisation. Returns true when the
        /// step failed; errors are shown with message 183.
        /// </summary>
        public bool DeRigisterTriggers()
        {
            bool setupFailed = false;

            try
            {
                Connect();

                _dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);
                lanleRa.PelroTec.Engine.CrmHelper crm = new lanleRa.PelroTec.Engine.CrmHelper(new lanleRa.PelroTec.Engine.Setup(_dataHelper));

                //Get a list of CRM Organisations
                System.Data.DataSet organisations = crm.GetOrganisations();

                // Returning from inside the try skips ShutDown, so the connection opened above is
                // left open.
                if (organisations == null || organisations.Tables.Count == 0)
                { 
                    //No organisations to iterate through
                    return setupFailed;
                }

                //Work through the CRM Organisations
                foreach (System.Data.DataRow row in organisations.Tables[0].Rows)
                {
                    //Deregister any Registered Assemblies
                    crm.DeRegisterPluginAssembly(row["Organization"].ToString());
                }

                organisations = null;
            }
            catch (Exception ex)
            {
                lanleRa.PelroTec.Engine.MessageHelper.Show(183,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error,
                               true,
                               ex.Message);
                setupFailed = true;
            }

            ShutDown();
            return setupFailed;
        }

        /// <summary>
        /// Publishes tracked entities and workflows, loaded from XML resources, to every CRM
        /// organisation. Errors are shown with message 182.
        /// </summary>
        public bool InstallCRMTracking()
        {
            bool setupFailed = false;

            try
            {
                Connect();

                _dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);
                lanleRa.PelroTec.Engine.CrmHelper crm = new lanleRa.PelroTec.Engine.CrmHelper(new lanleRa.PelroTec.Engine.Setup(_dataHelper));
                
                //Get a list of CRM Organisations
                System.Data.DataSet organisations = crm.GetOrganisations();

                // This early return also skips ShutDown.
                if (organisations == null || organisations.Tables.Count == 0)
                { 
                    //No organisations to iterate through
                    return setupFailed;
                }

                //Get the List of Entities to track
                Assembly assem = Assembly.GetExecutingAssembly();
                ResourceManager _manager = new ResourceManager("lanleRa.SmartConnect.UI.Properties.Resources", assem);

                ResourceSet set = _manager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true);
                System.Collections.IDictionaryEnumerator enumerator = set.GetEnumerator();
                System.Xml.XmlDocument PublishingXmlEntities = new System.Xml.XmlDocument();
                System.Xml.XmlDocument PublishingXmlWorkFlows = new System.Xml.XmlDocument();

                object value;
                while (enumerator.MoveNext())
                {
                    value = enumerator.Value;
                    // When several keys share the prefix, the last one enumerated wins. When none
                    // match, an empty document is published.
                    if (value is string && enumerator.Key.ToString().StartsWith("CRM_TrackingEntities"))
                    {
                        //Load the Xml with the Entities
                        PublishingXmlEntities = new System.Xml.XmlDocument();
                        PublishingXmlEntities.LoadXml(enumerator.Value.ToString());
                    }
                    if (value is string && enumerator.Key.ToString().StartsWith("CRM_TrackingWorkFlows"))
                    {
                        //Load the Xml with the WorkFlows
                        PublishingXmlWorkFlows = new System.Xml.XmlDocument();
                        PublishingXmlWorkFlows.LoadXml(enumerator.Value.ToString());
                    }
                }

                //Work through the CRM Organisations
                foreach (System.Data.DataRow row in organisations.Tables[0].Rows)
                {
                    // Entities are published before workflows in each organisation.
                    crm.PublishCustomisations(row["Organization"].ToString(), PublishingXmlEntities);
                    crm.PublishCustomisations(row["Organization"].ToString(), PublishingXmlWorkFlows);
                }

                organisations = null;
            }
            catch (Exception ex)
            {
                lanleRa.PelroTec.Engine.MessageHelper.Show(182,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error,
                               true,
                               ex.Message);
                setupFailed = true;
            }

            ShutDown();
            return setupFailed;
        }

        /// <summary>
        /// Upgrades the CRM and GP entity data sources, then the maps, then the map data sources.
        /// There is no catch, so an exception skips ShutDown and reaches the caller. Always returns
        /// true.
        /// </summary>
        public bool UpgradeModel(int language, string companyID)
        {
            this.Connect();
            _dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);

            lanleRa.PelroTec.Engine.UpgradeHelper.StartUpgrade_CrmEntityDataSources(_dataHelper, language);
            lanleRa.PelroTec.Engine.UpgradeHelper.StartUpgrade_GpEntityDataSource(_dataHelper, language);
            lanleRa.PelroTec.Engine.UpgradeHelper.StartUpgrade_Maps(companyID, _dataHelper, language);
            lanleRa.PelroTec.Engine.UpgradeHelper.StartUpgrade_MapDataSource(companyID, _dataHelper, language, Dynamics.Globals.UserId.Value);

            this.ShutDown();
            return true;
        }
#endif

        /// <summary>
        /// Startup has to run before a GPConnection is created, and Init has to run before Connect.
        /// </summary>
        private void Connect()
        {
            this._cn = new System.Data.Odbc.OdbcConnection();

            Microsoft.Dexterity.GPConnection.Startup();
            this._gPConn = new Microsoft.Dexterity.GPConnection();
            this._gPConn.Init("YOUR_GP_CONNECTION_NAME", "YOUR_GP_CONNECTION_KEY");

            //Cant' acesss GP Special Key variables using VSTA, so we just use the ones we know from Dynamics.Globals
            this._cn.ConnectionString = "DATABASE=" + Dynamics.Globals.IntercompanyId.Value;

            this._gPConn.Connect(
                this._cn,
                Dynamics.Globals.SqlDataSourceName.Value,
                Dynamics.Globals.UserId.Value,
                Dynamics.Globals.SqlPassword.Value);

            // The message helper is bound to this connection, so the catch blocks show errors
            // through it.
            this._dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);
        }

        /// <summary>
        /// Closes the connection only when it is open, then calls Shutdown to pair with the Startup
        /// in Connect.
        /// </summary>
        private void ShutDown()
        {
            this._gPConn = null;
            if (this._cn.State == System.Data.ConnectionState.Open)
            {
                this._cn.Close();
            }
            this._cn = null;
            Microsoft.Dexterity.GPConnection.Shutdown();
        }
    }
}
