/*
 * Base Dexterity form that opens a database link as soon as it is constructed. The constructor
 * starts the GP connection layer and connects an ODBC connection to the current company's database
 * with the signed-in user's credentials. It then hands that connection to a data helper. Closing
 * the form closes the connection and shuts the layer down, matching the Startup done at
 * construction.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Shell.UI;

namespace lanleRa.PelroTec.UI
	{
	public class PelroTecForm : DexUIForm
		{
		private bool _designTime = false;
		private bool _safeClose = false;
		private OdbcConnection _cn = null;
		private lanleRa.PelroTec.Engine.DataHelper _dataHelper = null;
		private Microsoft.Dexterity.GPConnection _gPConn;

		#region Properties

		public Microsoft.Dexterity.GPConnection Connection
			{
			get
				{
				return (_gPConn);
				}
			}

		public lanleRa.PelroTec.Engine.DataHelper DataHelper
			{
			get
				{
				return (_dataHelper);
				}
			}

		public bool SafeClose
			{
			get
				{
				return (_safeClose);
				}
			set
				{
				_safeClose = value;
				}
			}

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public PelroTecForm()
			{
			Connect();
			// Connect must run first so the helper receives the already connected connection
			// rather than null.
			_dataHelper = new lanleRa.PelroTec.Engine.DataHelper(_cn);

			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				{
				_designTime = true;
				}
			}

		#endregion
		#region Event Overrides


		protected override void OnLoad(EventArgs e)
			{
			base.OnLoad(e);

			}
		#endregion

		private void Connect()
			{
			//create new odbc connection
			_cn = new OdbcConnection();
			Microsoft.Dexterity.GPConnection.Startup();
			_gPConn = new Microsoft.Dexterity.GPConnection();
			// Init has to precede the Connect call below.
			_gPConn.Init("Fabricam", "<REGISTRATION_KEY>");
			// Point the Odbc connection at the Company database
			_cn.ConnectionString = "DATABASE=" + Dynamics.Globals.IntercompanyId.Value;
			_gPConn.Connect(_cn, Dynamics.Globals.SqlDataSourceName.Value, Dynamics.Globals.UserId.Value, Dynamics.Globals.SqlPassword.Value);

			}

		#region Event Overrides
		protected override void OnClosed(EventArgs e)
			{
			//cleanup connection
			_gPConn = null;
			// Only an open connection is closed, but the field is cleared in every case.
			if (_cn != null && _cn.State == ConnectionState.Open)
				{
				_cn.Close();
				}
			_cn = null;
			// Shutdown comes after closing the connection and balances the Startup call in
			// Connect.
			Microsoft.Dexterity.GPConnection.Shutdown();
			base.OnClosed(e);
			}
		protected override void OnClosing(CancelEventArgs e)
			{
			base.OnClosing(e);
			}
		#endregion

		#region UI Methods
		private void InitializeComponent()
			{
			this.SuspendLayout();
			// 
			// PelroTecForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(292, 163);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "PelroTecForm";
			this.Load += new System.EventHandler(this.PelroTecForm_Load);
			this.ResumeLayout(false);

			}

		private void PelroTecForm_Load(object sender, EventArgs e)
			{

			}
		#endregion
		}
	}
