/*
 * Holds the address, tenant, company and domain credentials needed to sign in to a web service,
 * with a flag that marks one setup as the default. HandleDerivedSetup blanks every value and
 * clears the flag, and CheckRequired then rejects the setup until every text value is filled in.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	public class MsGpSbaSetup : EntityBase
	{
		private string _name;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private string _url;

		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		private string _tenant;

		public string Tenant
		{
			get { return _tenant; }
			set { _tenant = value; }
		}

		private string _defaultCompany;

		public string DefaultCompany
		{
			get { return _defaultCompany; }
			set { _defaultCompany = value; }
		}

		private string _domain;

		public string Domain
		{
			get { return _domain; }
			set { _domain = value; }
		}

		private string _userName;

		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		private string _password;

		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		private bool _isDefault;

		public bool IsDefault
		{
			get { return _isDefault; }
			set { _isDefault = value; }
		}

		public override void HandleDerivedSetup()
		{
			_name = string.Empty;
			_url = string.Empty;
			_tenant = string.Empty;
			_defaultCompany = string.Empty;
			_domain = string.Empty;
			_userName = string.Empty;
			_password = string.Empty;
			_isDefault = false;
		}

		public override bool CheckRequired()
		{
			// Any one of the seven strings being null or empty fails the check. IsDefault plays no
			// part, and values made only of spaces pass.
			return !(string.IsNullOrEmpty(_name) || string.IsNullOrEmpty(_url) || string.IsNullOrEmpty(_domain) ||
					 string.IsNullOrEmpty(_userName) || string.IsNullOrEmpty(_password) || string.IsNullOrEmpty(_tenant) || string.IsNullOrEmpty(_defaultCompany));
		}
	}
}
