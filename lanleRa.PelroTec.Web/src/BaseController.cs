/*
 * Written for the build: the base class that HomeController, SettingsController and
 * SystemController derive from; they read CurrentUser, the signed-in user of the request.
 */
using System.Web.Mvc;
using lanleRa.PelroTec.Engine.Security;

namespace lanleRa.PelroTec.Web.Controllers
{
    public class BaseController : Controller
    {
        protected PelroTecPrincipal CurrentUser
        {
            get { return PelroTecPrincipal.Current; }
        }
    }
}
