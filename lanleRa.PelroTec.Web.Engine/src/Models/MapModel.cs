/*
 * Describes one integration map for the edit pages and turns its state into view hints. GetHidden
 * reads Tasks and Destination to decide which stage panels show. GetImage and GetUrl build
 * absolute links from the current request, so they work only while HttpContext.Current is set. The
 * popover methods take the same type strings, such as "mappre", "datachecks", "destination" and
 * "datasource".
 */
using System;
using System.Linq;
using System.Web;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapModel
    {
        public Guid Id;
        public IntegrationModel Integration;
        public int IntegrationStep;
        public string MapId;
        public string MapDescription;
        public string MapDetail;
        public string DataSourceType;
        /// <summary>
        /// Typed as object so any provider's data source model fits. DataSourceType is the string
        /// GetImage matches, such as "odbcdatasource".
        /// </summary>
        public object DataSource;
        public string DestinationType;
        /// <summary>
        /// GetHidden checks this for null to decide whether the lines panel shows. DestinationType
        /// names its kind for GetImage.
        /// </summary>
        public object Destination;
        public bool DestChanged;
        /// <summary>
        /// Must be non-null before GetHidden is asked about any task panel, because Any throws on a
        /// null sequence.
        /// </summary>
        public TaskModel[] Tasks;

        public string Puzzle1;
        public string Puzzle2;
        public string Puzzle3;
        public string Puzzle4;
        public string Puzzle5;
        public string Puzzle6;
        public string Puzzle7;
        public string Puzzle8;

        /// <summary>
        /// Returns an empty string when the panel for stage should show and "hidden" when it should
        /// not. Stage names not listed here always come back empty.
        /// </summary>
        public string GetHidden(string stage)
        {
            switch (stage)
            {
                case "pnlMappre":
                    return Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPre) ? "" : "hidden";
                case "pnlCheck":
                    return Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapDataCheck) ? "" : "hidden";
                case "pnlMapPost":
                    // The after-map panel also shows when the only task is a MapErrorTask, since
                    // either task type satisfies Any.
                    return Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure) ? "" : "hidden";
                case "pnlDocPre":
                    return Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPre) ? "" : "hidden";
                case "pnlDocPost":
                    return Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || t.TaskType == TaskBase.TaskTypes.DocumentPostFailure) ? "" : "hidden";
                case "pnlLines":
                    return Destination != null ? "" : "hidden";
                default:
                    return "";
            }
        }

        public string GetImage(string type)
        {
            if (type == "mappre" || type == "mappost" || type == "docpre" || type == "docpost")
                return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Images/tasks.png";
            if (type == "datachecks")
                return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Images/validate.png";
            // A destination or data source type with no matching case leaves its switch and ends
            // at the generic Mapping.png, as does any unknown type.
            if (type == "destination")
                switch (DestinationType)
                {
                    case "msgpdestination":
                    case "msgpfiledestination":
                    case "msgpmessagequeuedestination":
                        return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Images/microsoft-dynamics-gp-icon.png";
                    default:
                        break;
                }
            if (type == "datasource")
                switch (DataSourceType)
                {
                    case "odbcdatasource":
                        return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Images/ODBC.png";
                    default:
                        break;
                }
            return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Images/Mapping.png";
        }

        /// <summary>
        /// Uses the same site-root step as GetImage and appends MapId. The four task kinds and
        /// "datachecks" share the Tasks page, and any unmatched type, including "mapping", goes to
        /// Mapping2.
        /// </summary>
        public string GetUrl(string type)
        {
            switch (type)
            {
                case "mappre":
                case "mappost":
                case "docpre":
                case "docpost":
                case "datachecks":
                    return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Create/Tasks/" + MapId;
                case "destination":
                    return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Create/Destination/" + MapId;
                case "datasource":
                    return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Create/Datasource/" + MapId;
                default:
                    return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/Create/Mapping2/" + MapId;
            }
        }

        /// <summary>
        /// Only "mappre" yields markup; every other type, listed or not, gets an empty string.
        /// </summary>
        public string GetPopoverTitle(string type)
        {
            switch (type)
            {
                case "mappre":
                    return "<h2>Scripts that run before the map</h2>";
                case "mappost":
                    return string.Empty;
                case "docpre":
                    return string.Empty;
                case "docpost":
                    return string.Empty;
                case "datachecks":
                    return string.Empty;
                case "destination":
                    return string.Empty;
                case "datasource":
                    return string.Empty;
                case "mapping":
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }       

        /// <summary>
        /// Follows the same rule as GetPopoverTitle: only "mappre" returns the heading.
        /// </summary>
        public string GetPopoverContent(string type)
        {
            switch (type)
            {
                case "mappre":
                    return "<h2>Scripts that run before the map</h2>";
                case "mappost":
                    return string.Empty;
                case "docpre":
                    return string.Empty;
                case "docpost":
                    return string.Empty;
                case "datachecks":
                    return string.Empty;
                case "destination":
                    return string.Empty;
                case "datasource":
                    return string.Empty;
                case "mapping":
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }
    }
}
