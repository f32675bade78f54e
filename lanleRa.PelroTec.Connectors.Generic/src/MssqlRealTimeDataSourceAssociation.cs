/*
 * Registers an MSSQL real-time source type whose only real work happens at import validation.
 * There, the source definition attached to the association is matched against saved definitions by
 * server, database, table and entity names. The first match is updated, or a new definition is
 * created, and the saved instance then replaces the attached one. Every other override returns a
 * fixed answer or does nothing, so running per company is always refused and no JSON, detail URL
 * or validation errors are produced.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract]
    [Engine.DataSource("MSSQL Real-Time Data Source", true, true, false, "mssql_rt_source.png")]
    public class MssqlRealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
    {
        public MssqlRealTimeDataSourceAssociation()
        {
        }

        public MssqlRealTimeDataSourceAssociation(Map map)
            : base(map)
        {
        }

        public override bool RunForCompany(string companyId)
        {
            return false;
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        public override void ValidateImportDataSource(bool isImport)
        {
            // If the attached source is of any other type, or there is none, the method has no
            // effect.
            var rds = RealTimeDataSource as MssqlRealTimeDataSource;

            if (rds != null)
            {
                // Query text and credentials are not part of the match, so changing them updates
                // the existing saved definition instead of adding another.
                IList<MssqlRealTimeDataSource> l =
                    MssqlRealTimeDataSource.GetList<MssqlRealTimeDataSource>()
                        .Where(
                            o =>
                                o.MssqlServer == rds.MssqlServer && o.MssqlDatabase == rds.MssqlDatabase &&
                                o.MssqlTable == rds.MssqlTable && o.EntityDescription == rds.EntityDescription &&
                                o.EntityTechnicalName == rds.EntityTechnicalName).ToList();

                MssqlRealTimeDataSource source;

                if (l.Count == 0)
                {
                    source = new MssqlRealTimeDataSource();
                }
                else
                {
                    // When several saved definitions share the key, only the first one returned is
                    // updated.
                    source = l[0];
                }

                source.EntityDescription = rds.EntityDescription;
                source.EntityTechnicalName = rds.EntityTechnicalName;
                source.QueryText = rds.QueryText;
                source.MssqlServer = rds.MssqlServer;
                source.MssqlDatabase = rds.MssqlDatabase;
                source.MssqlTable = rds.MssqlTable;
                source.UseWindowsAuthentication = rds.UseWindowsAuthentication;
                source.Login = rds.Login;
                source.Password = rds.Password;
                // The field list is rebuilt, not merged: each copy keeps only the field name and
                // points back to the saved definition, so fields dropped from the attached source
                // disappear from it.
                source.RealTimeDataSourceFields = new List<MssqlRealTimeDataSourceField>();
                if (rds.RealTimeDataSourceFields != null)
                    foreach (var field in rds.RealTimeDataSourceFields)
                    {
                        source.RealTimeDataSourceFields.Add(new MssqlRealTimeDataSourceField(source) { FieldName = field.FieldName });
                    }
                source.Save();
                // Later calls see the persisted object, so running validation again finds this
                // same record.
                RealTimeDataSource = source;
            }
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>(); // no validation yet
        }

        public override void ValidateExportDataSource()
        {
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

        public override bool ValidateQueryString()
        {
            return RealTimeDataSource.ValidateQueryString();
        }

        public override bool RequiredForModify()
        {
            return RealTimeDataSource.RequiredForModify();
        }

        public override string GetDataSourceDetails()
        {
            return RealTimeDataSource.GetDataSourceDetails();
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            return RealTimeDataSource.GetDataSourceTenants();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }
    }
}
