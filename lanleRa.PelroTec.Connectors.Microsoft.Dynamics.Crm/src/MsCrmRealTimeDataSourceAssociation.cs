/*
 * Ties a map to a CRM real-time data source and keeps that source's organization in line with the
 * organizations the connector can reach. On import, ValidateImportDataSource finds or creates a
 * matching stored source, copies the imported settings into it, binds it to the connector's
 * current organization and saves it. The two UpdateDataSource overloads rename the organization,
 * either from import mappings or from corrected invalid tenants, and only when a tenant with the
 * new name exists. ValidateDataSource asks the CRM helper for its organizations and reports the
 * source's organization as invalid when it is not listed.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{

    [DataContract, DataSource("Microsoft CRM 4 Real-Time Data Source", true, false, false, "crm_rt_source.png")]
    public class MsCrmRealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
    {
        public MsCrmRealTimeDataSourceAssociation(Map map) : base(map) { }
        public MsCrmRealTimeDataSourceAssociation(Map map, MsCrmRealTimeDataSource msCrmRealTimeDataSource, string orginization, string technicalName) : base(map) { RealTimeDataSource = msCrmRealTimeDataSource; }
        public MsCrmRealTimeDataSourceAssociation() { }

        
        /// <summary>
        /// Always true, so the map may run this source locally.
        /// </summary>
        public override bool AllowLocal
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The query is passed through unchanged.
        /// </summary>
        public override string QueryStringCustomLogic(string query)
        {
            return query;
        }

   
        public override void ValidateImportDataSource(bool isImport)
        {
            MsCrmRealTimeDataSource rtds = this.RealTimeDataSource as MsCrmRealTimeDataSource;
            if (rtds != null)
            {
                // A stored source matching on organization, description and technical name is
                // reused (the first match), so importing the same map again updates one record
                // instead of adding another.
                var connector = this.Connector as MsCrmConnector;
                IList<MsCrmRealTimeDataSource> list = MsCrmRealTimeDataSource.GetList<MsCrmRealTimeDataSource>().Where(o => o.OrganizationName == connector.Orginisation
                && o.EntityDescription == rtds.EntityDescription && o.EntityTechnicalName == rtds.EntityTechnicalName).ToList<MsCrmRealTimeDataSource>();
                MsCrmRealTimeDataSource newEntity;

                // With no match, an empty source is created and filled by the assignments below.
                if (list.Count == 0)
                {
                    newEntity = new MsCrmRealTimeDataSource{
                    };
                }
                else
                {
                    newEntity = list[0];
                }

                newEntity.EntityDescription = rtds.EntityDescription;
                newEntity.EntityTechnicalName = rtds.EntityTechnicalName;
                newEntity.QueryText = rtds.QueryText;
                newEntity.FetchXml = rtds.FetchXml;
                // The organization comes from the connector, not from the imported source, so an
                // imported map is bound to this installation's organization; its display name is
                // looked up through the connector's helper.
                newEntity.OrganizationName = connector.Orginisation;
                newEntity.OrganizationDisplayName = connector.Helper.GetOrganizationDisplayName(connector.Orginisation);
                newEntity.SchemaString = rtds.SchemaString;
                newEntity.TriggerFromApi = rtds.TriggerFromApi;
                newEntity.Save();

                // The association now points at the saved entity, replacing the imported instance.
                this.RealTimeDataSource = newEntity;
            }
        }

        public override void ValidateExportDataSource()
        {
        }


        public override List<InvalidTenant> ValidateDataSource()
        {
            MsCrmConnector connector = this.Connector as MsCrmConnector;
            // Fails before any lookup when the connector has no organization configured.
            if (string.IsNullOrEmpty(connector.Orginisation))
            {
                throw new Exception("The Microsoft Dynamics connector has not been set up");
            }

            MsCrmRealTimeDataSource rtds = this.RealTimeDataSource as MsCrmRealTimeDataSource;
            if (rtds != null)
            {
                var list = new List<InvalidTenant>();

                // An exception from the lookup is passed on to the caller.
                try
                {
                    DataSet ds = rtds.CrmHelper.GetOrganisations();

                    if (ds.Tables != null)
                    {
                        foreach (DataRow r in ds.Tables[0].Rows)
                        {
                            // Exact, case-sensitive match; the first hit returns the empty list,
                            // meaning the source is valid.
                            if (r["Organization"].ToString() == rtds.OrganizationName)
                            {
                                return list;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }


                // Reached on no match: the single entry names the organization by
                // display and technical name, with the connector's server.
                list.Add(new InvalidTenant()
                {
                    Name = rtds.OrganizationDisplayName,
                    TechnicalName = rtds.OrganizationName,
                    TenantType = typeof(MsCrmTenant).ToString(),
                    Server = connector.ServerAndPort
                });
                return list;

            }

            // An association without a CRM source has nothing to check.
            return new List<InvalidTenant>();
        }


        public override string GetDataSourceDetails()
        {
            StringBuilder sb = new StringBuilder();
            // Builds a comma-separated list of selected tenants; for example, selected tenants A
            // and C give "A, C", shown after the source's own details.
            foreach (TenantBase tanent in Map.Tenants)
            {
                if (tanent.Selected)
                {
                    if (sb.Length > 0)
                    {
                        sb.AppendFormat(", {0}", tanent.Name);
                    }
                    else
                    {
                        sb.Append(tanent.Name);
                    }
                }
            }
            return RealTimeDataSource.GetDataSourceDetails() + System.Environment.NewLine + "Registered organization: " + sb.ToString();
        }


        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            MsCrmRealTimeDataSource rtds = this.RealTimeDataSource as MsCrmRealTimeDataSource;
            if (rtds != null)
            {
                // Every mapping is checked against the current name, so matches can chain:
                // mappings X→Y then Y→Z turn X into Z. Changes are not saved here.
                foreach (ImportMapping importMapping in mapping)
                {
                    if (rtds.OrganizationName == importMapping.SourceTenant)
                    {
                        IList<MsCrmTenant> list = EntityBase.GetList<MsCrmTenant>().Where(o => o.TechnicalName == importMapping.TargetTenant).ToList<MsCrmTenant>();
                        // A target tenant that does not exist leaves the source unchanged.
                        if (list.Count != 0)
                        {
                            rtds.OrganizationName = importMapping.TargetTenant;
                            rtds.OrganizationDisplayName = list[0].Name;
                        }
                    }
                }
            }
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            MsCrmRealTimeDataSource rtds = this.RealTimeDataSource as MsCrmRealTimeDataSource;
            if (rtds != null)
            {
                // Same rule as the mapping overload, but keyed on each invalid tenant's old and
                // new technical names.
                foreach (lanleRa.PelroTec.Engine.Import.InvalidTenant importMapping in invalidImportObject.InvalidTenants)
                {
                    if (rtds.OrganizationName == importMapping.TechnicalName)
                    {
                        IList<MsCrmTenant> list = EntityBase.GetList<MsCrmTenant>().Where(o => o.TechnicalName == importMapping.NewTechnicalName).ToList<MsCrmTenant>();
                        if (list.Count != 0)
                        {
                            rtds.OrganizationName = importMapping.NewTechnicalName;
                            rtds.OrganizationDisplayName = list[0].Name;
                        }
                    }
                }
            }
        }

        public override void HandleDerivedSetup()
        {
            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            return base.CheckRequired();
        }

        /// <summary>
        /// The source runs for every company ID.
        /// </summary>
        public override bool RunForCompany(string companyId)
        {
            return true;
        }

        /// <summary>
        /// This source has no JSON form, and UpdateDataSourceJson ignores its input.
        /// </summary>
        public override string GetDataSourceJson()
        {
            return string.Empty;
        }


        public override string GetDataSourceDetailUrl()
        {
            return string.Empty;
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        /// <summary>
        /// The association holds no query of its own.
        /// </summary>
        public override bool ValidateQueryString()
        {
            return true;
        }

        public override bool RequiredForModify()
        {
            return false;
        }

        /// <summary>
        /// The tenants are those of the associated real-time data source.
        /// </summary>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            return RealTimeDataSource.GetDataSourceTenants();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            RealTimeDataSource.UpdateDataSourceTenants(tenants);
        }
    }
}
