/*
 * Builds an error-processing row for display with every value as text. The array constructor reads
 * a positional query row, formats the date by the setup's DateFormat and renames run types through
 * GetRunTypeString. TypeIcon and UserUrl derive from the resulting strings.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Web.Engine.DataHelpers;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class ProcessErrorsItemModel
    {
        public string Id { get; set; }
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public string RunNumber { get; set; }
        public string ConnectionName { get; set; }
        public string RunDate { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// An empty or null UserName is replaced by the literal "xx" before the lookup, so
        /// UserHelper always receives a non-empty name.
        /// </summary>
        public string UserUrl => DataHelpers.UserHelper.GetUserUrlByName(string.IsNullOrEmpty(UserName) ? "xx" : UserName);
        public string ErrorCount { get; set; }
        public string RunType { get; set; }

        public string TypeIcon
        {
            get
            {
                // Matches both raw and renamed run types, so "Setup" and "Win UI Manual" give the
                // same user icon. Unknown values, including null, get the spinner.
                switch (RunType)
                {
                    case "Setup":
                    case "Win UI Manual":
                    case "Web UI Manual":
                        return "fa fa-user";
                    case "WindowsService":
                    case "WindowsSchedule":
                        return "fa fa-calendar";
                    case "WebService":
                    case "WcfRestService":
                        return "fa fa-cloud";
                    default:
                        return "fa fa-spinner";
                }
            }
        }

        public ProcessErrorsItemModel()
        {
        }

        /// <summary>
        /// Row layout is 0 id, 1 map id, 2 description, 3 run number, 4 run date, 5 user name, 6
        /// error count and 7 run type. Entries read with ToString must be non-null. ConnectionName
        /// is always set empty here.
        /// </summary>
        public ProcessErrorsItemModel(object[] obj)
        {
            Id = obj[0].ToString();
            MapId = obj[1].ToString();
            MapDescription = obj[2].ToString();
            RunNumber = obj[3].ToString();
            ConnectionName = "";
            // With DateFormat "en-US" the month comes first; any other setting puts the day first.
            RunDate =
                System.Convert.ToDateTime(obj[4])
                    .ToString(SessionFactory.GetSetup().DateFormat == "en-US"
                        ? "MMM dd yyyy HH:mm:ss"
                        : "dd MMM yyyy HH:mm:ss");
            UserName = obj[5].ToString();

            ErrorCount = obj[6].ToString();

            RunType = GetRunTypeString(obj[7].ToString());
        }

        /// <summary>
        /// Only "Setup" becomes "Win UI Manual" and "Manual" becomes "Web UI Manual"; any other
        /// value, such as "WebService", passes through unchanged.
        /// </summary>
        public string GetRunTypeString(string runType)
        {
            switch (runType)
            {
                case "Setup":
                    return "Win UI Manual";
                case "Manual":
                    return "Web UI Manual";
                default:
                    return runType;
            }
        }
    }
}
