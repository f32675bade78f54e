/*
 * Copies one stored MssqlDefaults record into a flat model of strings for the online layer. Login
 * is renamed to Username, and MssqlVersion becomes its numeric text.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online.Models;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Generic.Online
{
    [DataContract(Namespace = "")]
    public class MssqlDefaultsModel
    {
        public string ConnectionName { get; set; }
        public string Description { get; set; }
        public string MssqlServer { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string MssqlDatabase { get; set; }
        public string MssqlVersion { get; set; }

        /// <summary>
        /// def must not be null, because every property is read from it directly.
        /// </summary>
        public MssqlDefaultsModel(MssqlDefaults def)
        {
            ConnectionName = def.ConnectionName;
            Description = def.Description;
            MssqlServer = def.MssqlServer;
            Username = def.Login;
            Password = def.Password;
            MssqlDatabase = def.MssqlDatabase;
            // The value goes through int before ToString, so a version of 3 is carried as "3".
            MssqlVersion = ((int)def.MssqlVersion).ToString();
        }
    }
}
