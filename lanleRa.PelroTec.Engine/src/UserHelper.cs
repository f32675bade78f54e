/*
 * Fills in a user's dashboard widget and map-screen option defaults without changing values the
 * user already has. For each form name it adds the option group if it is missing, then looks the
 * group up and adds each named detail that is absent. Because of this, the method can run any
 * number of times and only fills gaps.
 */
using System.Collections.Generic;
using System.Linq;

namespace lanleRa.PelroTec.Engine
{
    public static class UserHelper
    {
        /// <summary>
        /// Requires a non-null user. An existing group must already have a non-null
        /// FormOptionDetails list, since only groups created here are given one.
        /// </summary>
        public static void ValidateUserWebFormOptions(User user)
        {
            // A null collection is replaced with an empty one so the lookups below can run.
            if (user.UserWebFormOptions == null)
                user.UserWebFormOptions = new List<UserWebFormOption>();
            if (!user.UserWebFormOptions.Any(t => t.FormName == "widget_recentmapruns"))
            {
                user.UserWebFormOptions.Add(new UserWebFormOption("widget_recentmapruns", user) { FormOptionDetails = new List<UserWebFormOptionDetail>() });
            }
            // First cannot fail here because the group has just been ensured; if several groups
            // share the name, the first one receives the defaults.
            UserWebFormOption option = user.UserWebFormOptions.First(t => t.FormName == "widget_recentmapruns");
            // Each detail is added only when no detail with that identifier exists, so a stored
            // count of 8 stays 8 instead of going back to 5.
            if (!option.FormOptionDetails.Any(t => t.Identifier == "showrecentmapruns"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "showrecentmapruns", true, true));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "showbulkmaps"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "showbulkmaps", true, true));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "bulkmapcount"))
            {
                // Count defaults are 5 for these widgets and 10 for recent errors; every detail
                // constructor here receives the same value twice.
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "bulkmapcount", 5, 5));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "showchangemaps"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "showchangemaps", true, true));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "changemapcount"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "changemapcount", 5, 5));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "showrealtimemaps"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "showrealtimemaps", true, true));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "realtimemapcount"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "realtimemapcount", 5, 5));
            }

            // Each remaining group follows the same ensure-then-fill pattern and reuses the option
            // variable.
            if (!user.UserWebFormOptions.Any(t => t.FormName == "widget_recentlogins"))
            {
                user.UserWebFormOptions.Add(new UserWebFormOption("widget_recentlogins", user) { FormOptionDetails = new List<UserWebFormOptionDetail>() });
            }
            option = user.UserWebFormOptions.First(t => t.FormName == "widget_recentlogins");
            if (!option.FormOptionDetails.Any(t => t.Identifier == "showrecentlogins"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "showrecentlogins", true, true));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "recentlogincount"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "recentlogincount", 5, 5));
            }

            if (!user.UserWebFormOptions.Any(t => t.FormName == "widget_upcomingscheduledmaps"))
            {
                user.UserWebFormOptions.Add(new UserWebFormOption("widget_upcomingscheduledmaps", user) { FormOptionDetails = new List<UserWebFormOptionDetail>() });
            }
            option = user.UserWebFormOptions.First(t => t.FormName == "widget_upcomingscheduledmaps");
            if (!option.FormOptionDetails.Any(t => t.Identifier == "showupcomingschedules"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "showupcomingschedules", true, true));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "upcomingschedulescount"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "upcomingschedulescount", 5, 5));
            }

            if (!user.UserWebFormOptions.Any(t => t.FormName == "widget_recenterrors"))
            {
                user.UserWebFormOptions.Add(new UserWebFormOption("widget_recenterrors", user) { FormOptionDetails = new List<UserWebFormOptionDetail>() });
            }
            option = user.UserWebFormOptions.First(t => t.FormName == "widget_recenterrors");
            // Identifiers are compared with exact, case-sensitive equality, so a detail stored
            // under any other form of this name counts as missing and a new one is added.
            if (!option.FormOptionDetails.Any(t => t.Identifier == "showuprecenterrors"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "showuprecenterrors", true, true));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "recenterrorscount"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "recenterrorscount", 10, 10));
            }

            if (!user.UserWebFormOptions.Any(t => t.FormName == "widget_gauges"))
            {
                user.UserWebFormOptions.Add(new UserWebFormOption("widget_gauges", user) { FormOptionDetails = new List<UserWebFormOptionDetail>() });
            }
            option = user.UserWebFormOptions.First(t => t.FormName == "widget_gauges");
            if (!option.FormOptionDetails.Any(t => t.Identifier == "showtype"))
            {
                // The gauges widget has a single text detail, which starts at "all".
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "showtype", "all", "all"));
            }

            // map_options holds text details: the view starts at "list", the sort at
            // "GetDescription" and the grid setting empty.
            if (!user.UserWebFormOptions.Any(t => t.FormName == "map_options"))
            {
                user.UserWebFormOptions.Add(new UserWebFormOption("map_options", user) { FormOptionDetails = new List<UserWebFormOptionDetail>() });
            }
            option = user.UserWebFormOptions.First(t => t.FormName == "map_options");
            if (!option.FormOptionDetails.Any(t => t.Identifier == "last_view"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "last_view", "list", "list"));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "last_list_sort"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "last_list_sort", "GetDescription", "GetDescription"));
            }
            if (!option.FormOptionDetails.Any(t => t.Identifier == "last_grid_setting"))
            {
                option.FormOptionDetails.Add(new UserWebFormOptionDetail(option, "last_grid_setting", string.Empty, string.Empty));
            }
        }
    }
}
