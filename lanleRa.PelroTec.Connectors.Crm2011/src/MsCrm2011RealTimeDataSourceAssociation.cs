/*
 * Ties a map to a real-time CRM data source and keeps that source consistent when maps are
 * imported. ValidateImportDataSource replaces the imported source with a saved one matched on
 * organization name, entity description and technical name. It copies the query, schema and field
 * names onto that saved source and points it at the current connector's organization.
 * ValidateDataSource then looks for that organization in the helper's organization table and
 * returns it as an InvalidTenant when it is absent. The two UpdateDataSource overloads apply a
 * remapping only when a saved MsCrm2011Tenant with the target technical name exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// The Instance property casts RealTimeDataSource.ConnectorInstance directly, so
    /// RealTimeDataSource must be set and hold a CRM instance before Instance is read, or the cast
    /// throws.
    /// </summary>
    [DataContract]
    [DataSourceAttribute("Microsoft CRM Real-Time Data Source", true, false, false, "crm_rt_source.png")]
    public class MsCrm2011RealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        MsCrm2011Instance Instance { get { return (MsCrm2011Instance) RealTimeDataSource.ConnectorInstance; } }

        /// <summary>       
        /// Initializes a new instance of the <see cref="T:MsCrm2011RealTimeDataSourceAssociation"/> class. 
        /// </summary>
        /// <param name="map">The map.</param>
        public MsCrm2011RealTimeDataSourceAssociation(Map map) : base(map)
        {
        }

        public MsCrm2011RealTimeDataSourceAssociation(Map map, MsCrm2011RealTimeDataSource msCrmRealTimeDataSource, string organization, string technicalName) 
            : base(map)
        {
            RealTimeDataSource = msCrmRealTimeDataSource;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MsCrm2011RealTimeDataSourceAssociation"/> class.
        /// </summary>
        public MsCrm2011RealTimeDataSourceAssociation()
        {
        }

        /// <summary>
        /// Gets a value indicating whether [allow local].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow local]; otherwise, <c>false</c>.
        /// </value>
        public override bool AllowLocal
        {
            // The value is fixed at true and does not depend on the data source or the connector.
            get { return true; }
        }

        /// <summary>
        /// Validates the import data source.
        /// </summary>
        /// <param name="isImport">if set to <c>true</c> [is import].</param>
        public override void ValidateImportDataSource(bool isImport)
        {
            // check whether it is the correct data source type
            var dataSource = RealTimeDataSource as MsCrm2011RealTimeDataSource;
            // Only a MsCrm2011RealTimeDataSource is rebuilt; a null source or any other source
            // type leaves RealTimeDataSource untouched.
            if (dataSource != null)
            {
                // determine if there is already a data source matching this one
                var msCrmFileSources = EntityBase.GetList<MsCrm2011RealTimeDataSource>().Where(
                    o => o.OrganizationName == dataSource.OrganizationName &&
                         o.EntityDescription == dataSource.EntityDescription &&
                         o.EntityTechnicalName == dataSource.EntityTechnicalName).ToList();

                // The first saved match is reused and overwritten, and a new object is built only
                // when nothing matches. A saved copy takes its OrganizationName from the
                // connector, so a second import of the same query reuses it only when the
                // connector's name equals the imported name.
                MsCrm2011RealTimeDataSource newDataSource;
                if (msCrmFileSources.Count == 0)
                {
                    newDataSource = new MsCrm2011RealTimeDataSource();
                }
                else
                {
                    newDataSource = msCrmFileSources[0];
                }
                // The connector's Organization feeds GetOrganizationName below, so the saved
                // source carries the local organization, not the one in the imported data.
                var crmConnector = Connector as MsCrm2011Connector;

                // set up the data source
                newDataSource.EntityDescription = dataSource.EntityDescription;
                newDataSource.EntityTechnicalName = dataSource.EntityTechnicalName;
                newDataSource.QueryText = dataSource.QueryText;
                newDataSource.QueryExpression = dataSource.QueryExpression;
                // Storing the local organization and its name is what lets ValidateDataSource
                // later compare OrganizationName against the live organization list.
                newDataSource.Organization = Instance.Organization; 
                newDataSource.OrganizationName = Instance.CrmHelper.GetOrganizationName(crmConnector.Organization); 
                newDataSource.SchemaString = dataSource.SchemaString;
                newDataSource.ReturnOptionSetsAsStrings = dataSource.ReturnOptionSetsAsStrings;
                // The field list is replaced, not merged, so a reused source ends up with exactly
                // the imported field names. Each new field gets newDataSource as its parent, which
                // its CheckRequired needs.
                newDataSource.RealTimeDataSourceFields = new List<MsCrm2011RealTimeDataSourceField>();
                // A null imported field list leaves the new source with an empty list.
                if (dataSource.RealTimeDataSourceFields != null)
                {
                    foreach (var mapping in dataSource.RealTimeDataSourceFields)
                    {
                        newDataSource.RealTimeDataSourceFields.Add(new MsCrm2011RealTimeDataSourceField(newDataSource)
                        {
                            FieldName = mapping.FieldName
                        });
                    }
                }

                // save it down
                newDataSource.Save();
                // After the save, the association points at the stored source, so
                // ValidateDataSource and UpdateDataSource act on it and not on the imported copy.
                RealTimeDataSource = newDataSource;
            }
        }

        /// <summary>
        /// Validates the export data source.
        /// </summary>
        public override void ValidateExportDataSource()
        {
        }

        /// <summary>
        /// Validates the data source.
        /// </summary>
        /// <returns></returns>
        public override List<InvalidTenant> ValidateDataSource()
        {
            var connector = Connector as MsCrm2011Connector;
            // A null or empty connector Organization stops validation with an exception before any
            // organization lookup is made.
            if (string.IsNullOrEmpty(connector.Organization))
            {
                throw new Exception("The Microsoft Dynamics CRM connector has not been set up");
            }

            var mscrmSource = RealTimeDataSource as MsCrm2011RealTimeDataSource;
            // For a source of any other type the method falls through and returns an empty list,
            // meaning there is nothing to remap.
            if (mscrmSource != null)
            {
                var tenants = new List<InvalidTenant>();
                // An exception while fetching or reading the table is caught, and a null table or
                // a table with no matching row also falls through. All of these cases report the
                // organization as invalid.
                try
                {
                    // get the tenants
                    var orgs = mscrmSource.Instance.CrmHelper.GetOrganizationsDataTable();

                    // see if the table contains the correct one for this mapping
                    if (orgs != null)
                    {
                        foreach (DataRow row in orgs.Rows)
                        {
                            // The source counts as valid as soon as one row's Organization column
                            // equals the stored OrganizationName in an exact, case-sensitive
                            // string comparison. The empty list returned then signals that no
                            // remapping is needed.
                            if (row["Organization"].ToString() == mscrmSource.OrganizationName)
                            {
                                return tenants;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                // The entry uses the stored technical Organization for both Name and
                // TechnicalName. That TechnicalName is the value
                // UpdateDataSource(InvalidImportObject) compares against later.
                tenants.Add(new InvalidTenant() { Name = mscrmSource.Organization, TechnicalName = mscrmSource.Organization, TenantType = typeof(MsCrm2011Tenant).ToString(), Server = connector.ServerAndPort });
                return tenants;
            }

            return new List<InvalidTenant>();
        }

        /// <summary>
        /// Gets the data source tenants.
        /// </summary>
        /// <returns>
        /// List of tenants
        /// </returns>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the data source details.
        /// </summary>
        /// <returns>
        /// The data source details
        /// </returns>
        public override string GetDataSourceDetails()
        {
            var organizations = new StringBuilder();
            // Only tenants with Selected set are listed. For example, with A and C selected out of
            // A, B and C, the text ends in "Registered organization: A, C", and with none selected
            // it ends after the colon.
            foreach (var tenant in Map.Tenants)
            {
                if (tenant.Selected)
                {
                    // A separator is written before every name except the first, so the list has
                    // no leading or trailing comma.
                    if (organizations.Length > 0)
                    {
                        organizations.AppendFormat(", {0}", tenant.Name);
                    }
                    else
                    {
                        organizations.Append(tenant.Name);
                    }
                }
            }
            // The source's own details come first, followed by the organization line on a new
            // line.
            return RealTimeDataSource.GetDataSourceDetails() + Environment.NewLine + "Registered organization: " + organizations;
        }

        /// <summary>
        /// Updates the data source tenants.
        /// </summary>
        /// <param name="tenants">The tenants.</param>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Updates the data source.
        /// </summary>
        /// <param name="mapping">The mapping.</param>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            var crmRealTimeSource = RealTimeDataSource as MsCrm2011RealTimeDataSource;
            if (crmRealTimeSource != null)
            {
                foreach (var importMapping in mapping)
                {
                    // The comparison uses OrganizationName, the display name, while TargetTenant
                    // is matched against technical names. The loop rereads the updated name on
                    // each pass, so a later mapping whose source equals the new name is applied as
                    // well.
                    if (crmRealTimeSource.OrganizationName == importMapping.SourceTenant)
                    {
                        var msCrmRealtTimeSources = EntityBase.GetList<MsCrm2011Tenant>().Where(o => o.TechnicalName == importMapping.TargetTenant).ToList();
                        // When no saved tenant has the target technical name, the source is left
                        // unchanged. Otherwise Organization takes the technical name and
                        // OrganizationName takes the first match's Name.
                        if (msCrmRealtTimeSources.Count != 0)
                        {
                            crmRealTimeSource.Organization = importMapping.TargetTenant;
                            crmRealTimeSource.OrganizationName = msCrmRealtTimeSources[0].Name;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Updates the data source.
        /// </summary>
        /// <param name="invalidImportObject">The invalid import object.</param>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            var msCrmRealTimeDataSource = RealTimeDataSource as MsCrm2011RealTimeDataSource;
            if (msCrmRealTimeDataSource != null)
            {
                foreach (var importMapping in invalidImportObject.InvalidTenants)
                {
                    // This overload keys on the technical Organization, which is the TechnicalName
                    // that ValidateDataSource writes, and it takes the replacement from
                    // NewTechnicalName.
                    if (msCrmRealTimeDataSource.Organization == importMapping.TechnicalName)
                    {
                        var msCrmRealTimeSources = EntityBase.GetList<MsCrm2011Tenant>().Where(o => o.TechnicalName == importMapping.NewTechnicalName).ToList();
                        // An unknown NewTechnicalName leaves the source unchanged; otherwise both
                        // organization values are rewritten from the first matching tenant.
                        if (msCrmRealTimeSources.Count != 0)
                        {
                            msCrmRealTimeDataSource.Organization = importMapping.NewTechnicalName;
                            msCrmRealTimeDataSource.OrganizationName = msCrmRealTimeSources[0].Name;
                        }

                    }
                }
            }
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override bool RequiredForModify()
        {
            return false;
        }

        /// <summary>
        /// Gets the data source JSON.
        /// </summary>
        /// <returns></returns>
        public override string GetDataSourceJson()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the data source detail URL.
        /// </summary>
        /// <returns></returns>
        public override string GetDataSourceDetailUrl()
        {
            return string.Empty;
        }

        /// <summary>
        /// Updates the data source JSON.
        /// </summary>
        public override void UpdateDataSourceJson(string source)
        {

        }

        public override bool RunForCompany(string companyId)
        {
            // Returns true for every company id, including a null or empty one.
            return true;
        }
    }
}
