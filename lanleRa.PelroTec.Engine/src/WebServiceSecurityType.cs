/*
 * Written for the build: how a web service operation checks its caller (WebServiceSecurity, the web security screen, the WCF security helper). none is the default of a new setting and means open.
 */
namespace lanleRa.PelroTec.Engine
{
    public enum WebServiceSecurityType
    {
        Open,
        UserAccount,
        EncryptedUserAccount,
        Standard,
        LegacyCompatible,
        Disabled,
        Anonymous,
        Other,
        none = Open
    }
}
