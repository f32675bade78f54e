/*
 * Written for the build (missing from the first commit): whether a GP extender object
 * (MsGpExtenderObject) is an Extender form or window; NotSet until chosen, Unknown when stored
 * otherwise. FormExtenderObjectAdd offers Form (index 0) and Window (index 1).
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public enum ExtenderType
    {
        NotSet,
        Form,
        Window,
        Unknown
    }
}
