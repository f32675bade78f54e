/*
 * Stands in for Dynamics GP eConnect (Microsoft.Dynamics.GP.eConnect.eConnectMethods), which the
 * eConnect helpers (eConnect2013, eConnect10, eConnect2010) call. There is no eConnect service or GP here, so a document is
 * recorded in the company database named by the connection string, through System.Data.SqlClient:
 * every node of every transaction type (for example taUpdateCreateCustomerRcd inside
 * RMCustomerMasterType, or each child of a "..._Items" wrapper) becomes one row of the table named
 * after the node, its child elements giving the columns. eConnectProcessInfo is not recorded. One
 * document is one transaction: a failing node rolls back the whole document. Errors come back as
 * exceptions whose Source is the eConnect namespace, as the helpers expect.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml;

namespace Microsoft.Dynamics.GP.eConnect
{
    public class EnumTypes
    {
        public enum ConnectionStringType { SQL }
        public enum SchemaValidationType { None }
    }

    public class eConnectMethods : IDisposable
    {
        const string SOURCE = "Microsoft.Dynamics.GP.eConnect";

        /// <summary>Kept for the callers; there is no proxy service to route through here.</summary>
        public bool RequireProxyService { get; set; }

        public bool CreateEntity(string connectionString, string xml)
        {
            eConnectDocument.Record(connectionString, xml, SOURCE);
            return true;
        }

        public bool eConnect_EntryPoint(string connectionString, EnumTypes.ConnectionStringType connectionType, string xml, EnumTypes.SchemaValidationType validationType, string schema)
        {
            eConnectDocument.Record(connectionString, xml, SOURCE);
            return true;
        }

        public void Dispose()
        {
        }
    }

    internal static class eConnectDocument
    {
        internal const string PROCESS_INFO = "eConnectProcessInfo";
        const string ITEMS_SUFFIX = "_Items";

        public static void Record(string connectionString, string xml, string source)
        {
            try
            {
                var document = new XmlDocument();
                document.LoadXml(xml);
                if (document.DocumentElement.Name != "eConnect") throw new Exception("The document element must be eConnect, not " + document.DocumentElement.Name);

                var nodes = new List<XmlElement>();
                foreach (XmlElement transaction in Children(document.DocumentElement))
                    foreach (XmlElement node in Children(transaction))
                    {
                        if (node.Name == PROCESS_INFO) continue;
                        if (node.Name.EndsWith(ITEMS_SUFFIX)) nodes.AddRange(Children(node));
                        else nodes.Add(node);
                    }
                if (nodes.Count == 0) return;

                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        foreach (XmlElement node in nodes) Insert(connection, transaction, node);
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                var error = new Exception("eConnect error: " + ex.Message, ex);
                error.Source = source;
                throw error;
            }
        }

        static List<XmlElement> Children(XmlElement parent)
        {
            var children = new List<XmlElement>();
            foreach (XmlNode child in parent.ChildNodes)
                if (child is XmlElement) children.Add((XmlElement)child);
            return children;
        }

        static void Insert(SqlConnection connection, SqlTransaction transaction, XmlElement node)
        {
            List<XmlElement> fields = Children(node);
            if (fields.Count == 0) throw new Exception("Node " + node.Name + " has no fields");
            using (SqlCommand command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                var columns = new List<string>();
                var values = new List<string>();
                for (int i = 0; i < fields.Count; i++)
                {
                    columns.Add("[" + fields[i].Name + "]");
                    values.Add("@p" + i);
                    command.Parameters.AddWithValue("@p" + i, fields[i].InnerText);
                }
                command.CommandText = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", node.Name, string.Join(", ", columns), string.Join(", ", values));
                command.ExecuteNonQuery();
            }
        }
    }
}
