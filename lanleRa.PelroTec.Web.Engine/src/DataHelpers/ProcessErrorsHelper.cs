/*
 * Reads and edits ProcessErrors records, where each record holds one run's failed rows for one map
 * and tenant as DataSet XML in DataTableXml. List methods run SQL text through
 * EntityBase.ReturnSQLResults and map each object[] row by column position, while single-record
 * methods load the entity by Guid through EntityBase.Get. SaveProcessErrors writes a DataTable
 * into DataTableXml, and DeleteSelected reads that XML back, removes rows by their EONERUNIDENT
 * value and writes it back with its schema. Run dates are shown as "MMM dd yyyy" when the setup's
 * DateFormat is "en-US" and as "dd MMM yyyy" otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Security;
using lanleRa.PelroTec.Web.Engine.Models;

namespace lanleRa.PelroTec.Web.Engine.DataHelpers
{
    public static class ProcessErrorsHelper
    {
        /// <summary>
        /// Returns the newest cnt records, newest first.
        /// </summary>
        public static IList<ProcessErrorsItemModel> GetProcessErrors(int cnt)
        {
            var sql = new StringBuilder();
            sql.AppendFormat("select top {0} e.ProcessErrorsId, e.MapId, m.MapDescription, e.RunNumber, e.RunDate, e.RunUser, e.ErrorCount, e.RunType, e.TenantServerName, e.TenantTechnicalName from ProcessErrors e ", cnt);
            sql.Append("inner join Map m on m.MapId = e.MapId ");
            // Non-admins see only maps where they have a MapPermission with Access = 1, or maps
            // flagged AllowAnyRun; the left join with isnull treats a missing permission as no
            // access.
            if (!((PelroTecPrincipal)HttpContext.Current.User).IsAdmin)
            {
                sql.AppendFormat("left join MapPermission mp on mp.Map = m.MapId and Access = 1 and mp.UserId = '{0}' ", ((PelroTecPrincipal)HttpContext.Current.User).UserId);
                sql.AppendFormat("where isnull(mp.Access,0) = 1 or m.AllowAnyRun = 1");
            }
            sql.Append("order by e.RunDate desc");

            // Each row is mapped by the ProcessErrorsItemModel constructor, so the column order of
            // the select must match what that constructor reads.
            return (from object[] error in EntityBase.ReturnSQLResults(sql.ToString())
                select new ProcessErrorsItemModel(error)).ToList();
        }

        /// <summary>
        /// A map's run can hold one record per tenant, so each matching record adds one tenant
        /// entry to Errors.
        /// </summary>
        public static ProcessErrorModel GetByMapIdByRunNumber(string mapId, long runNumber)
        {
            var model = new ProcessErrorModel
            {
                Errors = new List<ProcessErrorTenantModel>()
            };

            foreach (var processErrors in
                EntityBase.GetByQuery<ProcessErrors>(string.Format(
                    "from ProcessErrors where MapId = '{0}' and RunNumber = {1}", EscapeSql(mapId), runNumber)))
            {
                // The header fields are set again on every record, so the last record's values
                // remain; with no match the model keeps an empty Errors list and default header
                // values.
                model.MapId = processErrors.MapId;
                model.MapDescription = MapHelper.GetMapDescription(mapId);
                model.RunDate = processErrors.RunDate.ToString(SessionFactory.GetSetup().DateFormat == "en-US"
                    ? "MMM dd yyyy"
                    : "dd MMM yyyy");
                model.RunNumber = processErrors.RunNumber;
                model.RunType = processErrors.RunType.ToString();
                model.RunUser = processErrors.RunUser;

                model.Errors.Add(new ProcessErrorTenantModel
                {
                    Id = processErrors.Id,
                    TenantServer = processErrors.TenantServerName == null ? "" : processErrors.TenantServerName,
                    TenantTechnical =
                        processErrors.TenantTechnicalName == null ? "" : processErrors.TenantTechnicalName
                });
            }

            return model;
        }

        public static ProcessErrorModel GetById(string id)
        {
            var model = new ProcessErrorModel
            {
                Errors = new List<ProcessErrorTenantModel>()
            };

            // Guid.Parse throws on an id that is not in Guid format.
            var processErrors = EntityBase.Get<ProcessErrors>(Guid.Parse(id));
            model.MapId = processErrors.MapId;
            model.MapDescription = MapHelper.GetMapDescription(processErrors.MapId);
            model.RunDate = processErrors.RunDate.ToString(SessionFactory.GetSetup().DateFormat == "en-US"
                ? "MMM dd yyyy"
                : "dd MMM yyyy");
            model.RunNumber = processErrors.RunNumber;
            model.RunType = processErrors.RunType.ToString();
            model.RunUser = processErrors.RunUser;

            // Loading by id gives exactly one tenant entry.
            model.Errors.Add(new ProcessErrorTenantModel
            {
                Id = processErrors.Id,
                TenantServer = processErrors.TenantServerName == null ? "" : processErrors.TenantServerName,
                TenantTechnical =
                    processErrors.TenantTechnicalName == null ? "" : processErrors.TenantTechnicalName
            });

            return model;
        }

        public static IList<ProcessErrorRunModel> GetRunNumbersByMapId(string mapId)
        {
            // Each run number appears once, with its earliest RunDate, highest run first.
            var sql = string.Format(@"select distinct RunNumber, min(RunDate) from ProcessErrors where MapId = '{0}' group by RunNumber order by RunNumber desc", EscapeSql(mapId));
            // The description joins the run number with its formatted earliest date, so run 12
            // becomes "12 (" plus the date plus ")".
            return (from obj in EntityBase.ReturnSQLResults(sql).Cast<object[]>() select new {obj, desc = string.Format("{0} ({1})", obj[0], Convert.ToDateTime(obj[1]).ToString(SessionFactory.GetSetup().DateFormat == "en-US" ? "MMM dd yyyy" : "dd MMM yyyy"))} into t select new ProcessErrorRunModel { MapId = mapId, RunNumber = t.obj[0].ToString(), RunDescription = (t.desc) }).ToList();
        }

        public static string GetErrorsById(string id)
        {
            var proc = EntityBase.Get<ProcessErrors>((new Guid(id)));
            return proc.DataTableXml;
        }
        /// <summary>
        /// Lists every record across all maps with no user permission filter, ordered by map.
        /// </summary>
        public static IList<ErrorProcessingListModel> GetErrors()
        {
            var sql = new StringBuilder();
            sql.Append("select e.ProcessErrorsId, e.MapId, m.MapDescription, e.RunNumber, e.RunDate, e.TenantServerName, e.TenantTechnicalName, e.RunUser, e.RunType, e.ErrorCount ");
            sql.Append("from ProcessErrors e inner join Map m on m.MapId = e.MapId order by MapId asc");

            return (from object[] obj in EntityBase.ReturnSQLResults(sql.ToString())
                select new ErrorProcessingListModel
                {
                    Id = Guid.Parse(obj[0].ToString()), MapId = obj[1].ToString(), MapDescription = obj[2].ToString(),
                    RunNumber = Convert.ToInt64(obj[3]), RunDate = Convert.ToDateTime(obj[4]),
                    ConnectionName = string.Format("{0} - {1}", obj[5], obj[6]), UserName = obj[7].ToString(),
                    RunType = obj[8].ToString(), ErrorCount = Convert.ToInt32(obj[9])
                }).ToList();
        }

        /// <summary>
        /// RunCount counts error records that have a run number, not distinct runs, so one run with
        /// two tenants counts as two.
        /// </summary>
        public static IList<ProcessErrorMapModel> GetErrorMaps()
        {
            return (from object[] obj in
                    EntityBase.ReturnSQLResults(
                        "select distinct e.MapId, m.MapDescription, count(e.RunNumber) from ProcessErrors e inner join Map m on m.MapId = e.MapId group by e.MapId, m.MapDescription ")
                select new ProcessErrorMapModel
                {
                    MapId = obj[0].ToString(), MapDescription = obj[1].ToString(), RunCount = obj[2].ToString()
                }).ToList();
        }

        public static ProcessErrors GetProcessErrorsById(string id)
        {
            return EntityBase.Get<ProcessErrors>((new Guid(id)));
        }

        public static IList<ErrorProcessingListModel> GetErrorProcessingListById(string id)
        {
            var sql = new StringBuilder();
            sql.Append("select e.ProcessErrorsId, e.MapId, m.MapDescription, e.RunNumber, e.RunDate, e.TenantServerName, e.TenantTechnicalName, e.RunUser, e.RunType, e.ErrorCount ");
            sql.AppendFormat("from ProcessErrors e inner join Map m on m.MapId = e.MapId where e.ProcessErrorsId = '{0}'  order by MapId asc", EscapeSql(id));

            return (from object[] obj in EntityBase.ReturnSQLResults(sql.ToString())
                select new ErrorProcessingListModel
                {
                    Id = Guid.Parse(obj[0].ToString()), MapId = obj[1].ToString(), MapDescription = obj[2].ToString(),
                    RunNumber = Convert.ToInt64(obj[3]), RunDate = Convert.ToDateTime(obj[4]),
                    ConnectionName = string.Format("{0} - {1}", obj[5], obj[6]), UserName = obj[7].ToString(),
                    RunType = obj[8].ToString(), ErrorCount = Convert.ToInt32(obj[9])
                }).ToList();
        }

        /// <summary>
        /// Returns 0 when no record has this id, and the record's RunNumber otherwise.
        /// </summary>
        public static long SaveProcessErrors(Guid id, DataTable table, string tenantTechnical, string tenantServer)
        {
            var proc = EntityBase.Get<ProcessErrors>(id);

            if (proc == null)
            {
                return 0;
            }
            
            // The stored XML is replaced only when both tenant names match; otherwise the record
            // is saved with its XML unchanged.
            if (proc.TenantServerName == tenantServer && proc.TenantTechnicalName == tenantTechnical)
            {
                // GetXml is a DataSet method, so a table that belongs to no DataSet is first added
                // to a new one.
                if (table.DataSet == null)
                {
                    var set = new DataSet();
                    set.Tables.Add(table);
                }
                // DataSet.GetXml writes the data without a schema.
                proc.DataTableXml = table.DataSet.GetXml();
            }
            proc.Save();
            return proc.RunNumber;
        }

        /// <summary>
        /// Returns false when the record is missing or belongs to another map; otherwise returns
        /// the result of Save.
        /// </summary>
        public static bool DeleteSelected(Guid id, string mapId, List<string> ids)
        {
            var proc = EntityBase.Get<ProcessErrors>(id);
            if (proc == null)
            {
                return false;
            }
            if (proc.MapId != mapId)
            {
                return false;
            }

            var set = new DataSet();
            set.ReadXml(new StringReader(proc.DataTableXml));

            // Only the first table in the stored XML is edited.
            var dt = set.Tables[0];

            // A table without a name gets "ErrorData" before the DataSet is written back as XML.
            if (string.IsNullOrEmpty(dt.TableName))
            {
                dt.TableName = "ErrorData";
            }

            // Matching rows are gathered across all ids first and removed afterwards; an id that
            // matches no row is skipped.
            var delRows = new List<DataRow>();
            foreach (var delId in ids)
            {
                foreach (var foundRow in dt.Select(string.Format("EONERUNIDENT = '{0}'", EscapeSql(delId))))
                {
                    delRows.Add(foundRow);
                }
            }

            foreach (var row in delRows)
            {
                dt.Rows.Remove(row);
            }

            var stringWriter = string.Empty;
            using (var writer = new MemoryStream())
            {
                // Unlike SaveProcessErrors, this write includes the schema, so the column types
                // are stored with the data.
                dt.DataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
                // The stream is rewound to its start so the reader reads everything just written.
                writer.Position = 0;
                using (var reader = new StreamReader(writer))
                {
                    stringWriter = reader.ReadToEnd();
                }
            }

            proc.DataTableXml = stringWriter;

            return proc.Save();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL or DataTable filter
        /// literal, for example a'b becomes a''b; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
