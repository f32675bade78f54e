/*
 * Written for the build: outcome of a map run returned by the web service, WCF and real-time data sources.
 */
namespace lanleRa.PelroTec.Engine
{
    public enum RunMapStatus
    {
        Successful,
        Failed,
        FailedWithValidationErrors,
        Validated,
        Success,
        Fail,
        Failure,
        Error,
        Warning,
        ValidationError,
        ValidationMessages,
        Indeterminate
    }
}
