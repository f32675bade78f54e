/*
 * Supplies JSON for MsGp destinations to signed-in users: the groups, the node types of a group,
 * and refreshed lines for a group and node type, plus a partial view for the destination editor.
 * Each action forwards its arguments to static MsGpHelper methods, and the class derives directly
 * from Controller.
 */
using System;
using System.Web;
using System.Web.Mvc;
using lanleRa.PelroTec.Web.Engine.DataHelpers;
using lanleRa.PelroTec.Web.Engine.Models;

namespace lanleRa.PelroTec.Web.Controllers
{
    [Authorize]
    public class MsGpController : Controller
    {
        /// <summary>
        /// Get the list of destination groups as JSON
        /// </summary>
        /// <returns></returns>
        public ActionResult GetGroups()
        {
            return Json(MsGpHelper.GetGroups(), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Get the list of node types for a group as JSON
        /// </summary>
        /// <returns></returns>
        public ActionResult GetNodeTypes(string group)
        {
            // A group missing from the request binds as null and is passed on as is.
            return Json(MsGpHelper.GetNodeTypes(group), JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Action to set up Destination for Gp in MainForm.cshml
        /// </summary>
        /// <returns></returns>
        public ActionResult MsGpDestination()
        {
            // PartialView renders the MsGpDestination view without a layout, so it can be embedded
            // in a larger page.
            return PartialView();
        }

        /// <summary>
        /// Refresh the Lines in the Selected Group and NodeType
        /// </summary>
        /// <param name="groupName">Destination Group</param>
        /// <param name="nodeType">Destination NodeType</param>
        /// <returns></returns>
        public ActionResult RefreshLines(string groupName, string nodeType)
        {
            //Create the object to pass-in
            var group = new MsGpDestinationModel()
            {
                GroupName = groupName,
                NodeTypeName = nodeType
            };

            //Call the helper to refresh the lines for the group/nodetype
            var model = MsGpHelper.RefreshGpDestinationLines(group);

            // The helper receives a model built from both arguments, and its result is returned as
            // JSON on GET because AllowGet is set.
            return Json(model, JsonRequestBehavior.AllowGet);
        }
    }
}
