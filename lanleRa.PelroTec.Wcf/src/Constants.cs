/*
 * Defines the request operation names as string constants, and RequestType, a plain holder pairing
 * one process name with a security name and a flag that marks map message requests.
 */
namespace lanleRa.PelroTec.Wcf
{
    public class Constants
    {
        public const string PROCESS_GETDATA = "GetData";
        public const string PROCESS_GETMAPCOLUMNS = "GetMapColumns";
        public const string PROCESS_GETMAPOUTPUTXML = "GetMapOutputXml";
        public const string PROCESS_GETMAPS = "GetMaps";
        public const string PROCESS_RUNMAP = "RunMap";
        public const string PROCESS_RUNMAPDATATABLE = "RunMapDataTable";
        public const string PROCESS_RUNMAPDATATABLEWITHERRORS = "RunMapDataTableWithErrors";
        public const string PROCESS_RUNMAPCRMREALTIME = "RunMapCrmRealtime";
        public const string PROCESS_RUNMAPMSSQLREALTIME = "RunMapMssqlRealtime";
        public const string PROCESS_RUNMAPGPREALTIME = "RunMapGpRealtime";
        /// <summary>
        /// Casing is not uniform across the values: this one ends in RealTime, while the CRM, MSSQL
        /// and GP values end in Realtime, so an exact, case-sensitive match has to use the constant
        /// itself.
        /// </summary>
        public const string PROCESS_RUNMAPSALESFORCEREALTIME = "RunMapSalesForceRealTime";
        public const string PROCESS_RUNMAPNAVREALTIME = "RunMapNavRealTime";
        public const string PROCESS_RUNMAPINFOPATH = "RunMapInfoPath";
        public const string PROCESS_RUNMAPXML = "RunMapXml";
        public const string PROCESS_SAVEPROCESSERRORS = "SaveProcessErrors";
    }

    public class RequestType
    {
        public string ProcessName { get; set; }
        public string SecurityName { get; set; }
        public bool IsMapMessageRequest { get; set; }

        /// <summary>
        /// Copies the three arguments straight into settable properties without checking them, so a
        /// null name is kept as given.
        /// </summary>
        public RequestType(string process, string security, bool isMapRequest)
        {
            ProcessName = process;
            SecurityName = security;
            IsMapMessageRequest = isMapRequest;
        }
    }
}
