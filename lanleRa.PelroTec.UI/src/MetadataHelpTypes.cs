/*
 * Written for the build (FormDestinationDefinition names it; the repo lacks it): help context
 * numbers of screens that HelpContentIndex does not list. The destination definition is edited
 * from the map setup, so it opens the map setup topic.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public static class MetadataHelpTypes
    {
        public const int DestinationDefinition = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormMapSetup;
    }
}
