/*
 * Written for the build: kind of Extender object a map list request names (MessageRequest, RoutineHelper, the Extender screens).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum ExtenderType
    {
        form,
        detailform,
        window,
        detailwindow,
        none
    }
}
