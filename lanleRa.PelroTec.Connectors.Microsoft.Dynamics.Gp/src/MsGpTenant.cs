/*
 * A tenant record that holds a company's database name and login details: a flag for using default
 * credentials, a user name and password marked for encryption, and a database name that starts at
 * a fixed default. Equals compares all of these on top of base equality, and CopyTenant duplicates
 * them for another map.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using System;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
   public class MsGpTenant : TenantBase
    {
        private bool _useDefault;
        private string _username;
        private string _password;
        private string _dynamicsDB;

        public virtual bool UseDefaultCredentials
        {
            get { return _useDefault; }
            set { _useDefault = value; }
        }

        [Encryption]
        public virtual string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        [Encryption]
        public virtual string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public virtual string DynamicsDB
        {
            get { return _dynamicsDB; }
            set { _dynamicsDB = value; }
        }

        public MsGpTenant(Map map)
            : base(map)
        {
            // Both constructors set the same defaults, so tenants made with or without a map start
            // alike; a change to the defaults belongs in both.
            _useDefault = false;
            _username = string.Empty;
            _password = string.Empty;
            _dynamicsDB = "DYNAMICS";
        }

        public MsGpTenant()
        {
            _useDefault = false;
            _username = string.Empty;
            _password = string.Empty;
            _dynamicsDB = "DYNAMICS";
        }

        public override string TenantRuntimeDatabase
        {
            // The runtime database is the tenant's TechnicalName, not DynamicsDB.
            get { return TechnicalName; }
        }
        /// <summary>
        /// Determines whether a tenant can be run
        /// </summary>
        public override bool AllowRun()
        {
            return true;
        }

        /// <summary>
        /// Determines if two tenants are the same
        /// </summary>
        public override bool Equals(object obj)
        {
            // True only for another MsGpTenant that passes base equality and matches the database
            // name, the credential flag, the user name and the password; null or any other type
            // gives false.
            var returnValue = false;
            if (obj != null)
            {
                var tenantObj = obj as MsGpTenant;
                if (tenantObj != null)
                {
                    returnValue = base.Equals(obj) &&
                                  DynamicsDB == tenantObj.DynamicsDB &&
                                  UseDefaultCredentials == tenantObj.UseDefaultCredentials &&
                                  Username == tenantObj.Username && Password == tenantObj.Password;

                }
            }

            return returnValue;
        }

        /// <summary>
        /// Copies a tenant
        /// </summary>
        public override TenantBase CopyTenant(Map map)
        {
            // Copies every field, credentials included, onto a new tenant bound to the given map.
            return new MsGpTenant(map)
            {
                DynamicsDB = DynamicsDB,
                IsUserAdded = IsUserAdded,
                Name = Name,
                Password = Password,
                ServerName = ServerName,
                TechnicalName = TechnicalName,
                UseDefaultCredentials = UseDefaultCredentials,
                Username = Username,
                Selected = Selected
            };
            
        }
    }
}
