/*
 * Orders the states of a logged task, from start at 0 through setup and process to complete at 3.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// start is 0, so an unset value reads as start.
    /// </summary>
    public enum LogTaskDetailState
    {
        /// <summary>
        /// The start
        /// </summary>
        start = 0, 
        /// <summary>
        /// The setup
        /// </summary>
        setup = 1, 
        /// <summary>
        /// The process
        /// </summary>
        process = 2,
        /// <summary>
        /// The complete
        /// </summary>
        complete = 3
    }
}
