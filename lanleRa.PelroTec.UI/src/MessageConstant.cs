/*
 * Written for the build (FormDestinationDefinition names it; the repo lacks it): the installed
 * message ids (InstallMessages) under the names the destination definition screen uses.
 */
namespace lanleRa.PelroTec.UI
{
    public static class MessageConstant
    {
        /// <summary>"The code field cannot be empty."</summary>
        public const int DestinationDefinitionEmpty = 86;
        /// <summary>"All calculated fields must return a value."</summary>
        public const int DestinationDefinitionNoReturn = 87;
        /// <summary>The real-time warning about message boxes in destination definition code.</summary>
        public const int DataSourceWarningMessageBox = 337;
    }
}
