/*
 * Holds one tenant's SQL Server login choice and credentials as data-contract members, and
 * Username and Password also carry the Encryption attribute. Equals extends the base comparison
 * with these three settings. CopyTenant clones them, together with the inherited fields it lists,
 * onto a tenant tied to another map.
 */
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract()]
    public class MssqlTableTenant : TenantBase
    {
        #region UseMssqlSecurity

        private bool _useMssqlSecurity;

        [DataMember()]
        public bool UseMssqlSecurity
        {
            get { return _useMssqlSecurity; }
            set { _useMssqlSecurity = value; }
        }

        #endregion UseMssqlSecurity

        #region Username

        private string _username = string.Empty;

        [DataMember()
        , Engine.Encryption.Encryption()]
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        #endregion Username

        private string _password = string.Empty;

        [DataMember()
        , Engine.Encryption.Encryption()]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public MssqlTableTenant(Map map) : base(map) 
        {
        }

        public MssqlTableTenant()
            : base()
        {
        }

        /// <summary>
        /// Places no condition on running and always returns true.
        /// </summary>
        public override bool AllowRun()
        {
            return true;
        }

        /// <summary>
        /// True only when obj is a MssqlTableTenant, the base comparison holds, and the password,
        /// security flag and username match exactly, with case-sensitive ordinal string equality. A
        /// null or a different type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool equals = false;

            if (obj != null)
            {
                MssqlTableTenant conTenant = obj as MssqlTableTenant;
                
                if (conTenant != null)
                {
                    equals = (base.Equals(obj)) &&
                        this.Password == conTenant.Password &&
                        this.UseMssqlSecurity == conTenant.UseMssqlSecurity &&
                        this.Username == conTenant.Username &&
                        this.UseMssqlSecurity == conTenant.UseMssqlSecurity &&
                        this.Password == conTenant.Password;
                }
            }

            return equals;
        }

        /// <summary>
        /// The new tenant is built on the given map and receives only the properties assigned here,
        /// each read from this tenant.
        /// </summary>
        public override lanleRa.PelroTec.Engine.TenantBase CopyTenant(Map map)
        {
            var copy = new MssqlTableTenant(map)
            {
                IsUserAdded = this.IsUserAdded,
                Name = this.Name,
                Password = this.Password,
                Selected = this.Selected,
                ServerName = this.ServerName,
                TechnicalName = this.TechnicalName,
                UseMssqlSecurity = this.UseMssqlSecurity,
                Username = this.Username
            };

            return copy;
        }

        /// <summary>
        /// Tenants that are equal under Equals are also equal under base.Equals, so reusing the
        /// base hash keeps them hashing alike as long as the base pair agrees.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
