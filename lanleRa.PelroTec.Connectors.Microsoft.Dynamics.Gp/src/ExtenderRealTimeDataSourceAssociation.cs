/*
 * Links a Map to a real-time source that is expected to be an ExtenderRealTimeDataSource, and
 * every override works through RealTimeDataSource cast to that type. Most overrides do nothing
 * when the cast fails. On import, ValidateImportDataSource finds or creates the stored entity with
 * the same key fields, copies the imported values onto it, saves it and swaps it into
 * RealTimeDataSource, so later calls see the persisted entity. ValidateDataSource reports the
 * source's company as an invalid tenant when the company lookup throws. The two UpdateDataSource
 * overloads then rewrite that company id from an import mapping or from corrected tenants.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataSource("Extender Real-Time Data Source", true, false, false, "extender_rt_source.png")]
    public class ExtenderRealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
    {
        public ExtenderRealTimeDataSourceAssociation(Map map) : base(map) { }

        public ExtenderRealTimeDataSourceAssociation(Map map, ExtenderRealTimeDataSource extenderRealTimeDataSource, int extenderType, string extenderID) : base(map) { RealTimeDataSource = extenderRealTimeDataSource; }

        public ExtenderRealTimeDataSourceAssociation() { }

        public override bool AllowLocal
        {
            get
            {
                return true;
            }
        }

        public override string QueryStringCustomLogic(string query)
        {
            return query;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal of the query text:
        /// O'Brien becomes O''Brien. Null stays null.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override void ValidateImportDataSource(bool isImport)
        {
            var dataSource = RealTimeDataSource as ExtenderRealTimeDataSource;

            if (dataSource != null)
            {
                // All four key fields must match. ExtenderType is placed unquoted and unescaped in
                // the query.
                var rtDataSource = EntityBase.GetByQuery<ExtenderRealTimeDataSource>(string.Format("from ExtenderRealTimeDataSource where InterCompanyId='{0}' and ExtenderId='{1}' and ExtenderType={2} and TablePhysicalName='{3}'", EscapeQueryValue(dataSource.InterCompanyId), EscapeQueryValue(dataSource.ExtenderId), dataSource.ExtenderType, EscapeQueryValue(dataSource.TablePhysicalName)));
                ExtenderRealTimeDataSource exSource;
                // No match creates a new entity; otherwise the first match is reused and any
                // further matches are left untouched.
                if (rtDataSource.Count == 0)
                {
                    exSource = new ExtenderRealTimeDataSource();
                }
                else
                {
                    exSource = rtDataSource[0];
                }

                // Every field is overwritten, so a reused stored entity takes on the imported
                // query text and descriptions.
                exSource.InterCompanyId = dataSource.InterCompanyId;
                exSource.ExtenderId = dataSource.ExtenderId;
                exSource.ExtenderType = dataSource.ExtenderType;
                exSource.ExtenderTypeName = dataSource.ExtenderTypeName;
                exSource.TablePhysicalName = dataSource.TablePhysicalName;

                exSource.QueryText = dataSource.QueryText;
                exSource.EntityDescription = dataSource.EntityDescription;
                exSource.EntityTechnicalName = dataSource.EntityTechnicalName;

                exSource.Save();

                RealTimeDataSource = exSource;
            }
        }

        public override void ValidateExportDataSource()
        {
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            var dataSource = RealTimeDataSource as ExtenderRealTimeDataSource;
            if (dataSource != null)
            {
                var invalidTenants = new List<InvalidTenant>();
                try
                {
                    // The system database is accepted without a lookup. Only the company id is
                    // uppercased, so DynamicsDbName must already be upper case to match. A null
                    // company id throws here and is reported by the catch.
                    if (dataSource.InterCompanyId.ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                    {
                        return invalidTenants;
                    }
                    // Only whether this lookup throws matters; any exception marks the company as
                    // invalid.
                    string result = GPQueryHelper.GetCompanyName(dataSource.InterCompanyId);
                    return invalidTenants;
                }
                catch
                {
                    // No company name is known here, so the id fills both Name and TechnicalName.
                    invalidTenants.Add(new InvalidTenant() { Name = dataSource.InterCompanyId, TechnicalName = dataSource.InterCompanyId, TenantType = typeof(MsGpTenant).ToString(), Server = MsGpConnector.Instance.Server });
                    return invalidTenants;
                }
            }
            // Sources of any other type always pass with no invalid tenants.
            return new List<InvalidTenant>();
        }

        public override string GetDataSourceDetails()
        {
            var registeredCompanies = new StringBuilder();
            // Only selected tenants are listed. For example, selected A and B give "Registered
            // company: A, B".
            foreach (var item in Map.Tenants)
            {
                if (!item.Selected) continue;
                if (registeredCompanies.Length > 0)
                    registeredCompanies.AppendFormat(", {0}", item.Name);
                else
                    registeredCompanies.Append(item.Name);
            }

            return RealTimeDataSource.GetDataSourceDetails() + Environment.NewLine + "Registered company: " + registeredCompanies.ToString();
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            var dataSource = RealTimeDataSource as ExtenderRealTimeDataSource;
            if (dataSource != null)
            {
                // The first mapping matching the current id applies, so mappings do not chain:
                // with A→B then B→C, a source at A ends at B. Matching is exact and
                // case-sensitive.
                foreach (var item in mapping)
                {
                    if (item.SourceTenant == dataSource.InterCompanyId)
                    {
                        dataSource.InterCompanyId = item.TargetTenant;
                        break;
                    }
                }
            }
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            var dataSource = RealTimeDataSource as ExtenderRealTimeDataSource;
            if (dataSource != null)
            {
                foreach (var item in invalidImportObject.InvalidTenants)
                {
                    // Same first-match rule as above, matching on TechnicalName and replacing it
                    // with NewTechnicalName.
                    if (item.TechnicalName == dataSource.InterCompanyId)
                    {
                        dataSource.InterCompanyId = item.NewTechnicalName;
                        break;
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
        /// No company is filtered out.
        /// </summary>
        public override bool RunForCompany(string companyId)
        {
            return true;
        }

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

        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            var ret = new List<MapVariable>();
            var rtDataSource = RealTimeDataSource as ExtenderRealTimeDataSource;
            var globalVariables = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables();
            foreach (var globalVariable in globalVariables)
            {
                // A global variable counts as used when its name is found in the source's query
                // text; its current value is copied into the MapVariable.
                if (ScSystemHelper.IsValueInScript(globalVariable.Name, rtDataSource.QueryText))
                {
                    ret.Add(new MapVariable(globalVariable, Map) { Value = globalVariable.Value });
                    continue;
                }
            }
            return ret;
        }
        public override IList<TenantBase> GetDataSourceTenants()
        {
            return RealTimeDataSource == null ? new List<TenantBase>() : RealTimeDataSource.GetDataSourceTenants();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }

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
