/*
 * Written for the build (missing from the first commit): the installed message ids (InstallMessages)
 * that the extender real-time data source shows under these names.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    internal static class TextLibrary
    {
        /// <summary>"The trigger will be registered the next time you log into Great Plains..."</summary>
        public const int DataSourceRegistered = 416;
        /// <summary>"The trigger will not be registered as there has been a problem while saving."</summary>
        public const int DataSourceNotRegistered = 145;
        /// <summary>"The query must select from {0}, as its the primary table in the data source."</summary>
        public const int ExtenderRtInvalidQuery = 167;
    }
}
