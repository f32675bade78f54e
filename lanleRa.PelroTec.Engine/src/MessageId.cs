/*
 * Ids of installed messages (InstallMessages) under the names the process errors screen calls them by.
 */
namespace lanleRa.PelroTec.Engine
{
    public static class MessageId
    {
        public const int EonerunWindowCloseAtUser = 12;
        public const int ReprocessAllTenants = 613;
        public const int TenantNotFound = 614;
    }
}
