/*
 * Names the kind of a real-time data source: MsCrm, MsGp, SalesForce, Mssql or None.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Values are implicit from 0, so MsCrm is 0 and is the default; None is 2, not 0.
    /// </summary>
    public enum RealTimeDataSourceType
    {
        /// <summary>
        /// The Microsoft CRM
        /// </summary>
        MsCrm,
        /// <summary>
        /// The Microsoft GP
        /// </summary>
        MsGp,
        /// <summary>
        /// The none
        /// </summary>
        None,
        /// <summary>
        /// The sales force
        /// </summary>
        SalesForce,
        /// <summary>
        /// The MSSQL
        /// </summary>
        Mssql
    }
}
