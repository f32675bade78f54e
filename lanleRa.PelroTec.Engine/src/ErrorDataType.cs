/*
 * Written for the build: which rows an error data request reads (RequestState, the web service and WCF contracts).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum ErrorDataType
    {
        RunErrors,
        ValidationErrors,
        MapOutput,
        TaskOutput
    }
}
