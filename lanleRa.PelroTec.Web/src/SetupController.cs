/*
 * Serves the map setup editor page and the JSON calls it uses to load a map, preview its data,
 * validate its data source and check task data. Posted models arrive as JSON text and are
 * deserialized with Newtonsoft into SetupModel. Preview and validation handle only the
 * "odbcdatasource" type.
 */
using System.Web;
using System.Web.Mvc;
using lanleRa.PelroTec.Web.Engine;
using lanleRa.PelroTec.Web.Engine.DataHelpers;
using lanleRa.PelroTec.Web.Engine.Models;
using lanleRa.PelroTec.Web.Engine.WebHelpers;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Web.Controllers
{
    [Authorize]
    public class SetupController : Controller
    {
        [CheckUser]
        public ActionResult Edit()
        {
            return View();
        }

        #region API calls

        public ActionResult GetMap(string mapId)
        {
            SetupModel model = new SetupModel();

            // A null or empty mapId returns a new, empty SetupModel instead of looking one up.
            if (!string.IsNullOrEmpty(mapId))
            {
                model = SetupHelper.GetMapById(mapId);
            }

            return Json(model, JsonRequestBehavior.AllowGet);
        }

        public ActionResult RefreshMapLines(string model)
        {
            return null;
        }

        public ActionResult GetPreviewData(string model)
        {
            var m = Newtonsoft.Json.JsonConvert.DeserializeObject(model, typeof(Engine.Models.SetupModel));

            var smodel = m as Engine.Models.SetupModel;

            string type = smodel.dataSourceType;

            if (type == "odbcdatasource")
            {
                // Json is called without AllowGet, so MVC refuses this result on a GET request and
                // the call works only through POST.
                return Json(SetupHelper.GetMapDataPreview(smodel));
            }
            else
            {
                // For any other data source type the action returns null, which MVC sends as an
                // empty response.
                return null;
            }
        }

        public ActionResult ValidateDataSource(string model)
        {
            var m = Newtonsoft.Json.JsonConvert.DeserializeObject(model, typeof(Engine.Models.SetupModel));

            var smodel = m as Engine.Models.SetupModel;

            string type = smodel.dataSourceType;

            if (type == "odbcdatasource")
            {
                return Json(SetupHelper.ValidateDataSource(smodel));
            }
            else
            {
                return null;
            }
        }
        #endregion
        
        #region Tasks

        public ActionResult GetTaskDataCheck(string id, string name)
        {
            return Json(SetupHelper.GetTaskDataCheck(id, name), JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
