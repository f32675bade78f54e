/*
 * Defines the reply to a connection check, which is a success flag plus a message, and a tenant
 * listing that pairs a message with tenant descriptions. ConnectionTenantModel can be created
 * empty and filled in by hand, or copied from an engine TenantBase, taking its name, server name
 * and technical name.
 */
namespace lanleRa.PelroTec.Web.Engine.Models.Local
{
    using System.Collections.Generic;

    /// <summary>
    /// Status true means the check succeeded, and Message carries the accompanying text.
    /// </summary>
    public class ValidateConnectionModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the response was success or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if status; otherwise, <c>false</c>.
        /// </value>
        public bool Status { get; set; }
        /// <summary>
        /// Gets or sets the response message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message { get; set; }
    }

    /// <summary>
    /// Tenants has no initializer, so it stays null until something sets it; callers must check for
    /// null before iterating.
    /// </summary>
    public class ConnectionTenantRequestModel
    {
        /// <summary>
        /// Gets or sets the request message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message { get; set; }
        /// <summary>
        /// Gets or sets the tenants.
        /// </summary>
        /// <value>
        /// The tenants.
        /// </value>
        public List<ConnectionTenantModel> Tenants { get; set; }
    }

    public class ConnectionTenantModel
    {
        /// <summary>
        /// Gets or sets the name of the tenant.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the name of the technical.
        /// </summary>
        /// <value>
        /// The name of the technical.
        /// </value>
        public string TechnicalName { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionTenantModel"/> class.
        /// </summary>
        public ConnectionTenantModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionTenantModel"/> class.
        /// </summary>
        /// <param name="tenant">The tenant.</param>
        public ConnectionTenantModel(lanleRa.PelroTec.Engine.TenantBase tenant)
        {
            // Copies the three values once, at construction, so later changes to tenant do not
            // show up here. Throws NullReferenceException when tenant is null.
            Name = tenant.Name;
            ServerName = tenant.ServerName;
            TechnicalName = tenant.TechnicalName;
        }
    }
}
