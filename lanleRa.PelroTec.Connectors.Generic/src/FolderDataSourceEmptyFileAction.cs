namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Leave is first, so an unset value defaults to Leave.
    /// </summary>
    public enum FolderDataSourceEmptyFileAction
    {
        Leave,
        Movefail,
        Movesuccess
    }
}
