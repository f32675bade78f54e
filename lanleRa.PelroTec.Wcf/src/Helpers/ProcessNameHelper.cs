/*
 * Maps an operation name to the base name of the group it belongs to, comparing names without
 * regard to case. This lets several variant operations share one base name, and names that are not
 * listed come back unchanged.
 */
using System;

namespace lanleRa.PelroTec.Wcf.Helpers
{
    public static class ProcessNameHelper
    {
        public static string GetBaseProcessName(string processName)
        {
            // Lowercasing makes "GetMapList" and "getmaplist" match the same label, and a null
            // name throws NullReferenceException here.
            switch (processName.ToLower())
            {
                // For example, "GetSmartViewMapList" lowers to "getsmartviewmaplist" and returns
                // "GetMaps".
                case "getmaplist":
                case "getextendermaplist":
                case "getsmartlistmaplist":
                case "getmapsmartlist":
                case "getsmartlistmaps":
                case "getsmartlistmapslist":
                case "getsmartviewmaplist":
                case "getextendermaps":
                    return "GetMaps";
                case "getmappedmapcolumns":
                    return "GetMapColumns";
                case "getmapoutputxml":
                case "getmapoutputxmlwithvariables":
                case "runmapwithvariables":
                case "runmapwithvariablesjson":
                    return "RunMap";
                case "getmapoutputxmldatatable":
                case "getmapoutputxmldatatablewithvariables":
                case "runmapdatatablewithvariables":
                case "runmapdatatable":
                case "runmapxmlwithvariables":
                    return "RunMapDataTable";

                case "getmapoutputxmlxml":
                case "getmapoutputxmlxmlwithvariables":
                    return "RunMapXml";
                case "getdatacomplete":
                case "getdatacompletewithvariables":
                case "getdata":
                case "getcrmdatabyquery":
                case "getgpdatabyquery":
                case "getsfdatabyquery":
                    return "GetData";
                case "runmapinfopathwithvariables":
                    return "RunMapInfoPath";
                case "runmapmssqlrealtime":
                    return "RunMapMssqlRealtime";
                case "runmapcrmrealtime":
                    return "RunMapCrmRealtime";
                case "runmapmsgprealtime":
                    return "RunMapGpRealtime";
                // This label sits apart from the earlier RunMapDataTable group but yields the same
                // base name.
                case "runmapdatatablewitherrors":
                    return "RunMapDataTable";
                case "saveprocesserrors":
                    return "SaveProcessErrors";
                case "runmapsalesforcerealtime":
                    return "RunMapSfRealtime";
                case "runmapnavrealtime":
                    return "RunMapNavRealtime";
                default:
                    // The caller's original casing is returned, so "MyCustomOp" stays "MyCustomOp"
                    // and is not lowercased.
                    return processName;
            }
        }
    }
}
