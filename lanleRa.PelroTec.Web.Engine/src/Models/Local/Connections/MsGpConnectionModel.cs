/*
 * Holds the settings for a database connection: the server, the dynamics database name, the
 * default company, and a user name with its password, all as plain strings.
 */
namespace lanleRa.PelroTec.Web.Engine.Models.Local.Connections
{
    /// <summary>
    /// Every property starts as null, and nothing in this class checks that any of them is filled
    /// before use.
    /// </summary>
    public class MsGpConnectionModel
    {
        /// <summary>
        /// Gets or sets the name of the server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the name of the dynamics database.
        /// </summary>
        /// <value>
        /// The name of the dynamics database.
        /// </value>
        public string DynamicsDbName { get; set; }

        /// <summary>
        /// Gets or sets the default company.
        /// </summary>
        /// <value>
        /// The default company.
        /// </value>
        public string DefaultCompany { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }
    }
}
