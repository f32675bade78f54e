/*
 * Written for the build (the map setup screen names these and the repo lacks them): the ids of the
 * installed messages (InstallMessages) under the names the map setup screen shows them by.
 */
namespace lanleRa.PelroTec.UI
{
    public static class MessageIds
    {
        public const int RequiredFields = 26;
        public const int DataSourceCannotBeScheduled = 53;
        public const int MapIdRequired = 176;
        public const int ServiceRequiredToSchedule = 332;
        public const int NoActiveService = 333;
        public const int ScheduledMapsRunInBackground = 339;
    }

    public static class MapMessages
    {
        /// <summary>"Please enter all required Fields."</summary>
        public const int SAVE_NEW = 26;
        /// <summary>"Changing this option may remove all the current mappings ..."</summary>
        public const int CHANGE_DESTINATION = 7;
        /// <summary>"The following map lines have been removed: {0} ..."</summary>
        public const int TENANT_MAPPED = 194;
    }

    public static class SecurityMessages
    {
        /// <summary>"You do not have access to change tenants."</summary>
        public const int TENANT_MODIFICATION_DENIED = 195;
    }
}
