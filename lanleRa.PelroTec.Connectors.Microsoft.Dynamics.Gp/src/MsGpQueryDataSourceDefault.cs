/*
 * Stores a named query-source connection string, marked with the Encryption attribute, and derives
 * a display copy in which the values after PWD, Password and UID become xxx (any case). CheckRequired rejects
 * the entity until a connection string is present.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;

// ReSharper disable once CheckNamespace
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	[DataContract]
	public class MsGpQueryDataSourceDefault : EntityBase
	{

		private string _name;
		[DataMember]
		public virtual string Name
		{
			get{ return _name; }
			set{ _name = value; }
		}


		private string _connectionString;
		[DataMember]
		[Encryption]
		public virtual string ConnectionString
		{
			get{ return _connectionString; }
			set{ _connectionString = value; }
		}

		/// <summary>
		/// Returns the connection string with the password replaced with 'xxx'.
		/// </summary>
		public string ConnectionStringDisplay
		{
			get
			{
				if (string.IsNullOrEmpty(ConnectionString)) return string.Empty;

				var connStr = ConnectionString;
				foreach (var key in new[] {"PWD", "Password", "UID"})
				{
					// Only the first occurrence of each key is masked. The match ignores
					// case, so pwd= and Password= are masked as well.
					var keyPos = connStr.IndexOf(key, System.StringComparison.OrdinalIgnoreCase);
					if (keyPos != -1)
					{
						// The cut at position plus key length plus one keeps the key and the
						// character after it. Example: Driver=x;UID=sa;PWD=s1;DB=a becomes
						// Driver=x;UID=sa;PWD=xxx;DB=a, and the UID pass then gives
						// Driver=x;UID=xxx;PWD=xxx;DB=a.
						var cut = keyPos + key.Length + 1;
						var prefix = connStr.Substring(0, cut);
						var rest = connStr.Substring(cut, connStr.Length - cut);
						var semicolonPos = rest.IndexOf(";");
						// With no semicolon after the key, everything that follows is dropped, so
						// a trailing PWD=s1 becomes PWD=xxx.
						if (semicolonPos == -1)
							connStr = prefix + "xxx";
						else
							connStr = prefix + "xxx" + rest.Substring(semicolonPos, rest.Length - semicolonPos);

					}
				}
				

				return connStr;
			}
		}


        #region Constructors - Note: This is a DataContract object, do not delete or comment out this constructor. DirectSkip constructors, setup and check required are required for DataContracts.

        /// <summary>
        /// Constructor required by DataContractSerializer
        /// </summary>
        public MsGpQueryDataSourceDefault()
        {
        }

        #endregion Constructors

        #region EntityBase Implementation

        /// <summary>
        /// Sets up all properties to default values.
        /// This is used internally before the CheckRequired method is called.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _name = string.Empty;
            _connectionString = string.Empty;
        }

        /// <summary>
        /// Confirms that all required properties have been set.
        /// </summary>
        /// <returns>True if all required fields exist</returns>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_connectionString);
        }

        #endregion EntityBase Implementation
	}
}
