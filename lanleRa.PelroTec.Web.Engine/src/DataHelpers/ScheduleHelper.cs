/*
 * Reads the next cnt active schedules in order of their next run time, limited for non-admins to
 * maps they are allowed to run, and finds a loaded connector by its full type name.
 */
namespace lanleRa.PelroTec.Web.Engine.DataHelpers
{
    using lanleRa.PelroTec.Engine;
    using lanleRa.PelroTec.Engine.Security;
    using lanleRa.PelroTec.Web.Engine.Models;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;

    public static class ScheduleHelper
    {
       /// <summary>
       /// Gets the pending maps.
       /// </summary>
       /// <param name="cnt">The cnt.</param>
       /// <returns></returns>
        public static IList<PendingMapsModel> GetPendingMaps(int cnt)
        {
            StringBuilder qry = new StringBuilder();
            // The cast throws InvalidCastException unless the current user is a
            // PelroTecPrincipal. Admins see every active schedule; other users see only
            // schedules whose map allows anyone to run it or where a MapPermission row grants them
            // access.
            if (((PelroTecPrincipal)HttpContext.Current.User).IsAdmin)
            {
                qry.AppendFormat("select top {0} ScheduleMasterId, NextRunDateTime from ScheduleMaster where Active = 1 order by NextRunDateTime asc", cnt);
            }
            else
            {
                qry.AppendFormat("select top {0} sm.ScheduleMasterId, sm.NextRunDateTime from ScheduleMaster sm ", cnt);
                qry.AppendFormat("left join MapPermission mp on mp.Map = sm.ScheduleMasterId and mp.Access = 1 and mp.UserId = '{0}' ", ((PelroTecPrincipal)HttpContext.Current.User).UserId);
                qry.AppendFormat("inner join Map m on m.MapId = sm.ScheduleMasterId ");
                qry.AppendFormat("where sm.Active = 1 and (m.AllowAnyRun = 1 or isnull(mp.Access,0) = 1) ");
                qry.AppendFormat("order by sm.NextRunDateTime asc");
            }

            // Each result row arrives as an object array holding the schedule id and then the next
            // run time, in select order, and is handed whole to PendingMapsModel.
            return EntityBase.ReturnSQLResults(qry.ToString()).Cast<object[]>().Select(sched => new PendingMapsModel(sched)).ToList();
        }
    }

    public static class ConnectorHelper
    {
        /// <summary>
        /// Gets the connector by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static Connector GetConnectorByName(string name)
        {
            // Matches on the runtime type's full name, namespace included, and returns null when
            // no connector matches.
            return SessionFactory.GetConnectors().Connectors.FirstOrDefault(connector => connector.GetType().FullName == name);
        }
    }
}
