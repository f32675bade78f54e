/*
 * Builds the recent-runs panels. RecentMapRunsModel groups items into bulk, change and real-time
 * lists. Each RecentMapRunItemModel is filled from one positional query row and then derives icon
 * classes and a user link from its Type, Source and UserId strings.
 */
using System.Collections.Generic;
using System.Web;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Web.Engine.DataHelpers;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class RecentMapRunsModel
    {
        /// <summary>
        /// Starts every list empty so callers can add items without null checks.
        /// </summary>
        public RecentMapRunsModel()
        {
            BulkMaps = new List<RecentMapRunItemModel>();
            ChangeMaps = new List<RecentMapRunItemModel>();
            RealTimeMaps = new List<RecentMapRunItemModel>();
        }

        public IList<RecentMapRunItemModel> BulkMaps;
        public IList<RecentMapRunItemModel> ChangeMaps;
        public IList<RecentMapRunItemModel> RealTimeMaps;
    }

    public class RecentMapRunItemModel
    {
        public string MapId;
        public string MapDescription;
        public bool Status;
        public string Type;
        public string Source;
        public string Date;
        public long RunNumber;
        public bool ErrorsSaved;
        public bool TraceSaved;
        public string Username;
        public string UserId;
        public string Records;
        public string Errors;

        /// <summary>
        /// "manual" and "schedule" get their own icons; any other value, including null, falls back
        /// to the spinner.
        /// </summary>
        public string TypeIcon
        {
            get
            {
                switch (Type)
                {
                    case "manual":
                        return "fa fa-user";
                    case "schedule":
                        return "fa fa-calendar";
                    default:
                        return "fa fa-spinner";
                }
            }
        }

        /// <summary>
        /// Uses the same fallback as TypeIcon, here keyed on "bulk" and "change".
        /// </summary>
        public string SourceIcon
        {
            get
            {
                switch (Source)
                {
                    case "bulk":
                        return "fa fa-truck";
                    case "change":
                        return "fa fa-exchange";
                    default:
                        return "fa fa-spinner";
                }
            }
        }

        public string UserUrl
        {
            get
            {
                if (string.IsNullOrEmpty(UserId))
                    return string.Empty;
                return DataHelpers.UserHelper.GetUserUrl(UserId);
            }
        }

        /// <summary>
        /// Reads the row by position: 0 map id, 1 status, 2 type, 3 date, 4 run number, 5 and 6
        /// saved flags, 7 user id, 8 user name, then 9 to 12 for description, source, records and
        /// errors. Entries 0, 2, 4 and 7 must be non-null because ToString is called on them.
        /// </summary>
        public RecentMapRunItemModel(object[] results)
        {
            MapId = results[0].ToString();
            Status = System.Convert.ToBoolean(results[1]);
            Type = results[2].ToString();
            // The format is fixed and month first, independent of the setup's DateFormat.
            Date = System.Convert.ToDateTime(results[3]).ToString("MMM dd, yyyy HH:mm:ss");
            RunNumber = System.Convert.ToInt64(results[4].ToString());
            ErrorsSaved = System.Convert.ToBoolean(results[5]);
            TraceSaved = System.Convert.ToBoolean(results[6]);
            UserId = results[7].ToString();
            Username = results[8] == null ? "" : results[8].ToString();
            // A nine-value row is accepted: the first missing index throws, the catch absorbs it,
            // and that field and the ones after it stay null.
            try
            {
                MapDescription = results[9] == null ? "" : results[9].ToString();
                Source = results[10].ToString();
                Records = results[11].ToString();
                Errors = results[12].ToString();
            }
            catch
            {
            }
        }
    }
}
