/*
 * Written for the build (missing from the first commit): the names the GP screens give installed
 * messages (ids of Engine's InstallMessages, shown through MessageHelper.Show), each pointed at the
 * message whose text says what its caller means.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    internal static class MessageId
    {
        /// <summary>"Changing this option may remove all the current mappings ... continue?"</summary>
        public const int DestinationMustBeSet = 7;
        /// <summary>"No nodes have been defined inside the node group {0} ..."</summary>
        public const int DestinationGroupMissingNodeTypes = 293;
    }

    internal static class PelroTecMessages
    {
        public const int WARN_DESTINATION_LINES_REMOVED = MessageId.DestinationMustBeSet;
        public const int ERROR_NODE_TYPE_LOOKUP = MessageId.DestinationGroupMissingNodeTypes;
        public const int NodeTypeCountZero = MessageId.DestinationGroupMissingNodeTypes;
    }

    internal static class MessageCode
    {
        /// <summary>"The selected {0}, '{1}' for this Extender Real Time Data Source could not be found."</summary>
        public const int RealTimeTrigger_ExtenderNotFound = 273;
        /// <summary>"All Extender {0} have already been used as Extender Real Time Data Sources"</summary>
        public const int FormLookUp_NoRecordsToDisplay = 212;
    }

    internal static class StockMessage
    {
        /// <summary>"There is no data to look up."</summary>
        public const int NoDataLookupFields = 615;
    }

    /// <summary>
    /// Source column positions (0 = first) a lookup returns into its text box (ReturnToTextBoxOption).
    /// </summary>
    internal enum eReturnToTextBoxMapping
    {
        MFirst = 0,
        MSecond = 1,
        MThird = 2,
        MFourth = 3
    }
}
