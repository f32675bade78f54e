/*
 * Copies a saved ODBC default into a string-only model for the online layer.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online.Models;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Generic.Online
{
    [DataContract(Namespace = "")]
    public class OdbcDefaultModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string DisplayString { get; set; }
        public string ConnectString { get; set; }

        /// <summary>
        /// def must not be null, because each field is read from it without a check.
        /// </summary>
        public OdbcDefaultModel(OdbcDataSourceDefault def)
        {
            Name = def.Name;
            Description = def.Description;
            // DisplayString comes from ConnectionStringDisplay and ConnectString from the full
            // ConnectionString, so the two may differ.
            DisplayString = def.ConnectionStringDisplay;
            ConnectString = def.ConnectionString;
        }
    }
}
