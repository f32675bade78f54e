/*
 * Runs a stored map against XML data sent by a caller and returns a status string. Each web method
 * stores the map id and inter id in thread-static fields, loads its XML into a DataSet and calls
 * RunMap. RunMap checks the data, ids, configuration and user rights in turn, then runs the map on
 * the first table. Every outcome is written to the event log and also returned as text. Exceptions
 * from the web methods are caught and returned as a message too, so callers always get a string.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Web.Services;
using System.Configuration;
using System.Xml;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Crm;

namespace lanleRa.PelroTec.Webservice
{
  [WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
  [WebService(Namespace = "http://tempuri.org")]
  public class PelroTec : System.Web.Services.WebService
  {
    private static Map _map;
    /// <summary>
    /// Marked ThreadStatic, so each request thread keeps its own ids; a web method sets them before
    /// RunMap reads them.
    /// </summary>
    [ThreadStatic]
    static string _mapID = string.Empty;
    [ThreadStatic]
    static string _interID = string.Empty;
    private static string _errorPath = string.Empty;
    private static bool _isSilent = true;
    private static RoutineHelper miscRout = new RoutineHelper();
    private static EventLogHelper _eventLogger = new EventLogHelper();

    /// <summary>
    /// Per-instance DataSet that a web method fills immediately before calling RunMap.
    /// </summary>
    private DataSet _ds;

    public PelroTec()
    {
    }
    /// <summary>
    /// Returns the message for the first check that fails, in this order: data, ids, connection
    /// string, user initialisation, permission, map access, then the run result.
    /// </summary>
    private string RunMap()
    {
      string message = string.Empty;
      bool result = false;
      string userName = GetUser();

      // Buisness Validations.
      if (_ds == null || _ds.Tables.Count == 0)
      {
        _eventLogger.Entry("PelroTec Webservice : Data could not be validated", EventLogEntryType.Error);
        return "PelroTec Webservice : Data could not be validated";
      }

      if (string.IsNullOrEmpty(_mapID) || string.IsNullOrEmpty(_interID))
      {
        _eventLogger.Entry("PelroTec Webservice : Either the map id or company id were not passed in.", EventLogEntryType.Error);
        return "PelroTec Webservice : Either the map id or company id were not passed in.";
      }

      // SetUp our environment.
      // Try and get the connection string.
      string[] cfgString = ConfigurationManager.AppSettings.GetValues("ConnectionString");
      // GetValues returns null when the key is absent; only the first value is used, and an empty
      // one is rejected.
      if (cfgString == null || cfgString[0] == string.Empty)
      {
        _eventLogger.Entry("PelroTec Webservice : The connection string is missing from the web.config", EventLogEntryType.Error);
        return "PelroTec Webservice : The connection string is missing from the web.config";
      }

      // Sets our login credentials for accessing the crm.
      HelperBase.Credentials = System.Net.CredentialCache.DefaultCredentials;

      // Initialize the Map.
      Map _map = new Map(_mapID, true, true, cfgString[0], _interID, userName);

      // If the user cannot be initialised, the permission and access checks that follow are never
      // reached.
      if (!_map.User.Initiliased)
      {
        _eventLogger.Entry("PelroTec Webservice : The user " + userName + " could not be validated.", EventLogEntryType.Error);
        return "PelroTec Webservice : The user " + userName + " could not be validated.";
      }
      // Users need the AuthoriseMaps permission before map access is checked.
      if (!_map.User[lanleRa.PelroTec.Engine.Premission.SecurityPermission.AuthoriseMaps].Enabled)
      {
        _eventLogger.Entry("PelroTec Webservice : The user " + userName + " does not have permission to run maps.", EventLogEntryType.Error);
        return "PelroTec Webservice : The user " + userName + " does not have permission to run maps.";
      }
      if (!_map.UserHasAccess)
      {
        _eventLogger.Entry("PelroTec Webservice : The user " + userName + " does not have access to this map.", EventLogEntryType.Error);
        return "PelroTec Webservice : The user " + userName + " does not have access to this map.";
      }

      // Run our Map now.
      Run _run = _map.Run(this._ds.Tables[0]);
      result = _run.Success;
      message = _run.LastError;

      // Dispose of everything.
	  _run = null;

      // Checked after the run, so a locked map reports the lock message whether the run succeeded
      // or not.
      if (_map.RecordLocked)
      {
        _eventLogger.Entry("PelroTec Webservice : The map is locked.", EventLogEntryType.Error);
        return "PelroTec Webservice : The map is locked.";
      }
      else
      {
		if (result == true)
		{
		  _eventLogger.Entry("PelroTec Webservice : The pelrotec map : " + _mapID + " has completed successfully.", EventLogEntryType.SuccessAudit);
		  return "PelroTec Webservice : The pelrotec map : " + _mapID + " has completed successfully.";
		}
		else
		{
		  // On failure the text is the map id, then " : ", then the run's LastError.
		  _eventLogger.Entry(_mapID + " : " + message, EventLogEntryType.Error);
		  return _mapID + " : " + message;
		}
      }
    }

    [WebMethod(Description="Runs specified map against the data contained in the dataset xml string.")]
    public string RunMapDataTable(string mapID, string interID, string xml)
    {
      try
      {
        _mapID = mapID;
        _interID = interID;
        _isSilent = true;

        // Populate Data set from given xml.
        _ds = new DataSet();
        // DTD processing is prohibited and the resolver is null, so DTDs are rejected and no
        // external resources are fetched while reading.
        _ds.ReadXml(new XmlTextReader(new StringReader(xml)) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
        return RunMap();
      }
      catch (Exception x)
      {
        // The log entry includes the whole XML input, while the caller gets only the exception
        // message.
        _eventLogger.Entry("PelroTec Webservice : Error " + x.Message + " " + xml, EventLogEntryType.Error);
        return "PelroTec Webservice : Error " + x.Message;
      }
    }
    [WebMethod(Description="Runs specified map against the data contained in the dataset xml string.")]
    public string RunMapInfoPath(string mapID, string interID, string xml)
    {
      try
      {
        _mapID = mapID;
        _interID = interID;
        _isSilent = true;

        // Populate Data set from given xml.
        _ds = new DataSet();
        // The table is built by RoutineHelper.FillTableFromXML, not by DataSet.ReadXml.
        _ds.Tables.Add(RoutineHelper.FillTableFromXML(xml));

        return RunMap();
      }
      catch (Exception x)
      {
        _eventLogger.Entry("PelroTec Webservice : Error " + x.Message + " " + xml, EventLogEntryType.Error);
        return "PelroTec Webservice : Error " + x.Message;
      }
    }
    [WebMethod(Description="Test User")]
    public string TestCurrentUser()
    {
      return GetUser();
    }
    [WebMethod(Description="Runs the maps assigned to this Dynamics CRM Entity")]
    public string RunMapCrmEntity(string crmEntityXml, string Map, string Company)
    {
      try
      {
        _mapID = Map;
        _interID = Company;
        _isSilent = true;

        // Populate Data set from given xml.
        _ds = new DataSet();
        // ReadSchema applies any inline schema in the XML to define the tables and columns.
        _ds.ReadXml(new XmlTextReader(new StringReader(crmEntityXml)) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }, System.Data.XmlReadMode.ReadSchema);
        return RunMap();
      }
      catch (Exception x)
      {
        _eventLogger.Entry("PelroTec Webservice : Error " + x.Message + " " + crmEntityXml, EventLogEntryType.Error);
        return "PelroTec Webservice : Error " + x.Message;
      }
    }
    private string GetUser()
    {
      // Get User that called this function.
      string[] useHttpCaller = ConfigurationManager.AppSettings.GetValues("UseHTTPCaller");
      // Only the first UseHTTPCaller value is compared, ignoring case: "True" returns the HTTP
      // caller's name. A missing key or any other value returns the current Windows identity
      // instead.
      if(useHttpCaller != null && useHttpCaller[0].ToLower() == "true")
      {
        // Actual user that is using this httpfunction.
        return User.Identity.Name;
      }
      else
      {
        // IIS Process for this Web-Service
        return WindowsIdentity.GetCurrent().Name;
      }
    }
  }
}
