/*
 * Stores one saved OLE DB connection setting with a name and a description, and offers a copy of
 * the connection string with credential values masked. Name, Description and ConnectionString are
 * data members. The display property is recomputed on every read and is not a data member, so it
 * is never serialized. HandleDerivedSetup blanks all three fields, CheckRequired demands a
 * non-empty connection string, and Save turns a null description into an empty one before calling
 * the base save.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract]
	public class OledbDataSourceDefault : EntityBase
	{
		#region Variables
		private string _name;
		private string _connectionString;
		private string _description;
		#endregion

		#region Properties
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
		[DataMember]
		public virtual string Name
		{
			get { return _name;}
			set { _name = value; }
		}
    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    /// <value>
    /// The description.
    /// </value>
		[DataMember]
		public virtual string Description
		{
			get { return _description; }
			set { _description = value; }
		}
    /// <summary>
    /// Gets or sets the connection string.
    /// </summary>
    /// <value>
    /// The connection string.
    /// </value>
		[DataMember]
    [Encryption]
    public virtual string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
    /// <summary>
    /// Gets the connection string display.
    /// </summary>
    /// <value>
    /// The connection string display.
    /// </value>
		public string ConnectionStringDisplay
		{
			get
			{
				if (string.IsNullOrEmpty(this.ConnectionString)) return string.Empty;
				string display = this.ConnectionString;
				foreach(string credential in new string[] {"PWD", "Password", "UID", "User ID"})
				{
					// Only the first occurrence of each key is masked, and the match
					// ignores case.
					var startAt = display.IndexOf(credential, System.StringComparison.OrdinalIgnoreCase);
					if (startAt != -1)
					{
						//this is a special case here instead of using the overloaded replace method
						//because the credentials aren't always at the end of the string
						//this is why i break it into two pieces and iterate twice through
						//it is probably not the most efficient algorithm, but it works :)
						var keyEnd = System.Math.Min(startAt + credential.Length + 1, display.Length);
						var firstSection = display.Substring(0, keyEnd);
						// Skipping past the key keeps the key and the character
						// after it. For example, with Provider=P;UID=sa;PWD=abc;Data Source=d, the
						// PWD pass keeps everything up to PWD= and gives PWD=xxx;Data Source=d.
						// The UID pass then gives UID=xxx;PWD=xxx.
						var secondSection = display.Substring(keyEnd, display.Length - keyEnd);
						// nextColon holds the index of the next semicolon. If there is none,
						// everything after the key is replaced by xxx.
						var nextColon = secondSection.IndexOf(";");
						if (nextColon == -1)
						{
							display = firstSection + "xxx";
						}
						else
						{
							// The remainder from the semicolon onward is kept, so later settings
							// survive the mask.
							display = firstSection + "xxx" + secondSection.Substring(nextColon, secondSection.Length - nextColon);
						}
					}
				}
				return display;
			}
		}
		#endregion

		#region Constructors
		public OledbDataSourceDefault() { }
		#endregion

		#region Override Methods
		public override void HandleDerivedSetup()
		{
			_name = string.Empty;
			_connectionString = string.Empty;
			_description = string.Empty;
		}

		public override bool CheckRequired()
		{
			// Only the connection string is tested; an empty name or description still passes.
			return string.IsNullOrEmpty(_connectionString) == false;
		}

		public override bool Save()
		{
			if (string.IsNullOrEmpty(_description))
			{
				_description = string.Empty;
			}
			return base.Save();
		}
		#endregion
	}
}
