/*
 * Links a map to a Dynamics GP real-time data source and keeps two company lists: the registered
 * companies held on the source itself and the run companies held here in Companies. On export, the
 * configured system database name in queries becomes the generic DYNAMICS form. On import,
 * ValidateImportDataSource turns it back into the local name and saves or updates the stored
 * source. ValidateDataSource and the two UpdateDataSource overloads check each company with a GP
 * name lookup and treat a throw as a missing company; the overloads then remap missing ones to new
 * IDs. RunForCompany and SyncRunCompanies read _companies, so HandleDerivedSetup or the Companies
 * setter must fill it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Registers the association as a data source type; the run-company list kept here is separate
    /// from the registered companies stored on the MsGpRealTimeDataSource.
    /// </summary>
    [DataSource("Microsoft GP Real-Time Data Source", true, false, false, "gp_rt_source.png")]
    public class MsGpRealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
    {
        #region Fields

        /// <summary>
        /// Run companies for this association; no constructor sets it, so it stays null until
        /// HandleDerivedSetup or the Companies setter assigns a list, and RunForCompany and
        /// SyncRunCompanies dereference it directly.
        /// </summary>
        private IList<MsGpRealTimeRunCompany> _companies;
        #endregion

        #region Properties
        /// <summary>
        /// Multiselect Picklist of MsGpRealTimeRunCompany
        /// </summary>
        public virtual IList<MsGpRealTimeRunCompany> Companies
        {
            get { return _companies; }
            set { _companies = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="map">Map</param>
        public MsGpRealTimeDataSourceAssociation(Map map) : base(map)
        { }

        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="map">Map</param>
        /// <param name="msGpRealTimeDataSource">MsGpRealTimeDataSource object</param>
        public MsGpRealTimeDataSourceAssociation(Map map, MsGpRealTimeDataSource msGpRealTimeDataSource)
            : base(map)
        {
            RealTimeDataSource = msGpRealTimeDataSource;
        }

        /// <summary>
        /// Object constructor
        /// </summary>
        public MsGpRealTimeDataSourceAssociation()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Denotes whether or not a map can have a null source tenant.
        /// </summary>
        /// <returns>A boolean.</returns>
        public override bool AllowLocal => true;

        /// <summary>
        /// Outgoing query string manipulation to be handled here as opposed to for all future MsGp Real Time objects
        /// </summary>
        /// <param name="query">incoming query string</param>
        /// <returns>modified query string</returns>
        public override string QueryStringCustomLogic(string query)
        {
            // Queries pass through unchanged for this source type.
            return query;
        }

        /// <summary>
        /// Performs validation of the data source for import.
        /// </summary>
        /// <param name="isImport">Whether the validation is being performed for import.</param>
        public override void ValidateImportDataSource(bool isImport)
        {
            // Only a GP real-time source is processed; any other or null source leaves the
            // association untouched.
            var msGpRealTimeDataSource = RealTimeDataSource as MsGpRealTimeDataSource;
            if (msGpRealTimeDataSource != null)
            {
                // Looks for a stored source with the same product, series and table name. The
                // imported table name first has DYNAMICS.dbo. turned into the local system
                // database name, and its single quotes are doubled so it stays inside the quoted
                // query literal. This matches the form saved below, so importing the same map
                // twice updates one record.
                var keys = EntityBase.GetByQuery<MsGpRealTimeDataSource>(string.Format(
                    "from MsGpRealTimeDataSource where ProductID = {0} and Series = {1} and TablePhysicalName='{2}'",
                    msGpRealTimeDataSource.ProductID, msGpRealTimeDataSource.Series,
                    msGpRealTimeDataSource.TablePhysicalName.Replace("DYNAMICS.dbo.",
                        $"{MsGpConnector.Instance.DynamicsDbName}.dbo.").Replace("[DYNAMICS].[dbo].",
                        $"[{MsGpConnector.Instance.DynamicsDbName}].[dbo].").Replace("'", "''")));

                MsGpRealTimeDataSource dataSource;
                // No match means a new source record; otherwise the first match is reused and
                // overwritten, and any further matches are ignored.
                if (keys.Count == 0)
                {
                    dataSource = new MsGpRealTimeDataSource();
                }
                else
                {
                    dataSource = keys[0];
                }

                // Every descriptive field is copied from the imported source, so values on an
                // existing record are replaced rather than merged.
                dataSource.ProductID = msGpRealTimeDataSource.ProductID;
                dataSource.ProductName = msGpRealTimeDataSource.ProductName;
                dataSource.Series = msGpRealTimeDataSource.Series;
                dataSource.SeriesName = msGpRealTimeDataSource.SeriesName;
                dataSource.TablePhysicalName = msGpRealTimeDataSource.TablePhysicalName;
                dataSource.QueryText = msGpRealTimeDataSource.QueryText;
                dataSource.EntityDescription = msGpRealTimeDataSource.EntityDescription;
                dataSource.EntityTechnicalName = msGpRealTimeDataSource.EntityTechnicalName;

                // Unbracketed DYNAMICS.dbo. is rewritten only when preceded by a space or a comma. For example,
                // with a system database named GPSYS, 'select * from DYNAMICS.dbo.SY01500' becomes
                // 'select * from GPSYS.dbo.SY01500', while a reference at the very start of the
                // text or after any other character keeps the DYNAMICS name.
                dataSource.QueryText = dataSource.QueryText.Replace(" DYNAMICS.dbo.",
                    $" {MsGpConnector.Instance.DynamicsDbName}.dbo.");
                dataSource.QueryText = dataSource.QueryText.Replace(",DYNAMICS.dbo.",
                    $",{MsGpConnector.Instance.DynamicsDbName}.dbo.");
                // The bracketed [DYNAMICS].[dbo]. form written on export is rewritten wherever it appears.
                dataSource.QueryText = dataSource.QueryText.Replace("[DYNAMICS].[dbo].",
                    $"[{MsGpConnector.Instance.DynamicsDbName}].[dbo].");

                // The stored table name gets the same translation used in the lookup above, so
                // later imports find this record.
                dataSource.TablePhysicalName = dataSource.TablePhysicalName.Replace("DYNAMICS.dbo.",
                    $"{MsGpConnector.Instance.DynamicsDbName}.dbo.").Replace("[DYNAMICS].[dbo].",
                    $"[{MsGpConnector.Instance.DynamicsDbName}].[dbo].");

                // Saves before the association is repointed, so RealTimeDataSource ends up
                // referring to the persisted entity rather than the imported copy.
                dataSource.Save();
                RealTimeDataSource = dataSource;
            }
        }

        /// <summary>
        /// Performs validation of the data source for export.
        /// </summary>
        public override void ValidateExportDataSource()
        {
            // Reverses the import translation for export: the bracketed local prefix, e.g.
            // [GPSYS].[dbo]., becomes [DYNAMICS].[dbo]. in the association's query text and in the
            // source's table name, so the exported map does not carry this installation's database
            // name. The direct cast assumes the source is an MsGpRealTimeDataSource.
            QueryText = QueryText.Replace($"[{MsGpConnector.Instance.DynamicsDbName}].[dbo].", "[DYNAMICS].[dbo].");
            ((MsGpRealTimeDataSource)RealTimeDataSource).TablePhysicalName = ((MsGpRealTimeDataSource) RealTimeDataSource).TablePhysicalName.Replace($"[{MsGpConnector.Instance.DynamicsDbName}].[dbo].", "[DYNAMICS].[dbo].");
        }

        /// <summary>
        /// Gets the list of any invalid or disabled tenants in the data source.
        /// </summary>
        /// <returns>A list of InvalidTenant</returns>
        public override List<InvalidTenant> ValidateDataSource()
        {
            // Non-GP or null sources report no invalid tenants.
            var msGpRealTimeDataSource = RealTimeDataSource as MsGpRealTimeDataSource;
            if (msGpRealTimeDataSource != null)
            {
                var invalidTenantList = new List<InvalidTenant>();
                IList<MsGpRealTimeRegisterCompany> validRegistered = new List<MsGpRealTimeRegisterCompany>();
                IList<MsGpRealTimeRunCompany> validRun = new List<MsGpRealTimeRunCompany>();

                // Only selected registered companies are checked; unselected ones are never
                // reported.
                foreach (var item in msGpRealTimeDataSource.RegisteredCompanies.Where(o => o.Selected).ToList())
                {
                    if (item.Selected)
                    {
                        try
                        {
                            // The system database is accepted without a lookup; this matches only
                            // when DynamicsDbName equals the upper-cased ID.
                            if (item.CompanyId.ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                            {
                                validRegistered.Add(item);
                            }
                            else
                            {
                                // The returned name is discarded; the call only tests that GP
                                // knows the company, and any exception it throws marks the company
                                // invalid.
                                GPQueryHelper.GetCompanyName(item.CompanyId);
                                validRegistered.Add(item);
                            }
                        }
                        catch (Exception)
                        {
                            // Each technical name is reported once, so a company that fails in
                            // both lists appears a single time, with the details of its registered
                            // entry.
                            var found = false;
                            foreach (var tenant in invalidTenantList)
                            {
                                if (tenant.TechnicalName == item.CompanyId)
                                {
                                    found = true;
                                    break;
                                }
                            }

                            if (!found)
                            {
                                // Registered companies are reported with the ID as both name and
                                // technical name, plus the connector's server.
                                invalidTenantList.Add(new InvalidTenant
                                {
                                    Name = item.CompanyId,
                                    TechnicalName = item.CompanyId,
                                    TenantType = typeof (MsGpTenant).ToString(),
                                    Server = MsGpConnector.Instance.Server
                                });
                            }
                        }
                    }
                }

                // Run companies are checked the same way, again only selected ones; Companies must
                // not be null here.
                foreach (var item in Companies)
                {
                    if (item.Selected)
                    {
                        try
                        {
                            // As in the registered check, the ID is upper-cased before
                            // comparing.
                            if (item.CompanyId.ToString().ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                            {
                                validRun.Add(item);
                            }
                            else
                            {
                                GPQueryHelper.GetCompanyName(item.CompanyId);
                                validRun.Add(item);
                            }
                        }
                        catch (Exception)
                        {
                            var found = false;
                            foreach (var tenant in invalidTenantList)
                            {
                                if (tenant.TechnicalName == item.CompanyId)
                                {
                                    found = true;
                                    break;
                                }
                            }

                            if (!found)
                            {
                                // Run companies carry a display name, so it is reported as Name;
                                // no server is set on these entries.
                                invalidTenantList.Add(new InvalidTenant
                                {
                                    Name = item.CompanyName,
                                    TechnicalName = item.CompanyId,
                                    TenantType = typeof (MsGpTenant).ToString()
                                });
                            }
                        }
                    }
                }

                // Only the invalid tenants are returned; an empty list means every selected
                // company passed.
                return invalidTenantList;
            }

            return new List<InvalidTenant>();
        }

        /// <summary>
        /// Gets the list of tenants from the data source.
        /// </summary>
        /// <returns>A list of TenantBase objects</returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets a string that represents customized information for the data source to be displayed on Data tab.
        /// </summary>
        /// <returns>The string which represents customized information for the data source.</returns>
        public override string GetDataSourceDetails()
        {
            // Builds a comma-separated list of the map's selected tenants, e.g. TWO and FOUR give
            // 'TWO, FOUR'; with none selected, the label is followed by nothing.
            var registeredtenants = new StringBuilder();

            foreach (var tenant in Map.Tenants)
            {
                if (tenant.Selected)
                {
                    if (registeredtenants.Length > 0)
                    {
                        registeredtenants.AppendFormat(", {0}", tenant.Name);
                    }
                    else
                    {
                        registeredtenants.Append(tenant.Name);
                    }
                }
            }

            // The source's own details come first, then the tenant list on a new line.
            return RealTimeDataSource.GetDataSourceDetails() + Environment.NewLine + "Registered company: " +
                   registeredtenants.ToString();
        }

        /// <summary>
        /// Updates invalid tenants.
        /// </summary>
        /// <param name="tenants">List of invalid tenants received from import/export service.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Update the data source from a mapping of tenants from a map.
        /// </summary>
        /// <param name="mapping">List of mapped tenants.</param>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            // Rebuilds both company lists: the system database and companies GP still knows are
            // kept as they are. A missing company is renamed through the first mapping entry whose
            // SourceTenant equals its ID and whose TargetTenant is not yet in the kept list, and
            // it is dropped if no such entry exists. Example: registered OLD1 and OLD2 both fail
            // the lookup, with mapping OLD1→TWO and OLD2→TWO; OLD1 becomes TWO and is kept, while
            // OLD2 finds TWO taken and is dropped.
            var msGpRealTimeDataSource = RealTimeDataSource as MsGpRealTimeDataSource;
            if (msGpRealTimeDataSource != null)
            {
                IList<MsGpRealTimeRegisterCompany> validRegistered = new List<MsGpRealTimeRegisterCompany>();
                foreach (var item in msGpRealTimeDataSource.RegisteredCompanies)
                {
                    if (item.CompanyId.ToString().ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                    {
                        validRegistered.Add(item);
                    }
                    else
                    {
                        try
                        {
                            GPQueryHelper.GetCompanyName(item.CompanyId);
                            validRegistered.Add(item);
                        }
                        catch (Exception)
                        {
                            foreach (var entry in mapping)
                            {
                                // Entry matching uses exact, case-sensitive IDs; an entry whose
                                // target is already taken lets the search continue to later
                                // entries for the same source, and the break stops at the first
                                // usable one.
                                if (item.CompanyId == entry.SourceTenant)
                                {
                                    var found = false;
                                    foreach (var registeredItem in validRegistered)
                                    {
                                        if (registeredItem.CompanyId == entry.TargetTenant)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (!found)
                                    {
                                        // The company entity itself is renamed in place rather
                                        // than copied.
                                        item.CompanyId = entry.TargetTenant;
                                        validRegistered.Add(item);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The registered list is replaced before the run companies are processed, so run
                // remapping never consults registered results.
                msGpRealTimeDataSource.RegisteredCompanies = validRegistered;

                IList<MsGpRealTimeRunCompany> validRun = new List<MsGpRealTimeRunCompany>();
                foreach (var item in Companies)
                {
                    if (item.CompanyId.ToString().ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                    {
                        validRun.Add(item);
                    }
                    else
                    {
                        try
                        {
                            GPQueryHelper.GetCompanyName(item.CompanyId);
                            validRun.Add(item);
                        }
                        catch (Exception)
                        {
                            foreach (var entry in mapping)
                            {
                                if (item.CompanyId == entry.SourceTenant)
                                {
                                    var found = false;
                                    foreach (var runItem in validRun)
                                    {
                                        if (runItem.CompanyId == entry.TargetTenant)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (!found)
                                    {
                                        item.CompanyId = entry.TargetTenant;
                                        // Run companies also take the target's display name from
                                        // GP; this lookup runs inside the catch block, so a throw
                                        // here leaves the method with only the registered list
                                        // replaced.
                                        item.CompanyName = GPQueryHelper.GetCompanyName(entry.TargetTenant);
                                        validRun.Add(item);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Companies now holds only kept or remapped run companies; missing ones without a
                // usable mapping are gone.
                Companies = validRun;
            }
        }

        /// <summary>
        /// Updates the source with a mapping of tenants from an invalid import object
        /// RealTimeDataSource is of type MsGpRealTimeDataSource
        /// </summary>
        /// <param name="invalidImportObject"></param>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            // Same rebuild as the mapping overload, but a missing company is matched by
            // InvalidTenant.TechnicalName and renamed to NewTechnicalName. For example, an invalid
            // tenant OLD1 with NewTechnicalName TWO turns registered company OLD1 into TWO, unless
            // TWO is already kept.
            var msGpRealTimeDataSource = RealTimeDataSource as MsGpRealTimeDataSource;
            if (msGpRealTimeDataSource != null)
            {
                IList<MsGpRealTimeRegisterCompany> validRegistered = new List<MsGpRealTimeRegisterCompany>();
                foreach (var item in msGpRealTimeDataSource.RegisteredCompanies)
                {
                    if (item.CompanyId.ToString().ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                    {
                        validRegistered.Add(item);
                    }
                    else
                    {
                        try
                        {
                            GPQueryHelper.GetCompanyName(item.CompanyId);
                            validRegistered.Add(item);
                        }
                        catch (Exception)
                        {
                            foreach (var entry in invalidImportObject.InvalidTenants)
                            {
                                if (item.CompanyId == entry.TechnicalName)
                                {
                                    var found = false;
                                    foreach (var registeredItem in validRegistered)
                                    {
                                        if (registeredItem.CompanyId == entry.NewTechnicalName)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (!found)
                                    {
                                        item.CompanyId = entry.NewTechnicalName;
                                        validRegistered.Add(item);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Replaced before the run list is rebuilt, as in the other overload.
                msGpRealTimeDataSource.RegisteredCompanies = validRegistered;

                IList<MsGpRealTimeRunCompany> validRun = new List<MsGpRealTimeRunCompany>();
                foreach (var item in Companies)
                {
                    if (item.CompanyId.ToString().ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                    {
                        validRun.Add(item);
                    }
                    else
                    {
                        try
                        {
                            GPQueryHelper.GetCompanyName(item.CompanyId);
                            validRun.Add(item);
                        }
                        catch (Exception)
                        {
                            foreach (var entry in invalidImportObject.InvalidTenants)
                            {
                                if (item.CompanyId == entry.TechnicalName)
                                {
                                    var found = false;
                                    foreach (var runItem in validRun)
                                    {
                                        if (runItem.CompanyId == entry.NewTechnicalName)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (!found)
                                    {
                                        item.CompanyId = entry.NewTechnicalName;
                                        // As in the other overload, a throw from this lookup is
                                        // not caught here and ends the method after the registered
                                        // list was already replaced.
                                        item.CompanyName = GPQueryHelper.GetCompanyName(entry.NewTechnicalName);
                                        validRun.Add(item);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                Companies = validRun;
            }
        }

        /// <summary>
        /// Delegate access to derived sources for source specific setup code.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Gives the association an empty run-company list before base setup runs, so
            // RunForCompany and SyncRunCompanies can read it; calling it again discards any
            // existing run companies.
            _companies = new List<MsGpRealTimeRunCompany>();

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Performs checks for anything that is required.
        /// </summary>
        /// <returns>True if requirements are met.  False otherwise.</returns>
        public override bool CheckRequired()
        {
            // No GP-specific requirement is added; the base check alone decides.
            return base.CheckRequired();
        }

        /// <summary>
        /// Check whether or not logic for the current source should run for a specific companyId.  This is a 
        /// generic implementation to allow the MsGpAssociation object to determine. Individual implementations
        /// must override this to custom tailor this method.
        /// </summary>
        /// <param name="companyId">A string company ID.</param>
        /// <returns>True or False</returns>
        public override bool RunForCompany(string companyId)
        {
            // Requires an exact, case-sensitive ID match on a selected run company, so an empty
            // list or an unselected entry returns false.
            return _companies.Any(x => x.CompanyId == companyId && x.Selected);
        }

        /// <summary>
        /// Performs a synchronization of the run companies for this object.
        /// </summary>
        public void SyncRunCompanies()
        {
            // Captured before the loop so that the intercompany default applies only when syncing
            // into an empty list, even after the first company has been added.
            var companyListEmpty = false;

            if (_companies.Count == 0)
            {
                companyListEmpty = true;
            }

            try
            {
                foreach (var company in GPQueryHelper.GetRunCompanies(this))
                {
                    // Skips companies already held; Contains uses the run company's own equality
                    // to decide whether a freshly fetched object counts as present.
                    if (_companies.Contains(company)) continue;
                    // A fetched company is added only when it is a selected registered company on
                    // the source; others are dropped even if preselected below. Example:
                    // registered selected TWO, fetched TWO and FOUR, an empty list and
                    // intercompany ID TWO: TWO is added selected and FOUR is skipped.
                    var existingCompany = (RealTimeDataSource as MsGpRealTimeDataSource).RegisteredCompanies.Any(x => x.Selected && x.CompanyId == company.CompanyId);
                    if (companyListEmpty && company.CompanyId == MsGpConnector.Instance.InterCompanyId)
                    {
                        company.Selected = true;
                    }

                    if (existingCompany)
                    {
                        _companies.Add(company);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including in the GP fetch, shows an error box and keeps whatever
                // companies were already added; nothing is rethrown.
                MessageHelper.Show("Could not get Real Time Data Source run companies.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gets a stringified definition of a data source for an association for a given Map.
        /// </summary>
        /// <returns>The formatted data source.</returns>
        public override string GetDataSourceJson()
        {
            // This source type has no JSON definition or detail URL, so both methods return empty
            // strings.
            return string.Empty;
        }

        /// <summary>
        /// Gets the URL to show for a data source within an association for a given Map.
        /// </summary>
        /// <returns>The URL to show.</returns>
        public override string GetDataSourceDetailUrl()
        {
            return string.Empty;
        }

        /// <summary>
        /// Performs an update on the data source specific to a Map association.
        /// </summary>
        /// <param name="source">Source JSON to use to configure the drill down.</param>
        public override void UpdateDataSourceJson(string source)
        {
        }

        #endregion
        public override bool RequiredForModify()
        {
            return false;
        }

        public override bool ValidateQueryString()
        {
            return true;
        }
    }
}
