/*
 * Written for the build: what a web service activity log entry keeps (WebServiceActivityLog).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum WebServiceLoggingAction
    {
        None,
        savefailures,
        savesuccesses
    }
}
