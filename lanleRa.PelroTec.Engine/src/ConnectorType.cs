/*
 * Written for the build: which connector ReturnQueryData asks for data.
 */
namespace lanleRa.PelroTec.Engine
{
    public enum ConnectorType
    {
        msgp,
        crm,
        salesforce
    }
}
