namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Identifies mssql lookup condition
    /// </summary>
    public enum MssqlLookupOperator
    {
        /// <summary>
        /// The equal to
        /// </summary>
        EqualTo,
        /// <summary>
        /// The not equal to
        /// </summary>
        NotEqualTo
    }
}
