/*
 * Numbers the logged stages of a map run from 1 to 13, plus none at 99, with a Description label
 * on each numbered stage.
 */
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Identifies type of logging
    /// </summary>
    public enum LogMapDetailType
    {
        /// <summary>
        /// start
        /// </summary>
        [Description("Starting map run")]
        start = 1, 
        /// <summary>
        /// tasks
        /// </summary>
        [Description("Compiling tasks")]
        tasks = 2, 
        /// <summary>
        /// pre
        /// </summary>
        [Description("Pre tasks")]
        pretasks = 3, 
        /// <summary>
        /// Global variables
        /// </summary>
        [Description("Gobal variables")]
        globalvariables = 4, 
        /// <summary>
        /// data source
        /// </summary>
        [Description("Get source data")]
        datasource = 5, 
        /// <summary>
        /// Document tasks
        /// </summary>
        [Description("Document tasks")]
        documenttasks = 6, 
        /// <summary>
        /// document
        /// </summary>
        [Description("Document processing")]
        document = 7, 
        /// <summary>
        /// map setup
        /// </summary>
        [Description("Group source data")]
        mapsetup = 8, 
        /// <summary>
        /// Labels differ from member names; for example, mapsetup is labelled "Group source data"
        /// and buildassembly "Compiling map documents", so displayed text comes from the attribute,
        /// not the name.
        /// </summary>
        [Description("Compiling map documents")]
        buildassembly = 9, 
        [Description("Validating map")]
        validation = 10, 
        [Description("Running map")]
        maprun = 11, 
        /// <summary>
        /// xmlcreate is 12 here but 8 in LogDocumentDetailType, so a conversion by number between
        /// the two enums lands on a different stage.
        /// </summary>
        [Description("Creating output data")]
        xmlcreate = 12, 
        /// <summary>
        /// data send
        /// </summary>
        [Description("Sending data")]
        datasend = 13, 
        /// <summary>
        /// none is the only member without a Description and sits at 99, leaving 14 to 98 free for
        /// new stages. Since 0 has no member, default(LogMapDetailType) is not none.
        /// </summary>
        none = 99
    }
}
