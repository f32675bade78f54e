using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Premission;
using Microsoft.Dexterity;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Shell;
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
	public partial class FormDuplicateMap : PelroTecForm
	{

        public FormDuplicateMap()
		{
            InitializeComponent();
            // The connection is opened in the constructor because the Load handler builds its
            // DataHelper on _cn.
            Connect();
        }

        private OdbcConnection _cn;
        private OdbcConnection _cnNew;
        private DataHelper CurrentGPCon;
        private DataHelper CurrentGPConNew;
        private GPConnection _gPConn;
        private GPConnection _gPConnNew;
        private Map _map;
        private User _user;
        private MessageHelper _message;
        private MessageHelper _messageNew;

        private string _mapToProcess = string.Empty;
        private string _newId = string.Empty;
        private string _newDescription = string.Empty;
        private string _destCompany = string.Empty;

        private void cmbMap_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void FormRunMap_Load(object sender, System.EventArgs e)
		{
            CurrentGPCon = new DataHelper(_cn);
            _message = new MessageHelper(CurrentGPCon);
            FillDropDown();
			_map = new Map(_cn, Convert.ToInt32(Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId.Value), Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value,Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value);
			CheckUser();
			RoutineHelper.CentreWindowsForm(this);
		}

		private void FillDropDown()
		{
			DataSet ds = new DataSet();
            // Only maps assigned to the user's current company in SC60600 are listed, ordered by
            // ID.
            CurrentGPCon.Execute = "    SELECT MAPID,MAPDESC "
                                 + "    FROM SC40100 "
                                 + "    WHERE MAPID IN ( "
                                 + " 	                                   SELECT MAPID FROM DYNAMICS.dbo.SC60600 A"
                                 + " 	                                   INNER JOIN DYNAMICS.dbo.SY01500 B"
                                 + " 	                                   ON A.CMPANYID = B.CMPANYID"
                                 + " 	                                   WHERE INTERID = '" + Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value.Replace("'", "''") + "' AND USERID = '" + Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value.Replace("'", "''") + "'"
                                 + " 	                                     )"
                                 + "     ORDER BY MAPID";
			ds = CurrentGPCon.FillDataSet();
			cmbMap.DataSource = ds.Tables[0];
            // ValueMember is the description column and DisplayMember is MAPID, so SelectedValue
            // yields the map description and Text yields the map ID; the selection handler depends
            // on this swap.
            cmbMap.ValueMember = ds.Tables[0].Columns[1].ColumnName;
            cmbMap.DisplayMember = ds.Tables[0].Columns[0].ColumnName;
			// Nothing is preselected, so _mapToProcess stays empty until the user commits a
			// choice.
			cmbMap.SelectedIndex = -1;

            // Target companies are limited to those the user has an entry for in SC60100.
            CurrentGPCon.Execute = "select CMPNYNAM,INTERID from DYNAMICS.dbo.SY01500 WHERE CMPANYID IN (SELECT CMPANYID FROM DYNAMICS.dbo.SC60100 WHERE USERID = '" + Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value.Replace("'", "''") + "')";
            ds = CurrentGPCon.FillDataSet();
            cmbCompany.DataSource = ds.Tables[0];
            cmbCompany.ValueMember = ds.Tables[0].Columns[1].ColumnName;
            cmbCompany.DisplayMember = ds.Tables[0].Columns[0].ColumnName;
            // _destCompany stays empty until a company is chosen, which blocks Duplicate.
            cmbCompany.SelectedIndex = -1;
        }

		private void Connect()
		{		
			_cn = new OdbcConnection();
			Microsoft.Dexterity.GPConnection.Startup();
			_gPConn = new GPConnection();
			_gPConn.Init("Fabricam", "<GP_CONNECTION_KEY>");

			_cn.ConnectionString = "DATABASE="+Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;
			_gPConn.Connect(_cn, Microsoft.Dexterity.Applications.Dynamics.Globals.SqlDataSourceName.Value, Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value, Microsoft.Dexterity.Applications.Dynamics.Globals.SqlPassword.Value);
		}

        private void ConnectNew()
        {
            _cnNew = new OdbcConnection();
            Microsoft.Dexterity.GPConnection.Startup();
            _gPConnNew = new GPConnection();
            _gPConnNew.Init("Fabricam", "<GP_CONNECTION_KEY>");
            // _destCompany is the INTERID taken from cmbCompany's value column, which is used as
            // the database name.
            _cnNew.ConnectionString = "DATABASE=" + this._destCompany;
            _gPConnNew.Connect(_cnNew, Microsoft.Dexterity.Applications.Dynamics.Globals.SqlDataSourceName.Value, Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value, Microsoft.Dexterity.Applications.Dynamics.Globals.SqlPassword.Value);
        }

		private void FormRunMap_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			_gPConn = null;
            // _cn always exists because it is created in the constructor.
            if (_cn.State == ConnectionState.Open) _cn.Close();
			_cn = null;

            _gPConnNew = null;
            // _cnNew exists only after Duplicate has been run, which is why it needs the null
            // check.
            if (_cnNew != null && _cnNew.State == ConnectionState.Open) _cnNew.Close();
            _cnNew = null;
			// Shutdown runs after both connections are released.
			Microsoft.Dexterity.GPConnection.Shutdown();

		}

		private void cmbMap_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// SelectedValue holds MAPDESC because of the swapped ValueMember, while cmbMap.Text
			// holds the MAPID.
			txtDescription.Text = cmbMap.SelectedValue.ToString().Trim();
            _mapToProcess = cmbMap.Text.Trim();
            txtNewDecription.Text = cmbMap.SelectedValue.ToString().Trim();
            // The new ID starts as the source ID, so the Duplicate button rejects it until the
            // user changes it.
            txtNewName.Text = _mapToProcess;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnRun_Click(object sender, System.EventArgs e)
		{
            // These fields are filled only by the change events. A value made of spaces alone is
            // not empty and therefore passes this check.
            if (this._newId == string.Empty || this._newDescription == string.Empty || this._mapToProcess == string.Empty || this._destCompany == string.Empty)
            {
                _message.Show((int)Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId.Value, 26, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The comparison is trimmed but case-sensitive, so "map1" and "MAP1" count as
            // different IDs.
            if (this._newId.Trim() == this._mapToProcess.Trim())
            {
                _message.Show((int)Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId.Value, 174, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

			_map = null;
			// The map is reloaded from the current company's connection first. Only after that is
			// its Connection repointed, so the read and the write go to different databases.
			_map = new Map(_mapToProcess, true, false, _cn, Convert.ToInt32(Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId.Value), Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value, Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value);
            this.HandleCrmSecurity();
            ConnectNew();
            CurrentGPConNew = new DataHelper(_cnNew);
            _messageNew = new MessageHelper(CurrentGPConNew);            

            _map.MapDescription = _newDescription;
            _map.MapID = _newId;
            _map.LanguageID = Convert.ToInt32(Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId.Value);
            _map.CreatedUser = Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value;
            _map.CreatedDate = Microsoft.Dexterity.Applications.Dynamics.Globals.UserDate.Value;
            // Intercompany assignments belong to the source company and are not carried into the
            // copy.
            _map.InterCompanies.Clear();
            _map.DisplayingExistingRecord = false;
            _map.Changed = true;
            // From here on, Save writes to the destination company's database opened by
            // ConnectNew, not to the source one.
            _map.Connection = CurrentGPConNew;
            _map.MessageHelper = _messageNew;
            _map.Importing = true;
            
            if(_map.DataSource is ChangeDataSource)
            {
               ChangeDataSource changeDataSource = (ChangeDataSource)_map.DataSource;
               // Only the quoted, trimmed old ID is replaced. For example, 'MAP1' becomes 'MAP2',
               // but an unquoted MAP1 elsewhere in the query stays unchanged.
               changeDataSource.QueryString = changeDataSource.QueryString.Replace("'"+ _mapToProcess.Trim() +"'",  "'"+ _newId +"'");
            }

			// The map header is saved before its tasks and lines, each of which is pointed back at
			// the new map before its own Save.
			_map.Save(false);

            // Only the four listed task types are written; any other Task subclass in these lists
            // is not saved.
            foreach (Task objTask in _map.TasksDocumentAfterFail)
            {
                objTask.Map = _map;
                if (objTask is TaskIO)
                    ((TaskIO)objTask).Save();
                else if (objTask is TaskRunFile)
                    ((TaskRunFile)objTask).Save();
                else if (objTask is TaskScript)
                    ((TaskScript)objTask).Save();
                else if (objTask is TaskSendMail)
                    ((TaskSendMail)objTask).Save();                
                
            }

            foreach (Task objTask in _map.TasksDocumentAfterSuccess)
            {
                objTask.Map = _map;
                if (objTask is TaskIO)
                    ((TaskIO)objTask).Save();
                else if (objTask is TaskRunFile)
                    ((TaskRunFile)objTask).Save();
                else if (objTask is TaskScript)
                    ((TaskScript)objTask).Save();

                else if (objTask is TaskSendMail)
                    ((TaskSendMail)objTask).Save();
            }
            foreach (Task objTask in _map.TasksDocumentBefore)
            {
                objTask.Map = _map;
                if (objTask is TaskIO)
                    ((TaskIO)objTask).Save();
                else if (objTask is TaskRunFile)
                    ((TaskRunFile)objTask).Save();
                else if (objTask is TaskScript)
                    ((TaskScript)objTask).Save();

                else if (objTask is TaskSendMail)
                    ((TaskSendMail)objTask).Save();
                
            }
            foreach (Task objTask in _map.TasksMapAfterFail)
            {
                objTask.Map = _map;
                if (objTask is TaskIO)
                    ((TaskIO)objTask).Save();
                else if (objTask is TaskRunFile)
                    ((TaskRunFile)objTask).Save();
                else if (objTask is TaskScript)
                    ((TaskScript)objTask).Save();

                else if (objTask is TaskSendMail)
                    ((TaskSendMail)objTask).Save();


            }
            foreach (Task objTask in _map.TasksMapAfterSuccess)
            {
                objTask.Map = _map;
                if (objTask is TaskIO)
                    ((TaskIO)objTask).Save();
                else if (objTask is TaskRunFile)
                    ((TaskRunFile)objTask).Save();
                else if (objTask is TaskScript)
                    ((TaskScript)objTask).Save();

                else if (objTask is TaskSendMail)
                    ((TaskSendMail)objTask).Save();

            }
            foreach (Task objTask in _map.TasksMapBefore)
            {
                objTask.Map = _map;
                if (objTask is TaskIO)
                    ((TaskIO)objTask).Save();
                else if (objTask is TaskRunFile)
                    ((TaskRunFile)objTask).Save();
                else if (objTask is TaskScript)
                    ((TaskScript)objTask).Save();
                else if (objTask is TaskSendMail)
                    ((TaskSendMail)objTask).Save();
            }

            foreach (MapLine line in _map.Lines)
            {
                line.Parent = _map;
                // Unmapped lines are not copied to the new map.
                if(line.Mapped)
                  line.Save();
            }

            // A fresh instance is opened after closing, so the dialog comes back empty for another
            // copy.
            this.Close();
            {
                FormDuplicateMap frmRunMap = new FormDuplicateMap();
                frmRunMap.Show();
            }
		}

		public void CheckUser()
		{
			if (!_map.User.Initiliased)
				this.Close();

			// Users without the Run permission can view the dialog but cannot duplicate.
			if (!_map.User[SecurityPermission.Run].Enabled)
				this.btnRun.Enabled = false;
		}

        private void HandleCrmSecurity()
        {
            Crm.Config.Instance.ServerName = _map.Setup.CrmURL;

            // Without stored CRM credentials, the Windows identity of the running user is used.
            if (!_map.Setup.CrmCredentialsSpecified)
                Crm.HelperBase.Credentials = System.Net.CredentialCache.DefaultCredentials;
            else
            {
                Crm.Config.Instance.UserName = Setup.CrmUserName;
                Crm.Config.Instance.UserPasswd = Setup.CrmPassword;
                Crm.Config.Instance.Domain = Setup.CrmDomain;
            }
        }

		private void button1_Click(object sender, System.EventArgs e)
		{
			FormExport objFrmExport = new FormExport();
			objFrmExport.Show();
		}

        private void txtNewName_TextChanged(object sender, EventArgs e)
        {
            this._newId = this.txtNewName.Text;
        }

        private void txtNewDecription_TextChanged(object sender, EventArgs e)
        {
            this._newDescription = this.txtNewDecription.Text;
        }

        private void cmbCompany_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedValue here is the INTERID column, not the company name.
            this._destCompany = this.cmbCompany.SelectedValue.ToString();
        }

        private void txtNewName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Symbols, spaces and apostrophes are refused as typed; MaxLength caps the ID at 15
            // characters.
            if(char.IsSymbol(e.KeyChar) || e.KeyChar==char.Parse(" ") ||  e.KeyChar==char.Parse("'"))
                e.Handled = true;
        }

	}
}
