/*
 * Reads group, node-type and node lines for a GP destination from the database, and pages rows out
 * of an ODBC query result. Every query is built as SQL text, and text values go through EscapeSql
 * before they are placed inside quotes. RefreshGpDestinationLines first fills NodeTypeId and
 * GroupNumber on the model it is given, then loads the lines the current user may see.
 * GetDataSource parses a JSON request, keeps the query's table in HttpRuntime.Cache under the
 * request's Id, and returns one page of it as dictionaries keyed by column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Security;
using lanleRa.PelroTec.Web.Engine.Models;
using lanleRa.PelroTec.Web.Engine.Models.Local;
using lanleRa.PelroTec.Web.Engine.WebHelpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace lanleRa.PelroTec.Web.Engine.DataHelpers
{
    public static class MsGpHelper
    {
        public static IList<MsGpNodeModel> GetGroups()
        {
            // The id comes from the second column and the name from the first, so this depends on
            // the column order that select * returns for [Group].
            return EntityBase.ReturnSQLResults("select * from [Group]").Cast<object[]>().Select(obj => new MsGpNodeModel {objectId = obj[1].ToString(), objectName = obj[0].ToString()}).ToList();
        }

        public static IList<MsGpNodeModel> GetNodeTypes(string grp)
        {
            return EntityBase.ReturnSQLResults(string.Format("select NodeTypeId, DisplayName from NodeType where GroupId = '{0}'", EscapeSql(grp))).Cast<object[]>().Select(obj => new MsGpNodeModel { objectId = obj[0].ToString(), objectName = obj[1].ToString() }).ToList();
        }

        public static List<LineSetupModel> RefreshGpDestinationLines(MsGpDestinationModel model)
        {
            var sql = @"select nt.NodeTypeId, g.GroupNumber from NodeType nt inner join [Group] g on g.GroupId = nt.GroupId 
                        where nt.DisplayName = '" + EscapeSql(model.NodeTypeName) + "' and nt.GroupId = '" + EscapeSql(model.GroupName) + "'";

            // If several rows match, the last one's values stay on the model; if none match,
            // NodeTypeId and GroupNumber keep whatever values they had.
            foreach (object[] obj in EntityBase.ReturnSQLResults(sql))
            {
                model.NodeTypeId = obj[0].ToString();
                model.GroupNumber = obj[1].ToString();
            }
            // Admins get every node associated with the node type; other users get only nodes that
            // have an enabled NodePermission under their own UserId.
            if (((PelroTecPrincipal)HttpContext.Current.User).IsAdmin)
            {
                sql = @"select distinct nnn.DisplayName, n.NodeNumber, n.NodeId, nnn.Sequence, nnn.NodeToNodeTypeAssociationNameId
                    from Node n
                        inner join NodeToNodeTypeAssociation nna on nna.NodeId = n.NodeId
                        inner join NodeToNodeTypeAssociationName nnn on nnn.Node = nna.NodeId and nnn.NodeType = nna.NodeType
	                    inner join NodeType nt on nt.NodeTypeId = nna.NodeTypeId
                    where nt.DisplayName = '" + EscapeSql(model.NodeTypeName) + "' and nt.GroupId = '" + EscapeSql(model.GroupName) + "' order by nnn.Sequence";
            }
            else
            {
                sql = string.Format(@"
                    select distinct nnn.DisplayName, n.NodeNumber, n.NodeId, nnn.Sequence, nnn.NodeToNodeTypeAssociationNameId
                    from ConnectorPermissionBase cpb
	                    inner join GPConnectorPermission gcp on gcp.GPConnectorPermissionId = cpb.ConnectorPermissionBaseId
	                    inner join NodePermission np on np.GPConnectorPermissionId = gcp.GPConnectorPermissionId and np.Enabled = 1 
                        inner join NodeToNodeTypeAssociation nna on nna.NodeId = np.NodeId
                        inner join NodeToNodeTypeAssociationName nnn on nnn.Node = nna.NodeId and nnn.NodeType = nna.NodeType
	                    inner join NodeType nt on nt.NodeTypeId = nna.NodeTypeId
	                    inner join Node n on n.NodeId = nna.NodeId
                    where UserId ='{0}'
                        and nt.DisplayName = '{1}' and nt.GroupId = '{2}' order by nnn.Sequence", ((PelroTecPrincipal)HttpContext.Current.User).UserId, EscapeSql(model.NodeTypeName), EscapeSql(model.GroupName));
            }

            var source = EntityBase.ReturnSQLResults(sql);
            var sequence = 0;
            var retList = new List<LineSetupModel>();
            // Select runs lazily inside the foreach, so each lambda call reads sequence after the
            // previous line was added and counted: lines get 0, 1, 2 in nnn.Sequence order, not
            // the stored Sequence values.
            foreach (var line in source.Cast<object[]>().Select(o => new LineSetupModel
            {
                name = o[0].ToString(),
                mapped = false,
                lineNo = Convert.ToInt32(o[1]),
                technicalName = string.Format("{0}___{1}", o[2], o[4].ToString().ToUpper()),
                technicalValue = string.Empty,
                sequence = Convert.ToInt32(sequence)
            }))
            {
                retList.Add(line);
                sequence++;
            }
            return retList;
        }

        public static DataSourceResponse GetDataSource(string jsonSource, int step, int take)
        {
            var response = new DataSourceResponse();
            try
            {
                var obj = JObject.Parse(jsonSource);
                var id = obj["Id"].ToString();
                var connStr = obj["Connection"].ToString();
                var sql = obj["Query"].ToString();
                // The cache entry is keyed only by the JSON Id, so a later request with the same
                // Id reads the cached table.
                var dt = HttpRuntime.Cache.GetOrStore(id, RoutineHelper.FillTableFromODBC(connStr, sql));
                if (dt == null)
                {
                    response.Errors = "Could not create data table for query";
                    return response;
                }
                response.Count = dt.Rows.Count;

                // Pages are zero-based; with step 2 and take 10, the rows read are indexes 20 to
                // 29.
                var startIndex = step * take;

                for (var i = startIndex; i < startIndex + take; i++)
                {
                    var row = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        // With 25 rows and that page, rows 20 to 24 are filled, while indexes 25
                        // to 29 add empty dictionaries and set Complete.
                        if (dt.Rows.Count > i)
                            row.Add(col.ColumnName, dt.Rows[i][col].ToString().Trim());
                        else
                            response.Complete = true;
                    }
                    response.Data.Add(row);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including a missing JSON key or a failed query, comes back as the
                // message in Errors rather than as a thrown exception.
                response.Errors = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// a'b becomes a''b; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
