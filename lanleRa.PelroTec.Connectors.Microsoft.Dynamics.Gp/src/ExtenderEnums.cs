/*
 * Defines the extender lookup options: which view or record condition a search checks, and which
 * kind of extender object is targeted.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    using System.Data.SqlClient;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using lanleRa.PelroTec.Engine;
    using Newtonsoft.Json;
    using RemoteLoader;

    public class ExtenderEnums
    {
        public enum ExtenderSearchTypes
        {
            ViewExists = 1,
            ViewAndRecordExists = 2,
            ViewExistWithNoRecord = 3
        }
        public enum ExtenderTypes
        {
            Window = 1,
            Form = 2,
            /// <summary>
            /// Values are explicit and not contiguous, so stored numbers depend on them staying
            /// unchanged.
            /// </summary>
            DetailForm = 26,
            DetailWindow = 36,
            LinkedForm = 29
        }
    }

}
