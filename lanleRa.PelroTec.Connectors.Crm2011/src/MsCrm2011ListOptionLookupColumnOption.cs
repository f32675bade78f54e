/*
 * Written for the build (missing from the first commit): what MsCrm2011ListOptionLookupColumn
 * writes when no option matches.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public enum MsCrm2011ListOptionLookupColumnOption
    {
        BlankIfNoMatch,
        DefaultDataIfNoMatch
    }
}
