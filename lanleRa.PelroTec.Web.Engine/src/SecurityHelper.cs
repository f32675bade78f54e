/*
 * Grants access to a map when the current user is an admin, or else when one of their map
 * permissions names this exact map id with Access set.
 */
using System.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Web.Engine
{
    public static class SecurityHelper
    {
        public static bool HasMapAccess(string mapId)
        {
            var hasAccess = SessionFactory.GetSetup().User.IsAdmin;
            if (!hasAccess)
                hasAccess = SessionFactory.GetSetup().User.UserMapPermissions.Any(t => t.Map == mapId && t.Access);

            return hasAccess;
        }
    }
}
