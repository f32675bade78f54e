/*
 * Numbers the logged stages of document processing from 1 to 22 (13 to 22 are the debug and processing stages the CRM and GP connectors log), each with a System.ComponentModel
 * Description label.
 */
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Identifies logging process
    /// </summary>
    public enum LogDocumentDetailType
    {
        /// <summary>
        /// document setup
        /// </summary>
        [Description("Document setup")]
        setup = 1, 
        /// <summary>
        /// map setup
        /// </summary>
        [Description("Map setup")]
        map = 2, 
        /// <summary>
        /// Local constants
        /// </summary>
        [Description("Local constants")]
        localconst = 3, 
        /// <summary>
        /// Global constants
        /// </summary>
        [Description("Global constants")]
        globalconst = 4, 
        /// <summary>
        /// From here, members carry only a Description. The label text differs from the member
        /// name; for example, parameterprocessing reads "Processing mapping".
        /// </summary>
        [Description("Translation tables")]
        translation = 5, 
        [Description("Dynamic fields")]
        dynamicfields = 6, 
        [Description("Restrictions")]
        restriction = 7, 
        /// <summary>
        /// xmlcreate is 8 here but 12 in LogMapDetailType, so numbers must not be converted between
        /// the two enums.
        /// </summary>
        [Description("Creating xml document")]
        xmlcreate = 8, 
        [Description("Processing mapping")]
        parameterprocessing = 9, 
        [Description("Document pre-tasks")]
        pretasks = 10, 
        [Description("Document post-tasks")]
        posttasks = 11,
        /// <summary>
        /// 0 has no member, so the default value is unnamed and prints as "0".
        /// </summary>
        [Description("Sending xml document")]
        send = 12, 
        [Description("Debug")]
        Debug = 13,
        [Description("CRM debug")]
        CrmDebug = 14,
        [Description("Debug information")]
        DebugInfo = 15,
        [Description("Mapping debug")]
        MappingDebug = 16,
        [Description("File processing")]
        FileProcess = 17,
        [Description("Message")]
        Message = 18,
        [Description("Template")]
        Template = 19,
        [Description("Debug message")]
        DebugMessage = 20,
        [Description("Validation")]
        Validation = 21,
        [Description("Closing instance connection")]
        CloseInstanceConnect = 22,
        /// <summary>
        /// Late binding lookup
        /// </summary>
        [Description("Late binding lookup")]
        LateBinding = 23,
    }
}
