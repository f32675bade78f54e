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
            GpUi = 1
        }

        public static UiType CommonUi { get; set; }
    }
}
