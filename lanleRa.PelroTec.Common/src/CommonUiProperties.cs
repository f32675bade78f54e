/*
 * Holds one process-wide setting for the hosting interface, defaulting to ExternalUi.
 */
namespace lanleRa.PelroTec.Common
{
    public static class CommonUiProperties
    {
        public enum UiType
        {
            ExternalUi = 0,
            GpUi = 1,
            // Values the engine and its hosts name (written for the build)
            Common,
            WindowsUI,
            WindowsService,
            LocalService,
            Service,
            PelroTec,
            SmartClient,
            External,
            Web,
            WebPortal,
            Ignored
        }

        public static UiType CommonUi { get; set; }
    }
}
