/*
 * Written for the build (missing from the first commit): the connector's column image indexes
 * (the other columns give theirs as numbers: 6, 7, 8, 10, 12, 14).
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public enum MsCrm2011ImageIndexEnum
    {
        MappedColumnSet = 8
    }
}
