/*
 * Gates WCF service calls in two steps. ValidateRequest maps an operation name onto a shared
 * setting name and reads an Allow<name> AppSettings flag. ValidateUser loads the security record
 * chosen for a process and runs its checks in order (Windows credentials, application user, fixed
 * credentials, client IP, time of day), each throwing UnauthorizedException on failure. Both kinds
 * of result are kept in one static Hashtable until Dispose clears it, while the service-wide
 * record is loaded once and kept. PasswordIdentity is a GenericIdentity that can also carry a
 * password.
 */
using System;
using System.Collections;
using System.Configuration;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions;
using lanleRa.PelroTec.Wcf.Library.Security.IPFilter;
using lanleRa.PelroTec.Wcf.Helpers;
using Engine = lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Wcf.Library.Security
{
    #region Security

    /// <summary>
    /// A class to handle the validation of service requests
    /// </summary>
    public static class ServiceConfiguration
    {
        //Configuration cache
        private static Hashtable _cache;
        /// <summary>
        /// Created on first use and shared: ValidateRequest stores Booleans under operation names,
        /// and ValidateUser stores security records (or null) under "&lt;process&gt;Security" keys.
        /// </summary>
        private static Hashtable Cache
        {
            get { return _cache ?? (_cache = new Hashtable()); }
        }

        //Cached service security. All configurations are placed in the same spot
        private static Engine.WebServiceSecurity _serviceSecurity;
        private static Engine.WebServiceSecurity ServiceSecurity
        {
            // Loads the record with id 1 on first read, or a new default instance when none
            // exists; either is kept for the process lifetime, since Dispose does not reset it.
            get { return _serviceSecurity ?? (_serviceSecurity = Engine.EntityBase.Get<Engine.WebServiceSecurity>(1) ??
                                                                 new Engine.WebServiceSecurity()); }
        }

        /// <summary>
        /// Validates a process operation against default/override security settings
        /// </summary>
        /// <param name="operationName">SOAP method to validate</param>
        /// <returns></returns>
        public static Boolean ValidateRequest(String operationName)
        {
#region Validation preprocessing

            //These SOAP operations names map to the GetMaps configuration to allow/deny access. Otherwise a 
            //config file would need to be placed for each operation accessor, which is not best practice.
            //This would change if the service contract changes.
            switch (operationName)
            {
                // Several operations share one setting; for example, GetExtenderMapList and
                // GetGpDataByQuery are both checked as GetMaps, so one AllowGetMaps entry governs
                // all of them. Names not listed here keep their own name.
                case "GetMapList":
                case "GetExtenderMapList":
                case "GetSmartListMapList":
                    operationName = "GetMaps";
                    break;
                case "GetMapOutputXmlXml":
                case "GetMapOutputXmlXmlWithVariables":
                    operationName = "RunMapXml";
                    break;
                case "GetMapOutputXmlDataTable":
                case "GetMapOutputXmlDataTableWithVariables":
                    operationName = "RunMapDataTable";
                    break;
                case "GetMapOutputXml":
                case "GetMapOutputXmlWithVariables":
                case "RunMapWithVariables":
                case "RunMapWithVariablesJson":
                    operationName = "RunMap";
                    break;
                case "RunMapDataTableWithErrors":
                    operationName = "RunMapDataTable";
                    break;
                case "GetDataComplete":
                    operationName = "GetData";
                    break;
                case "SaveProcessErrors":
                    operationName = "SaveProcessErrors";
                    break;
                case "RunMapSalesForceRealTime":
                    operationName = "RunSalesForceRealTime";
                    break;
                case "RunMapNavRealTime":
                    operationName = "RunNavRealTime";
                    break;
                case "RunMapMsGpRealTime":
                    operationName = "RunMapGpRealtime";
                    break;
                case "GetGpDataByQuery":
                case "GetCrmDataByQuery":
                case "GetSfDataByQuery":
                    operationName = "GetMaps";
                    break;
            }
#endregion

            // A cached answer is returned first, so each setting is read from AppSettings once
            // until Dispose clears the cache.
            try
            {
                #region Configuration validation

                // Validate a configuration "Allow<*>" element via Argument
                if (Cache[operationName] != null)
                    return Convert.ToBoolean(Cache[operationName]);

                // A missing Allow<name> setting allows the operation; for example, AllowRunMap set
                // to false denies RunMap and every name mapped to it. Only the first value of the
                // key is used.
                bool allowOperation = true;
                try
                {
                    //Fallback for previous configruation files (<= 3.1.2.11)
                    string[] allow = ConfigurationManager.AppSettings.GetValues(String.Format("Allow{0}", operationName));
                    if (allow != null)
                        allowOperation = Convert.ToBoolean(allow[0]);
                }
                catch (Exception)
                {
                    // An unreadable value denies the operation, and that denial is cached like any
                    // other answer.
                    allowOperation = false;
                }

                Cache[operationName] = allowOperation;
                return allowOperation;

                #endregion
            }
            catch (Exception)
            {
                // Failures outside the inner try, such as converting a cached value, surface as an
                // InternalServerException.
                throw new InternalServerException(new Exception("Invalid configuration file"), "Invalid configuration file.", null);
            }
        }

        /// <summary>
        /// Each check signals failure by throwing, so returning true means every check the record
        /// enables passed; a null record runs no checks at all.
        /// </summary>
        public static Boolean ValidateUser(String user, String password, String process)
        {
            #region Argument Validation

            /*
             * Overrided security settings always reference a particular process. This will allow the service
             * request to revert to default Service security unless explicitly overwritten by a process flag.
             */

            string processName = String.Format("{0}Security", ProcessNameHelper.GetBaseProcessName(process));
            Engine.WebServiceRequestSecurity security = null;
            // ContainsKey is used rather than a null test, so a cached null record is reused
            // without another lookup.
            if (Cache.ContainsKey(processName))
                security = Cache[processName] as Engine.WebServiceRequestSecurity;
            else
            {
                // The service-wide record must expose a property named exactly like the key; for
                // example, base name RunMap reads RunMapSecurity. If no such property exists,
                // GetProperty returns null and this line throws.
                Engine.WebServiceSecurityType securityType =
                    (Engine.WebServiceSecurityType)
                    ServiceSecurity.GetType().GetProperty(processName).GetValue(ServiceSecurity, null);

                switch (securityType)
                {
                    // Standard shares one record, keyed "Standard", across processes.
                    case Engine.WebServiceSecurityType.Standard:
                        security = Engine.EntityBase.Get<Engine.WebServiceRequestSecurity>("Standard");
                        break;
                    case Engine.WebServiceSecurityType.LegacyCompatible:
                        // Looks up a record whose id is the full process name, not the base name,
                        // with quotes escaped for the query; no match gives null.
                        security = Engine.EntityBase.GetByQuery<Engine.WebServiceRequestSecurity>(
                                String.Format(
                                    "From WebServiceRequestSecurity where WebServiceRequestSecurityId = '{0}'",
                                    EscapeQueryValue(process))).ToList()
                            .FirstOrDefault();
                        break;
                    // Disabled leaves security null, so no checks run.
                    case Engine.WebServiceSecurityType.Disabled:
                        break;
                    default:
                        // Other types load the record whose id is the key itself, for example
                        // RunMapSecurity.
                        security = Engine.EntityBase.Get<Engine.WebServiceRequestSecurity>(processName);
                        break;
                }
                Cache[processName] = security;
            }

            if (security != null)
            {
                // Each check gets its own copy of user, so names rewritten inside
                // ValidateWindowsUser do not reach the later checks.
                ValidateWindowsUser(security, user, password);
                ValidatePelroTecUser(security, user);
                ValidateSpecificCredentials(security, user, password);
                ValidateIpAddresses(security);
                ValidateRequestTime(security);
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Validates request user against Windows credentials
        /// </summary>
        /// <param name="security"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        private static void ValidateWindowsUser(Engine.WebServiceRequestSecurity security, String user, String password)
        {
            #region Validation

            if (security.ValidateRequestUser)
            {
                Object[] serviceParameters = new object[1];

                try
                {
                    bool ret;
                    if (!String.IsNullOrEmpty(security.ValidateRequestUserDomain))
                    {
                        //Trim '-principal' suffix
                        if (user.Contains("\\\\"))
                            user = user.Substring(user.LastIndexOf(@"\\", StringComparison.Ordinal) + 2);
                        //Trim Domain
                        else if (user.Contains("\\"))
                            user = user.Substring(user.LastIndexOf(@"\", StringComparison.Ordinal) + 1);

                        //The domain is defined by the security record
                        using (PrincipalContext context = new PrincipalContext(ContextType.Domain,
                                                                               security.ValidateRequestUserDomain))
                        {
                            // Directory errors, such as an unreachable domain, are caught below
                            // and rethrown as UnauthorizedException.
                            ret = context.ValidateCredentials(user, password);
                            if (ret)
                                user = security.ValidateRequestUserDomain + @"\" + user;
                        }
                    }
                    else
                    {
                        //Required to parse remote users which are preceeded by their host
                        if (user.Contains("\\"))
                        {
                            String domain = user.Substring(0, user.LastIndexOf(@"\", StringComparison.Ordinal));
                            user = user.Substring(user.LastIndexOf(@"\", StringComparison.Ordinal) + 1);

                            using (PrincipalContext context = new PrincipalContext(ContextType.Domain, domain))
                            {
                                ret = context.ValidateCredentials(user, password);
                                if (ret)
                                    user = domain + @"\" + user;
                            }
                        }
                        else
                        {
                            //Let the server determine the user domain
                            using (PrincipalContext context = new PrincipalContext(ContextType.Domain))
                            {
                                ret = context.ValidateCredentials(user, password);
                            }
                        }
                    }

                    if (!ret)
                    {
                        serviceParameters[0] = user;
                        // This throw is caught by the catch below and wrapped once more, so the
                        // caller's exception has this one as its inner exception.
                        throw new UnauthorizedException(new Exception("Invalid user for this method"),
                                                        "User validation failed", serviceParameters);
                    }
                }
                catch (Exception ex)
                {
                    // The parameters hold the name as it stood at failure, possibly already
                    // stripped of its domain.
                    serviceParameters[0] = user;
                    throw new UnauthorizedException(ex, "User validation failed", serviceParameters);
                }
            }
            #endregion
        }

        /// <summary>
        /// Validates that a user is defined in the maestro database
        /// </summary>
        /// <param name="security"></param>
        /// <param name="user"></param>
        private static void ValidatePelroTecUser(Engine.WebServiceRequestSecurity security, String user)
        {
            #region Validation

            if (security.RequireScUser)
            {
                Object[] serviceParameters = new object[1];
                try
                {
                    if (Engine.User.GetByAdUser(user) == null)
                    {
                        serviceParameters[0] = user;
                        throw new UnauthorizedException(new Exception("Invalid PelroTec User"),
                                                        "User validation failed",
                                                        serviceParameters);
                    }
                }
                catch (Exception ex)
                {
                    serviceParameters[0] = user;
                    throw new UnauthorizedException(ex, "User failed validation", serviceParameters);
                }
            }
            #endregion
        }

        /// <summary>
        /// Validates a more specific user credential
        /// </summary>
        /// <param name="security"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        private static void ValidateSpecificCredentials(Engine.WebServiceRequestSecurity security, String user, String password)
        {
            #region Validation

            //Validate request credentials
            if (!String.IsNullOrEmpty(security.Username))
            {
                // When the record names a user, the caller must be
                // "<ValidateRequestUserDomain>\<Username>" ignoring case; for example, domain DOM
                // and user svc require "dom\svc". The password is compared, with FixedTimeEquals,
                // only when the record has one.
                if ((!String.IsNullOrEmpty(security.Username) &&
                     user.ToLower() !=
                     String.Format(@"{0}\{1}", security.ValidateRequestUserDomain, security.Username).ToLower()) ||
                    (!String.IsNullOrEmpty(security.Password) && !FixedTimeEquals(password, security.Password)))
                {
                    Object[] serviceParameters = new object[1];
                    serviceParameters[0] = user;
                    throw new UnauthorizedException(
                        new Exception("User credentials do not match defined credentials"), "User validation failed",
                        serviceParameters);
                }
            }

            #endregion
        }

        /// <summary>
        /// Validates the client endpoint against specified IP property or range
        /// </summary>
        /// <param name="security"></param>
        private static void ValidateIpAddresses(Engine.WebServiceRequestSecurity security)
        {
            #region Validation

            // When enabled, the caller must fall in at least one filter of its own address family;
            // an empty filter list rejects every caller.
            if (security.AllowIPFiltering)
            {
                object[] serviceParameters = new object[1];

                bool ret = false;
                //determine address type
                IPAddress requestAddress;
                // The caller's address comes from the current WCF message; if the property is
                // absent, endpoint is null and the parse below fails into the same
                // UnauthorizedException.
                RemoteEndpointMessageProperty endpoint =
                    OperationContext.Current.RequestContext.RequestMessage.Properties[
                        RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                try
                {
                    requestAddress = IPAddress.Parse(endpoint.Address);
                }
                catch
                {
                    String user = security.Username;
                    serviceParameters[0] = user;
                    throw new UnauthorizedException(
                        new Exception(
                            "Failed to determine client endpoint for this operation, and IP filtering is required"),
                        "Invalid endpoint for this operation", serviceParameters);
                }

                //IPv4/v6 filter strategy
                foreach (Engine.WebServiceIpFilter filter in security.IPFilters)
                {
                    // Filters of the other family are skipped, so an IPv4 caller is never tested
                    // against IPv6 ranges; each filter string is parsed on every call, and a
                    // malformed one throws uncaught from here.
                    if ((filter.IPAddressType == Engine.IPAddressType.IPv4 &&
                         requestAddress.AddressFamily == AddressFamily.InterNetwork) ||
                        (filter.IPAddressType == Engine.IPAddressType.IPv6 &&
                         requestAddress.AddressFamily == AddressFamily.InterNetworkV6))
                    {
                        if (IPRange.Parse(filter.IPAddressString).IsMatch(requestAddress))
                        {
                            ret = true;
                            break;
                        }
                    }
                }

                if (!ret)
                {
                    // The exception carries the record's Username, not the caller's name.
                    String user = security.Username;
                    serviceParameters[0] = user;
                    throw new UnauthorizedException(
                        new Exception(
                            "The client endpoint address does not match the list of valid addresses for this operation"),
                        "Invalid endpoint for this operation", serviceParameters);
                }
            }
            #endregion
        }

        /// <summary>
        /// Validates current request time against the flagged min-max range
        /// </summary>
        /// <param name="security"></param>
        private static void ValidateRequestTime(Engine.WebServiceRequestSecurity security)
        {
            #region Validation

            // Only the time-of-day parts of StartTime and EndTime count, compared with the
            // server's local clock; equal times mean no restriction.
            object[] serviceParameters = new object[1];
            TimeSpan now = DateTime.Now.TimeOfDay;
            TimeSpan startTime = new TimeSpan(security.StartTime.Hour, security.StartTime.Minute, security.StartTime.Second);
            TimeSpan endTime = new TimeSpan(security.EndTime.Hour, security.EndTime.Minute, security.EndTime.Second);

            if (startTime != endTime)
            {
                // regular case
                if (startTime < endTime)
                {
                    // Both ends are inclusive: with 08:00–17:00, 07:59 and 17:00:01 fail while
                    // 17:00:00 passes.
                    if (now < startTime || now > endTime)
                    {

                        String user = security.Username;
                        serviceParameters[0] = user;
                        throw new UnauthorizedException(
                            new Exception("Invalid time for this operation"), "Method unauthorized", serviceParameters);
                    }
                }
                // when the end time is on the next day after the start time
                else
                {
                    // For a window across midnight such as 22:00–06:00, a request fails only when
                    // it is both before the start and after the end, so 12:00 fails while 23:00
                    // and 05:00 pass.
                    if (now < startTime && now > endTime)
                    {
                        String user = security.Username;
                        serviceParameters[0] = user;
                        throw new UnauthorizedException(
                            new Exception("Invalid time for this operation"), "Method unauthorized", serviceParameters);
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Returns the first logging settings record whose id equals the process name, or null;
        /// unlike the security lookups, results are not cached.
        /// </summary>
        public static Engine.WebServiceLoggingSettings GetProcessLogSettings(String processName)
        {
            var options = Engine.EntityBase.GetByQuery<Engine.WebServiceLoggingSettings>(
                string.Format("From WebServiceLoggingSettings where WebServiceLoggingSettingsId ='{0}'", EscapeQueryValue(processName))).ToList();
            if (options.Count > 0)
                return options[0];
            return null;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside the quoted query literal; for example,
        /// "a'b" becomes "a''b". Null stays null.
        /// </summary>
        private static String EscapeQueryValue(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Folds the length difference and every character difference up to the shorter length into
        /// diff, so the loop does not stop at the first mismatch; for example, "abc" against "abd"
        /// leaves 'c' ^ 'd' = 7. Two nulls compare equal; a single null does not.
        /// </summary>
        private static Boolean FixedTimeEquals(String a, String b)
        {
            if (a == null || b == null)
                return a == b;

            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
                diff |= a[i] ^ b[i];
            return diff == 0;
        }

        public static void StoreProcessLogSettings(Engine.WebServiceLoggingSettings settings)
        {

        }

        /// <summary>
        /// Clears the operation and process caches so later calls reload settings; the cached
        /// service-wide record stays.
        /// </summary>
        public static void Dispose()
        {
            _cache = null;
        }
    }
    #endregion //Security

    #region Helper classes

    //Custom identity includes the password
    public class PasswordIdentity : GenericIdentity
    {
        public String Password { get; private set; }

        public PasswordIdentity(String name)
            : base(name)
        {
        }

        public PasswordIdentity(String name, String type)
            : base(name, type)
        {
        }

        /// <summary>
        /// Only this constructor sets Password; the other two leave it null.
        /// </summary>
        public PasswordIdentity(String name, String type, String pass)
            : base(name, type)
        {
            Password = pass;
        }
    }

    #endregion

}
