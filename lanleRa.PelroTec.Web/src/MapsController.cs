/*
 * Serves the maps pages and their JSON endpoints, remembering the user's chosen view in the
 * "map_options" form option set. Index reads the saved last_view and sends the user to Grid unless
 * it is "list", then stores "list" itself. ResetToList stores "list" before redirecting, so Index
 * then shows the list. Grid restores saved grid settings, and the remaining actions hand their
 * request values to the data helpers and return the results as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using lanleRa.PelroTec.Web.Engine;
using lanleRa.PelroTec.Web.Engine.DataHelpers;
using lanleRa.PelroTec.Web.Engine.WebHelpers;

namespace lanleRa.PelroTec.Web.Controllers
{
    [Authorize]
    public class MapsController : Controller
    {
        [CheckUser]
        public ActionResult Index()
        {
            ViewBag.menuLink = "maps";
            ViewBag.last_list_sort = string.Empty;

            var mapOptions = UserHelper.GetFormOptionModelByName("map_options");

            if (mapOptions != null)
            {
                if (mapOptions.FormDetails.Any(t => t.Identifier == "last_view"))
                {
                    // Any saved view other than "list", such as "grid", redirects before the view
                    // is set and before last_view is overwritten.
                    if (mapOptions.FormDetails.First(t => t.Identifier == "last_view").SelectedValue.ToString() != "list")
                    {
                        return RedirectToAction("Grid", "Maps");
                    }
                }

                if (mapOptions.FormDetails.Any(t => t.Identifier == "last_list_sort"))
                {
                    ViewBag.last_list_sort = mapOptions.FormDetails.First(t => t.Identifier == "last_list_sort").SelectedValue;
                }
            }

            // Used when there is no option set or no saved sort, so the list view always gets a
            // sort name.
            if (ViewBag.last_list_sort == string.Empty)
            {
                ViewBag.last_list_sort = "GetDescription";
            }


            // The list is about to be shown, so "list" is saved as the last view and later Index
            // visits skip the redirect.
            var moptions = new List<KeyValuePair<string, dynamic>> { new KeyValuePair<string, dynamic>("last_view", "list") };
            UserHelper.UpdateFormOptionModelByName("map_options", moptions);


            return View(MapHelper.GetMapsList());


        }

        public ActionResult ResetToList()
        {
            // Saving "list" before redirecting stops Index's last_view check from sending the user
            // back to Grid.
            var fieldList = new List<KeyValuePair<string, dynamic>> { new KeyValuePair<string, dynamic>("last_view", "list") };
            UserHelper.UpdateFormOptionModelByName("map_options", fieldList);

            return RedirectToAction(string.Empty, "Maps");

        }


        [CheckUser]
        public ActionResult Grid()
        {
            ViewBag.menuLink = "maps";
            ViewBag.grid_settings = string.Empty;

            var mapOptions = UserHelper.GetFormOptionModelByName("map_options");

            if (mapOptions != null)
            {

                if (mapOptions.FormDetails.Any(t => t.Identifier == "last_grid_setting"))
                {
                    // An empty saved setting is skipped, so grid_settings stays an empty string.
                    if (mapOptions.FormDetails.First(t => t.Identifier == "last_grid_setting").SelectedValue.ToString() != string.Empty)
                    {
                        ViewBag.grid_settings = mapOptions.FormDetails.First(t => t.Identifier == "last_grid_setting").SelectedValue;
                    }
                }
            }

            return View();

        }




        [CheckUser]
        public ActionResult Run(string id)
        {
            ViewBag.menuLink = "maps";

            return View();
        }


        public ActionResult GetMapsList()
        {
            // AllowGet is required because MVC's Json result rejects GET requests by default.
            return Json(MapHelper.GetMapsList(), JsonRequestBehavior.AllowGet);
        }
        
        [HttpGet]
        [DontCache]
        public ActionResult GetMapsListDetail()
        {
            return Json(MapHelper.GetMapsListDetail(), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [DontCache]
        public ActionResult GetMapDescription(string mapId)
        {
            // These POST endpoints leave out AllowGet, so a GET request to them is refused.
            return Json(MapHelper.GetMapDescription(mapId));
        }


        [HttpPost]
        [DontCache]
        public ActionResult GetScheduledMaps(int cnt)
        {
            // cnt is passed on unchanged, with no range check here.
            return Json(ScheduleHelper.GetPendingMaps(cnt));
        }

        [HttpPost]
        [DontCache]
        public ActionResult GetRecentMapRuns(int cnt, string type)
        {
            return Json(MapHelper.GetRecentMapRuns(cnt, type));
        }
    }
}
