/*
 * Sends a query to the registered connector that matches the requested connector type and returns
 * that connector's result table. Each type is paired with one exact connector name, and both must
 * match.
 */
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    public static class ReturnQueryData
    {
        public static DataTable GetDataFromQuery(ConnectorType type, string query, string tenant)
        {
            foreach (Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                // The first registered connector whose exact name matches the pair for the
                // requested type answers the query. Types other than crm, msgp and salesforce
                // never match.
                if (connector.Name == "PelroTec Dynamics CRM 2011 Connector" && type == ConnectorType.crm)
                {
                    return connector.GetDataFromQuery(query, tenant);
                }
                else if (connector.Name == "PelroTec Dynamics GP Connector" && type == ConnectorType.msgp)
                {
                    return connector.GetDataFromQuery(query, tenant);
                }
                else if (connector.Name == "PelroTec SalesForce Connector" && type == ConnectorType.salesforce)
                {
                    return connector.GetDataFromQuery(query, tenant);
                }
            }
            // Reached when no registered connector matches, so callers get null rather than an
            // empty table.
            return null;
        }
    }
}
