/*
 * Written for the build: which maps a web map list request returns (MessageRequest, RoutineHelper).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum WebRequestMapListType
    {
        all,
        extender,
        smartlist
    }
}
