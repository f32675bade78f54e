namespace lanleRa.PelroTec.GpAddin2010
{
    // ReSharper disable InconsistentNaming
    /// <summary>
    /// Forms in the Dexterity application.
    /// </summary>
    internal enum PelroTecForms : uint
    {
        /// <summary>Setup for PelroTec</summary>
        Setup = 1,
        /// <summary>Map Setup for running smart maps</summary>
        MapSetup = 2,
    }
    // ReSharper restore InconsistentNaming
}
