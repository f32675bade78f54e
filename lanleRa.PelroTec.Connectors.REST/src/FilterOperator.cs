/*
 * Two comparison choices for filtering a value: equal or notequal.
 */
namespace lanleRa.PelroTec.Connectors.REST
{
    public enum FilterOperator
    {
        equal,
        notequal
    }
}
