/*
 * Grouping choices for a return-type field: element, Header or List.
 */
namespace lanleRa.PelroTec.Connectors.REST
{
    public enum RestReturnTypeGrouping
    {
        element,
        Header,
        List
    }
}
