/*
 * Shows a login dialog that offers the production SQL Server and, when one is configured, a test
 * server, both read from the setup configuration file. Clicking OK starts two BackgroundWorkers.
 * One performs the login: it builds the connection string, creates the session, loads connector
 * defaults, turns the session user into an admin when the User table is empty, and saves a login
 * history row. The other ticks the progress bar until the login worker is idle. The two share
 * state through _initialized, _loginSuccess and _errorMsg, which the progress worker's completion
 * handler reads on the UI thread to close the form or to show and log the error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.ViewInfo;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.UI.External
{
    public class FormLogin : PelroTecXtraForm
    {
        /// <summary>
        /// Only animates the progress bar; it is recreated on every OK click and polls
        /// _loginWorker.IsBusy to know when to stop.
        /// </summary>
        private BackgroundWorker _worker;
        private BackgroundWorker _loginWorker;
        #region ConfigHelper  
        public AppConfigHelper ConfigHelper
        {
            // Created on first access with whatever _configurationLocation holds at that moment;
            // FormLogin_Load sets the path before SetupCombo first reads this property.
            get { return _configHelper ?? (_configHelper = new AppConfigHelper(_configurationLocation)); }
        }
        #endregion
        #region Fields

        /// <summary>
        /// Bound as the combo's data source, with the production entry always first and the test
        /// entry second when present, so index 0 is production.
        /// </summary>
        private readonly IList<LoginSqlServer> _loginServers = new List<LoginSqlServer>();
        /// <summary>
        /// Filled by the login worker on failure and read by the progress worker's completion
        /// handler; an empty string means no error to show or log.
        /// </summary>
        private string _errorMsg = string.Empty;
        private string _instanceType = string.Empty;
        private LoginSqlServer _selectedServer;
        private string _connString = string.Empty;
        private bool _loginSuccess;
        /// <summary>
        /// Set once a session has been created and kept for later attempts, so a second OK skips
        /// session setup; it also decides the DialogResult on close.
        /// </summary>
        private bool _initialized;
        private bool _cancel;
        /// <summary>
        /// Set when the login found no User rows and created the default admin; it is public so the
        /// caller can read it after the dialog closes.
        /// </summary>
        public bool _newInstall;
        private string _configurationLocation;
        private string _exeLocation;
        private AppConfigHelper _configHelper;

        private IContainer components;
        private ScLabel lblSqlServer;
        private Panel panel1;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private ProgressBarControl progressBarControl1;
        private LookUpEdit cmbSqlServer;
        private LabelControl labelVersion;

        #endregion

        

        public FormLogin()
        {
            InitializeComponent();
        }

        private void FormLogin_Load(object sender, EventArgs e)
        {
            _exeLocation = Assembly.GetExecutingAssembly().Location;
            // Cuts the executable name and the backslash before it from the assembly path, then
            // appends the config file name: for example, C:\App\<exe name> gives IndexOf at the
            // file name, and minus 1 drops the separator, leaving C:\App plus the appended name.
            _configurationLocation  = _exeLocation.Substring(0,
                _exeLocation.IndexOf("lanleRa.PelroTec.UI.External.exe", StringComparison.Ordinal) - 1) +
                "\\lanleRa.PelroTec.Setup.config";
            labelVersion.Text = string.Format("Version: {0}", Assembly.GetExecutingAssembly().GetName().Version);

            // Preselects the production entry; when SetupCombo returns false the combo has no
            // items and OK will prompt for a selection.
            if (SetupCombo())
            {
                cmbSqlServer.ItemIndex = 0;
            }
        }

        private void FormLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the title bar button, so the caller sees OK only
            // after a session has been created.
            if (!_initialized)
                DialogResult = DialogResult.Cancel;
            else
                DialogResult = DialogResult.OK;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Text is checked as a fallback when no bound item is selected.
            if (cmbSqlServer.EditValue == null || string.IsNullOrEmpty(cmbSqlServer.EditValue.ToString()))
            {
                if (string.IsNullOrEmpty(cmbSqlServer.Text))
                {
                    XtraMessageBox.Show("Please select the instance you want to log into");
                    return;
                }
            }
            if (_initialized && _selectedServer != (cmbSqlServer.EditValue as LoginSqlServer))
                _initialized = false;
            _selectedServer = cmbSqlServer.EditValue as LoginSqlServer;
            _instanceType = _selectedServer != null ? _selectedServer.DisplayName : cmbSqlServer.Text;
            // Each click builds fresh workers; the login worker starts first so it is already busy
            // when the progress worker and its completion handler check IsBusy.
            InitializeBackGroundLoginWorker();
            _loginWorker.RunWorkerAsync();
            InitializeBackgroundWorker();
            _worker.RunWorkerAsync();   
            // OK and the combo stay disabled until the progress worker's completion handler
            // re-enables them; Cancel stays usable.
            LockUnlockControls(false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _initialized = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        //login thread
        private void _loginWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void _loginWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void _loginWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _errorMsg = string.Empty;
            try
            {
                User user;
                // The first attempt builds the session and takes the user from Setup.User; later
                // attempts reuse the session and look the user up by the Windows account.
                if (!_initialized)
                {
                    //Create Setup Options
                    Setup.CommonUi = UiType.PelroTec;
                    try
                    {
                        ConfigHelper.SetSetupStaticValues();
                    }
                    catch
                    {
                        // Any failure while reading setup values is replaced by this message,
                        // which then reaches _errorMsg through the outer catch.
                        throw new Exception(
                            "Invalid configuration settings. Please run the configuration tool.");
                    }
                    // With no selected server, the production section of the configuration is
                    // used.
                    bool IsProduction = _selectedServer != null && _selectedServer.IsProduction;

                    // Each part of the connection string is read from either the production or the
                    // test section through GetEncryptedValueForSection.
                    _connString =
                        string.Format(
                            "Server={0};initial catalog={1};User={2};Password={3};packet size=4096",
                            ConfigHelper.GetEncryptedValueForSection(IsProduction, "SqlServer"),
                            ConfigHelper.GetEncryptedValueForSection(IsProduction, "ScDatabaseName"),
                            ConfigHelper.GetEncryptedValueForSection(IsProduction, "ScUserName"),
                            ConfigHelper.GetEncryptedValueForSection(IsProduction, "ScUserPassword"));
                    //Connect to SC DB
                    Setup.CreateSession(Setup.SetupConnectorPath,_connString);
                    Setup.FontColor = Color.Red;
                    foreach (Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
                    {
                        connector.LoadDefaults();
                    }
                    Setup.FontColor = Color.Black;
                    Setup.FontStyle = FontStyle.Regular;
                    user = Setup.User;
                    CommonUiProperties.CommonUi = CommonUiProperties.UiType.SmartClient;
                    _initialized = true;
                }
                else
                {
                    user = User.GetByAdUser(WindowsIdentity.GetCurrent().Name);
                }

                if (_initialized)
                {
                    // An empty User table marks a new install: the current user is saved as an
                    // admin, the setup is applied with any exception ignored, and _newInstall is
                    // set.
                    if (EntityBase.ReturnSQLResults("Select * from [User]").Count == 0)
                    {
                        CreateDefaultUser(user);
                        try
                        {
                            SessionFactory.GetSetup().ApplySetup(null);
                        }
                        catch (Exception){}
                        _newInstall = true;
                    }
                    // A missing user or one not loaded from an existing record fails the login;
                    // the completion handler shows _errorMsg and the window stays open, and
                    // clearing _initialized makes the next OK rebuild the session.
                    if (user == null || !user.DisplayingExistingRecord)
                    {
                        _errorMsg = "Your login failed. Please contact your system administrator.";
                        _initialized = false;
                        return;
                    }
                    else
                    {
                        Setup.CurrentSqlInstance = _instanceType;
                        // Setup.User is re-read from the database by the user's AD name before the
                        // history row is written.
                        Setup.User = User.GetByAdUser(user.AdUser);
                        //Log the login
                        LoginHistory loginHistory = new LoginHistory();
                        loginHistory.LoginDateTime = DateTime.Now;
                        loginHistory.UserId = user.Id;
                        loginHistory.Username = user.AdUser;
                        loginHistory.UiType = UiType.External;
                        //update blanks to null.
                        EntityBase.ExecuteSQLQuery(
                            "Update [UserFormOptionDetail] set DefaultDetailValue = '' where DefaultDetailValue is null");
                        loginHistory.Save();
                        _loginSuccess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _loginSuccess = false;
                // For connection errors a line break is inserted after every period so the message
                // box wraps: "A. B." becomes "A.", newline, " B.", newline.
                if (ex.Message.Contains(
                                "A network-related or instance-specific error occurred while establishing a connection to SQL Server"))
                {
                    _errorMsg = ex.Message.Replace(".", "." + Environment.NewLine);
                }
                else
                {
                    _errorMsg = ex.Message;
                }
            }
        }

        //progress bar
        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The progress worker stops after at most 99 ticks of 100 ms (about 10 s), so while
            // the login is still running it is restarted and the bar keeps moving; the final
            // handling runs only once the login worker is idle.
            if (_loginWorker.IsBusy)
            {
                _worker.RunWorkerAsync();    
                return;
            }
            progressBarControl1.Position = 0;
            UserLookAndFeel.Default.SetSkinStyle(Setup.SkinName);
            LockUnlockControls(true);
            // On success the form closes, and FormClosing then returns OK because _initialized is
            // true.
            if (_initialized && _loginSuccess)
            {
                Close();
            }
            else
            {
                // When the session was created but a later step threw, no message box is shown
                // here; the error only goes to the event log below.
                if (!_initialized)
                {
                    // The configuration-tool message is recognised by substring and shown on its
                    // own, without the generic prefix.
                    if (_errorMsg.Contains("Please run the PelroTec configuration tool for this instance before logging in"))
                    {
                        XtraMessageBox.Show(_errorMsg);
                    }
                    else
                    {
                        XtraMessageBox.Show("Could not log into the SQL Server" + Environment.NewLine + _errorMsg);
                    }

                }
            }
            // Any error text is written to the event log, whether or not it was shown.
            if (!string.IsNullOrEmpty(_errorMsg))
            {
                EventLogHelper.Entry(_errorMsg, EventLogEntryType.Error);
            }
        }

        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Wraps back to 0 at 100 before incrementing, so the bar cycles through 1 to 100
            // rather than showing real progress.
            if(progressBarControl1.Position == 100)
                progressBarControl1.Position = 0;
            progressBarControl1.Increment(1);
            progressBarControl1.Refresh();
        }

        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sleeps 100 ms per tick for up to 99 ticks and leaves early once the login worker is
            // idle; the reported value is not used by the handler.
            for (int i = 1; i < 100; i++)
            {
                Thread.Sleep(100);
                if (!_loginWorker.IsBusy)
                {
                    break;
                }
                _worker.ReportProgress(i);
            }
            e.Result = 0;
            e.Cancel = true;
        }

        /// <summary>
        /// Compares exact runtime types, so subclasses of FormType do not match; returns the first
        /// match or null.
        /// </summary>
        public Form IsFormAlreadyOpen(Type FormType)
        {
            foreach (Form OpenForm in Application.OpenForms)
            {
                if (OpenForm.GetType() == FormType)
                {
                    return OpenForm;
                }
            }
            return null;
        }

        private bool SetupCombo()
        {
            // A case-insensitive mismatch between the ScEngineLocation setting and the
            // executable's folder means the configuration tool has not been run for this install,
            // so the combo is left empty.
            if (ConfigHelper.GetAppSettingsValue("ScEngineLocation").ToLower() != _exeLocation.Substring(0,
                    _exeLocation.IndexOf("lanleRa.PelroTec.UI.External.exe", StringComparison.Ordinal) - 1).ToLower())
            {
                XtraMessageBox.Show("Please run the PelroTec configuration tool for this instance before logging in.");
                return false;
            }
            // The production entry is always added, even when its values are empty.
            _loginServers.Add(new LoginSqlServer
            {
                SqlServer = ConfigHelper.GetEncryptedValueForSection(true, "SqlServer"),
                Database = ConfigHelper.GetEncryptedValueForSection(true, "ScDatabaseName"),
                IsProduction = true,
            });

            // The test entry is added only when its SqlServer value is non-empty; any exception
            // while reading the test section is ignored, leaving production as the only choice.
            try
            {
                if (!string.IsNullOrEmpty(ConfigHelper.GetEncryptedValueForSection(false, "SqlServer")))
                {
                    _loginServers.Add(new LoginSqlServer
                    {
                        SqlServer = ConfigHelper.GetEncryptedValueForSection(false, "SqlServer"),
                        Database = ConfigHelper.GetEncryptedValueForSection(false, "ScDatabaseName"),
                        IsProduction = false,
                    }); 
                }
            }
            catch { }
            
            // No ValueMember is set, so EditValue is the LoginSqlServer object itself, which
            // btnOk_Click relies on when casting it.
            cmbSqlServer.Properties.DataSource = _loginServers;
            cmbSqlServer.Properties.DisplayMember = "DisplayName";
            return true;
        }

        private void LockUnlockControls(bool value)
        {
            // Both controls get the same value; Cancel is never disabled.
            btnOk.Enabled =
                 cmbSqlServer.Enabled = value;
        }

        private void InitializeBackgroundWorker()
        {
            // Replaces any earlier worker with a fresh instance that has exactly one set of
            // handlers attached.
            if (_worker != null)
            {
                _worker.Dispose();
                _worker = null;
            }
            _worker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            _worker.DoWork += _worker_DoWork;
            _worker.ProgressChanged += _worker_ProgressChanged;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
        }

        private void InitializeBackGroundLoginWorker()
        {
            // Same replacement as for the progress worker, so repeated OK clicks never stack
            // handlers on one instance.
            if (_loginWorker != null)
            {
                _loginWorker.Dispose();
                _loginWorker = null;
            }
            _loginWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            _loginWorker.DoWork += _loginWorker_DoWork;
            _loginWorker.ProgressChanged += _loginWorker_ProgressChanged;
            _loginWorker.RunWorkerCompleted += _loginWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Gives the user Setup.User's AD name for both AdUser and AdUserName and makes it an
        /// admin; marking it as an existing record lets the login check that follows it pass.
        /// </summary>
        private void CreateDefaultUser(User user)
        {
            user.AdUser = Setup.User.AdUser;
            user.AdUserName = Setup.User.AdUser;
            user.IsAdmin = true;
            user.DisplayingExistingRecord = true;
            user.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            labelVersion = new LabelControl();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            lblSqlServer = new ScLabel();
            progressBarControl1 = new ProgressBarControl();
            cmbSqlServer = new LookUpEdit();
            panel1.SuspendLayout();
            ((ISupportInitialize)progressBarControl1.Properties).BeginInit();
            ((ISupportInitialize)cmbSqlServer.Properties).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackgroundImage = Properties.Resources.login1;
            panel1.BackgroundImageLayout = ImageLayout.None;
            panel1.Controls.Add(labelVersion);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(545, 189);
            panel1.TabIndex = 5;
            // 
            // labelVersion
            // 
            labelVersion.Appearance.ForeColor = Color.FromArgb(26, 88, 127);
            labelVersion.Location = new Point(12, 142);
            labelVersion.Name = "labelVersion";
            labelVersion.Size = new Size(0, 13);
            labelVersion.TabIndex = 0;
            // 
            // btnOk
            // 
            btnOk.Location = new Point(372, 132);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 6;
            btnOk.Text = "&OK";
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(453, 132);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // lblSqlServer
            // 
            lblSqlServer.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSqlServer.Appearance.ForeColor = Color.Black;
            lblSqlServer.Location = new Point(205, 110);
            lblSqlServer.Name = "lblSqlServer";
            lblSqlServer.Size = new Size(49, 13);
            lblSqlServer.TabIndex = 4;
            lblSqlServer.Text = "Sql Server";
            // 
            // progressBarControl1
            // 
            progressBarControl1.Location = new Point(12, 161);
            progressBarControl1.Name = "progressBarControl1";
            progressBarControl1.Size = new Size(516, 18);
            progressBarControl1.TabIndex = 9;
            // 
            // cmbSqlServer
            // 
            cmbSqlServer.Location = new Point(282, 108);
            cmbSqlServer.Name = "cmbSqlServer";
            cmbSqlServer.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            cmbSqlServer.Properties.DropDownRows = 2;
            cmbSqlServer.Properties.NullText = "";
            cmbSqlServer.Size = new Size(246, 20);
            cmbSqlServer.TabIndex = 10;
            // 
            // FormLogin
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(545, 189);
            Controls.Add(cmbSqlServer);
            Controls.Add(progressBarControl1);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(panel1);
            Controls.Add(lblSqlServer);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpContextKey = 200002;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormLogin";
            Text = "PelroTec Login";
            FormClosing += FormLogin_FormClosing;
            Load += FormLogin_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)progressBarControl1.Properties).EndInit();
            ((ISupportInitialize)cmbSqlServer.Properties).EndInit();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// One combo entry: a server and database pair plus whether it comes from the production
    /// section.
    /// </summary>
    public class LoginSqlServer
    {
        public string SqlServer;
        public string Database;
        public bool IsProduction;
        /// <summary>
        /// For example, SqlServer "SQL01" and Database "SC" display as "SQL01 - SC".
        /// </summary>
        public string DisplayName
        {
            get { return string.Format("{0} - {1}", SqlServer, Database); }
        }
    }
}
