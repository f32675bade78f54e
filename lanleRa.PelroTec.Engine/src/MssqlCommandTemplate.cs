/*
 * Holds one reusable SQL command definition: the connection settings, the credentials, the command
 * text, a global variable name and the task actions to take on success and on failure. Template
 * variables are linked to it by text: a variable belongs to the template when its name, wrapped in
 * braces, appears in one of the searched strings. The TemplateVariables getter runs the
 * CommandContains check over every variable that GetList returns, and builds a fresh list on each
 * read. HandleDerivedSetup must have set the strings to empty before that check runs, because the
 * check calls Contains on each of them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
	public class MssqlCommandTemplate : EntityBase
	{
		#region properties

        private string _name;
        [DataMember]
        public virtual string Name { get { return _name; } set { _name = value; } }
			
		private string _description;
        [DataMember]
        public virtual string Description { get { return _description; } set { _description = value; } }
			
		private string _server;
        [DataMember]
        public virtual string Server { get { return _server; } set { _server = value; } }

        private string _sqlConnection;
        [DataMember]
        public virtual string SqlConnection { get { return _sqlConnection; } set { _sqlConnection = value; } }
			
		private bool _useWindowsAuthentication;
        [DataMember]
        public virtual bool UseWindowsAuthentication{		get{ return _useWindowsAuthentication;} set{ _useWindowsAuthentication = value;}}
			
		private string _login;
        [DataMember]
        public virtual string Login  { get { return _login; } set { _login = value; } }
			
		private string _password;
        [DataMember]
        public virtual string Password{		get{ return _password;} set{ _password = value;}}

        private string _sqlDatabase;
        [DataMember]
        public virtual string SqlDatabase { get { return _sqlDatabase; } set { _sqlDatabase = value; } }

        /// <summary>
        /// The value is searched for "{Name}" placeholders in the same way as the command text, the
        /// server, the login and the password.
        /// </summary>
        private string _gvarname;
        [DataMember]
        public virtual string GlobalVariableName { get { return _gvarname; } set { _gvarname = value; } }

        private string _sqlCommand;
        [DataMember]
        public virtual string SqlCommand { get { return _sqlCommand; } set { _sqlCommand = value; } }
			
		private bool _usemappedcompany;
        [DataMember]
        public virtual bool UseMappedCompany { get { return _usemappedcompany; } set { _usemappedcompany = value; } }
			
		/// <summary>
		/// Both actions are plain ints. HandleDerivedSetup defaults them to the TaskBase quit and
		/// next-step values.
		/// </summary>
		private int _onfailure;
        [DataMember]
        public virtual int OnFailure { get { return _onfailure; } set { _onfailure = value; } }
			
		private int _onsuccess;
        [DataMember]
        public virtual int OnSuccess { get { return _onsuccess; } set { _onsuccess = value; } }

        
        /// <summary>
        /// This list is computed on every get, so changes made to it are not kept. It holds only
        /// the variables whose "{Name}" appears in one of the searched strings.
        /// </summary>
        public virtual IList<TemplateVariable> TemplateVariables { get {
            IList<TemplateVariable> vars = new List<TemplateVariable>();
            foreach (var v in GetList<TemplateVariable>())
            {
                // For example, a command "select * from {Tenant}.dbo.t" keeps a variable named
                // Tenant. A variable named Ten is dropped, because "{Ten}" is not in the text.
                if (CommandContains(v))
                    vars.Add(v);
            }
            return vars;
        }}
				
		#endregion
		#region constructors
		public MssqlCommandTemplate(){}
		#endregion
		#region methods
		
		
		/// <summary>
		/// Every string is set to empty rather than left null. CommandContains calls Contains on
		/// five of them and CheckRequired compares against string.Empty.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			_name = string.Empty;
			_description = string.Empty;
			_server = string.Empty;
			_useWindowsAuthentication = false;
			_login = string.Empty;
			_password = string.Empty;
			_sqlDatabase = string.Empty;
			_sqlCommand = string.Empty;
            _gvarname = string.Empty;
			_usemappedcompany = false;
			_onfailure = TaskBase.TaskActionQuitValue;
			_onsuccess = TaskBase.TaskActionNextstepValue;
            _sqlConnection = string.Empty;
		}

		/// <summary>
		/// Only the name, the description and the command text are required. The server, the login
		/// and the database may stay empty.
		/// </summary>
		public override bool CheckRequired()
		{
			return Name != string.Empty && Description != string.Empty && _sqlCommand != string.Empty;
		}

        /// <summary>
        /// The check is a plain substring test for "{" + Name + "}" across five strings. A
        /// placeholder that appears only in Description, SqlDatabase or SqlConnection does not
        /// count.
        /// </summary>
        public bool CommandContains(TemplateVariable variable)
        {
            return _sqlCommand.Contains("{" + variable.Name + "}") || _gvarname.Contains("{" + variable.Name + "}") || _server.Contains("{" + variable.Name + "}") || _login.Contains("{" + variable.Name + "}") || _password.Contains("{" + variable.Name + "}");
        }
        #endregion
    }
}
