/*
 * Calls configured REST methods over HttpWebRequest and turns their JSON or XML replies into
 * DataTable rows. Every call first runs SetParameters, which fills each parameter's RunTimeValue
 * on the shared method object. It then swaps {TechnicalName} and {GlobalVariableName} placeholders
 * in the URL and body, adds header parameters and credentials, and reads the reply as UTF-8.
 * GetJsonMethodResultMain repeats the reading for paged replies and stops on a page count, a
 * record count or a completed flag. Optional user scripts, compiled through a RemoteLoaderFactory
 * in a separate AppDomain, can rewrite a whole reply or single field values before rows are built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Data;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;
using System.Xml;

namespace lanleRa.PelroTec.Connectors.REST.Helpers
{
    /// <summary>
    /// The class keeps no per-call state. The script AppDomain, its factory and the cached
    /// namespace and assembly lists are static and shared by every caller, while parameter values
    /// live on the RestMethod objects passed in.
    /// </summary>
    public static class RestHelper
    {

        /// <summary>
        /// Factory for remote script objects, created inside the script domain. The domain's unload
        /// handler sets it to null, so the next read of RemoteFactory builds a new one.
        /// </summary>
        private static RemoteLoaderFactory _remoteFactory;
        /// <summary>
        /// Separate domain that hosts compiled processing scripts. It is created on first use, and
        /// code in this class only clears the field; it never unloads the domain.
        /// </summary>
        private static AppDomain _scriptDomain;
        private static AppDomainSetup _scriptDomainSetup;
        /// <summary>
        /// Built from the setup's script namespaces on the first read and never cleared by this
        /// class, so namespaces added to the setup afterwards are not seen.
        /// </summary>
        private static List<string> _namespaces;
        /// <summary>
        /// Built the same way as _namespaces and kept for the life of the process; one entry per
        /// setup namespace, in the same order.
        /// </summary>
        private static List<string> _referencedAssemblies;

        /// <summary>
        /// Every script call reads this property to get the factory, which is how a domain that has
        /// been unloaded gets replaced transparently.
        /// </summary>
        public static RemoteLoaderFactory RemoteFactory
        {
            get
            {
                // The domain is rebuilt when either field is null. After an unload both are null,
                // because the unload handler clears them together.
                if (_remoteFactory == null || _scriptDomain == null)
                {
                    // ApplicationBase is the current base directory, so the new domain resolves
                    // its assemblies from the same folder as this program.
                    _scriptDomainSetup = new AppDomainSetup()
                    {
                        ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    };
                    _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                    // Subscribing to DomainUnload lets the cached factory be dropped when the
                    // domain goes away. Without this, later calls would go to an object in a
                    // domain that no longer exists.
                    _scriptDomain.DomainUnload += new EventHandler(_scriptDomain_DomainUnload);
                    // CreateInstanceAndUnwrap builds the factory inside the script domain from an
                    // assembly name and type name, and hands back a reference usable from this
                    // domain.
                    _remoteFactory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap(
                        "lanleRa.PelroTec.RemoteLoader",
                        "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
                }
                return _remoteFactory;
            }
        }

        /// <summary>
        /// Namespace strings handed to script compilation in parameter slot 3 of the processing
        /// calls. They are read from the setup once and cached in _namespaces.
        /// </summary>
        public static List<string> Namespaces
        {
            get
            {
                if (_namespaces == null)
                {
                    _namespaces = new List<string>();
                    foreach (lanleRa.PelroTec.Engine.ScriptNamespace item in SessionFactory.GetSetup().Namespaces)
                    {
                        _namespaces.Add(item.NamespaceString);
                    }
                }
                return _namespaces;
            }
        }

        /// <summary>
        /// Assembly file names for script compilation, passed in parameter slot 4, with one entry
        /// per setup namespace.
        /// </summary>
        public static List<string> ReferencedAssemblies
        {
            get
            {
                if (_referencedAssemblies == null)
                {
                    _referencedAssemblies = new List<string>();
                    foreach (ScriptNamespace item in SessionFactory.GetSetup().Namespaces)
                    {
                        // The .dll extension is added only when the path contains no .dll
                        // anywhere. A path of Utils becomes Utils.dll, while Utils.dll is kept as
                        // it is.
                        _referencedAssemblies.Add(item.AssemblyPath.Contains(".dll") ? item.AssemblyPath : item.AssemblyPath + ".dll");
                    }
                }
                return _referencedAssemblies;
            }
        }

        /// <summary>
        /// Walks a JSON object along the property names in splits and returns the text of the last
        /// value found. Each name is looked up among the properties of the value matched by the
        /// previous name, so splits a then b on {"a":{"b":5}} return 5. A name that is not found
        /// leaves the current value in place, and the next name is searched at that same level.
        /// </summary>
        public static string GetJsonPropertyValue(IEnumerable<string> splits, string results, string processing, bool isList)
        {
            // Parse throws on text that is not a JSON object, including a top-level array, and
            // that exception reaches the caller.
            dynamic jsonResults = Newtonsoft.Json.Linq.JObject.Parse(results);
            dynamic returnResult = null;
            foreach (var item in splits)
            {
                // From the second name onward, the search moves into the value matched last, which
                // is how nesting is followed.
                if (returnResult != null)
                {
                    jsonResults = returnResult;
                }

                foreach (Newtonsoft.Json.Linq.JProperty p in jsonResults)
                {
                    if (p.Name == item)
                    {
                        returnResult = p.Value;

                        // Any processing value other than none sends the matched value through
                        // PerformSpecialFieldProcessing, which unwraps a one-element array. The
                        // result is then read as an object, so the next name can be searched
                        // inside it.
                        if (processing != "none")
                        {
                            string jsonValue = PerformSpecialFieldProcessing(returnResult.ToString(), isList);
                            // If the unwrapped text is not a JSON object, Parse throws. The
                            // exception is dropped here, and returnResult keeps the value as it
                            // was matched, before processing.
                            try
                            {
                                returnResult = Newtonsoft.Json.Linq.JObject.Parse(jsonValue);
                            }
                            catch (Exception ex)
                            {
                                ex.Message.ToString();
                                if (ex.InnerException != null)
                                {
                                    ex.InnerException.Message.ToString();
                                }
                            }
                        }
                        // Stops at the first property with this name and moves on to the next name
                        // in splits.
                        break;
                    }
                }


            }
            // returnResult is dynamic, so when no name matched, null reaches ToString at run time
            // and throws. The empty catch turns that into an empty string.
            try
            {
                return returnResult.ToString();
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Sends the method with a body supplied by the caller instead of method.MethodBody, and
        /// returns the raw reply text. Every header parameter is sent as a plain header here,
        /// including one named Username or Password. There is no success check, so an error status
        /// surfaces as the WebException thrown by GetResponse.
        /// </summary>
        public static string GetJsonMethodResult(RestMethod method, string methodBody)
        {
            string methodUrl = method.MethodUrl;

            #region Populate Parameters
            // Must run before the placeholder loops, because this call writes the RunTimeValue of
            // each parameter that those loops insert.
            SetParameters(method);
            #endregion

            #region Parameter Modifications
            // Each parameter's {TechnicalName} placeholder is replaced in both URL and body. For
            // example, a parameter with technical name id and RunTimeValue 42 turns /orders/{id}
            // into /orders/42. A null RunTimeValue makes Replace remove the placeholder.
            foreach (var item in method.RestMethodParameters)
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                item.RestParameter.ParameterTechnicalName);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, item.RestParameter.RunTimeValue);
                }
                // methodBody must not be null, since Contains is called on it. An empty string is
                // accepted and leads to a request with no body.
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, item.RestParameter.RunTimeValue);
                }

            }

            // Global variables are filled after method parameters, so a parameter value that
            // itself holds the {Name} of a global variable is resolved here as well.
            foreach (GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }

            }
            #endregion

            #region Setup Request
            // Running the global-variable pass a second time resolves placeholders that another
            // variable's value brought in. For example, if B comes before A and A's value is {B},
            // the first pass leaves {B} behind and this pass replaces it.
            foreach (lanleRa.PelroTec.Engine.GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }

            }

            // Create takes the fully substituted URL. A placeholder left unresolved stays in the
            // URL as literal text, and text that is not a valid URI makes Create throw
            // UriFormatException.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(methodUrl);

            foreach (var item in method.RestMethodParameters)
            {
                // Only parameters whose object is a RestParameter flagged IsHeader become headers;
                // all others reach the request only through placeholders.
                if (item.RestParameter is RestParameter && ((RestParameter)item.RestParameter).IsHeader)
                {
                    // Headers.Add throws ArgumentException for restricted names such as
                    // Content-Type or Accept. Those values can only be set through the matching
                    // request properties below.
                    request.Headers.Add(item.RestParameter.ParameterTechnicalName, item.RestParameter.RunTimeValue);
                }
            }

            // Verb, content type and Accept are all set before the body is written, because
            // HttpWebRequest rejects these changes once the request stream has been opened.
            request.Method = method.MethodVerb;

            if (!string.IsNullOrEmpty(method.MethodContentType))
            {
                request.ContentType = method.MethodContentType;
            }

            if (!string.IsNullOrEmpty(method.MethodAccepts))
            {
                request.Accept = method.MethodAccepts;
            }

            // A body is written only when substitution leaves non-empty text. Opening the request
            // stream on a GET makes GetRequestStream throw ProtocolViolationException, so a GET
            // needs an empty body here.
            if (!string.IsNullOrEmpty(methodBody))
            {
                byte[] data = new System.Text.UTF8Encoding().GetBytes(methodBody);
                // ContentLength is the UTF-8 byte count, not the character count, and it must be
                // set before GetRequestStream. For example, héllo has 5 characters but 6 bytes.
                request.ContentLength = data.Length;
                Stream writer = request.GetRequestStream();
                writer.Write(data, 0, data.Length);
                writer.Close();
            }


            // The reply is always decoded as UTF-8, whatever charset the server declares, and the
            // whole body is read into memory.
            WebResponse response = GetResponseClosingError(request);
            string json = string.Empty;
            Encoding encoding = Encoding.GetEncoding("utf-8");
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                json = reader.ReadToEnd();
            }
            #endregion

            return json;
        }

        /// <summary>
        /// Sends a request using a URL and body supplied by the caller, and reports the outcome
        /// through args. Statuses that the method's success definition covers do not throw.
        /// Username and Password header parameters become network credentials instead of headers.
        /// The error argument is placed into {0} of the configured error messages.
        /// </summary>
        public static string GetJsonMethodResult(RestMethod method, string methodBody, string methodUrl, SendEventArgs args, string error)
        {
            // methodUrl comes from the caller here, so any placeholders in it are filled from the
            // same parameters and global variables as the body.
            SetParameters(method);

            #region Parameter Modifications
            foreach (var item in method.RestMethodParameters)
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                item.RestParameter.ParameterTechnicalName);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, item.RestParameter.RunTimeValue);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, item.RestParameter.RunTimeValue);
                }

            }

            foreach (lanleRa.PelroTec.Engine.GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }

            }
            #endregion

            #region Setup Request
            foreach (lanleRa.PelroTec.Engine.GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }

            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(methodUrl);

            // One credential object is shared by the Username and Password parameters, so both end
            // up in it whatever their order. It is attached only when at least one of them is a
            // header parameter.
            NetworkCredential myNetworkCredential = new NetworkCredential();

            foreach (var item in method.RestMethodParameters)
            {
                if (item.RestParameter is RestParameter && ((RestParameter)item.RestParameter).IsHeader)
                {
                    // These two names are left out of the header list. HttpWebRequest uses
                    // Credentials to answer an authentication challenge from the server, not on
                    // the first request.
                    if (item.RestParameter.ParameterTechnicalName == "Username" ||
                        item.RestParameter.ParameterTechnicalName == "Password")
                    {
                        if (item.RestParameter.ParameterTechnicalName == "Username")
                        {
                            myNetworkCredential.UserName = item.RestParameter.RunTimeValue;
                        }
                        else if (item.RestParameter.ParameterTechnicalName == "Password")
                        {
                            myNetworkCredential.Password = item.RestParameter.RunTimeValue;
                        }
                        // Credentials is assigned once for each of the two names, but always to
                        // the same object, so the second assignment changes nothing.
                        request.Credentials = myNetworkCredential;
                    }
                    else
                    {
                        request.Headers.Add(item.RestParameter.ParameterTechnicalName, item.RestParameter.RunTimeValue);
                    }
                }
            }

            request.Method = method.MethodVerb;

            if (!string.IsNullOrEmpty(method.MethodContentType))
            {
                request.ContentType = method.MethodContentType;
            }

            if (!string.IsNullOrEmpty(method.MethodAccepts))
            {
                request.Accept = method.MethodAccepts;
            }

            if (!string.IsNullOrEmpty(methodBody))
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(methodBody);
                request.ContentLength = data.Length;
                Stream writer = request.GetRequestStream();
                writer.Write(data, 0, data.Length);
                writer.Close();
            }

            string json = string.Empty;

            #endregion

            // Reading the reply sits inside the try, because GetResponse throws WebException for
            // error statuses, and those are matched against the success definition in the catch.
            try
            {
                WebResponse response = request.GetResponse();

                Encoding encoding = Encoding.GetEncoding("utf-8");
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    json = reader.ReadToEnd();
                }

                // CheckRestSuccessDefinition returns true when one of its items names this status,
                // and in that case it has already filled args. False means no item matched, and
                // the default message below is used.
                if (method.RestSuccessDefinition != null)
                {
                    if (CheckRestSuccessDefinition((HttpWebResponse)response, method.RestSuccessDefinition, error, args))
                    {
                        return json;
                    }
                    else
                    {
                        args.Success = false;
                        // DefaultErrorMessage is a format string whose {0} takes error. For
                        // example, Import of {0} failed with error Order 7 gives Import of Order 7
                        // failed. A stray brace that is not a valid placeholder makes
                        // string.Format throw FormatException.
                        args.Error = string.Format(method.RestSuccessDefinition.DefaultErrorMessage, error);
                        args.LongError = json;
                        return json;
                    }
                }
                else
                {
                    // Without a definition, only 200 OK counts as success. A 201 or 204 reply sets
                    // Success to false and puts the reply body into args.Error.
                    args.Success = ((HttpWebResponse)response).StatusCode == HttpStatusCode.OK ? true : false;
                    if (!args.Success)
                    {
                        args.Error = json;
                    }
                    return json;
                }
            }
            catch (Exception ex)
            {
                // A WebException for an HTTP error carries the error response, which is checked
                // against the definition. With no definition, or for any other exception, the
                // throw below passes the exception on.
                if (ex is WebException)
                {
                    WebException webEx = ex as WebException;
                    // The error response holds its connection until it is closed, and nothing
                    // reads it after this block, so it is closed here on every path.
                    using (webEx.Response)
                    {
                        if (method.RestSuccessDefinition != null)
                        {
                            // In this path json was never read, so it is empty. For example, a
                            // 404 with a definition item for 404 marked unsuccessful fills args
                            // inside the check. A status that no item names gets the default
                            // message with an empty LongError.
                            if (CheckRestSuccessDefinition((HttpWebResponse)webEx.Response, method.RestSuccessDefinition, error, args))
                            {
                                return json;
                            }
                            else
                            {
                                args.Success = false;
                                args.Error = string.Format(method.RestSuccessDefinition.DefaultErrorMessage, error);
                                args.LongError = json;
                                return json;
                            }
                        }
                    }
                }
                // throw without an operand keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Sends the method exactly as configured, with its own URL and body, and returns the raw
        /// reply; an error status surfaces as WebException. SetParameters calls this overload to
        /// fetch a parameter value from another method's reply, so that source method also runs its
        /// own SetParameters step first.
        /// </summary>
        public static string GetJsonMethodResult(RestMethod method)
        {
            // Placeholders are filled in these local copies, so method.MethodUrl and MethodBody
            // themselves stay as configured for the next call.
            string methodUrl = method.MethodUrl;
            string methodBody = method.MethodBody;

            #region Populate Parameters
            SetParameters(method);
            #endregion

            #region Parameter Modifications
            foreach (var item in method.RestMethodParameters)
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                item.RestParameter.ParameterTechnicalName);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, item.RestParameter.RunTimeValue);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, item.RestParameter.RunTimeValue);
                }
            }

            foreach (GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }
            }

            foreach (lanleRa.PelroTec.Engine.GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }

            }


            #endregion

            #region Setup Request

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(methodUrl);

            NetworkCredential myNetworkCredential = new NetworkCredential();

            foreach (var item in method.RestMethodParameters)
            {
                if (item.RestParameter is RestParameter && ((RestParameter)item.RestParameter).IsHeader)
                {
                    if (item.RestParameter.ParameterTechnicalName == "Username" ||
                        item.RestParameter.ParameterTechnicalName == "Password")
                    {
                        if (item.RestParameter.ParameterTechnicalName == "Username")
                        {
                            myNetworkCredential.UserName = item.RestParameter.RunTimeValue;
                        }
                        else if (item.RestParameter.ParameterTechnicalName == "Password")
                        {
                            myNetworkCredential.Password = item.RestParameter.RunTimeValue;
                        }
                        request.Credentials = myNetworkCredential;
                    }
                    else
                    {
                        request.Headers.Add(item.RestParameter.ParameterTechnicalName, item.RestParameter.RunTimeValue);
                    }
                }

                // Step and Take are converted here. A value that is not a whole number makes
                // Convert.ToInt32 throw FormatException before the request is sent, and null
                // converts to 0.
                if (item.RestParameter != null)
                {
                    switch (item.RestParameter.ParameterName)
                    {
                        case "Step":
                            int step = Convert.ToInt32(item.RestParameter.RunTimeValue);
                            break;
                        case "Take":
                            int take = Convert.ToInt32(item.RestParameter.RunTimeValue);
                            break;

                    }
                }
            }

            request.Method = method.MethodVerb;

            if (!string.IsNullOrEmpty(method.MethodContentType))
            {
                request.ContentType = method.MethodContentType;
            }

            if (!string.IsNullOrEmpty(method.MethodAccepts))
            {
                request.Accept = method.MethodAccepts;
            }

            if (!string.IsNullOrEmpty(methodBody))
            {
                byte[] data = new System.Text.UTF8Encoding().GetBytes(methodBody);
                request.ContentLength = data.Length;
                Stream writer = request.GetRequestStream();
                writer.Write(data, 0, data.Length);
                writer.Close();
            }


            WebResponse response = GetResponseClosingError(request);
            string json = string.Empty;
            Encoding encoding = Encoding.GetEncoding("utf-8");
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                json = reader.ReadToEnd();
            }
            #endregion

            return json;
        }

        /// <summary>
        /// Same as the single-argument overload, except that the data source's conditions are first
        /// written into matching parameters. SetParameters copies a DefaultValue only into an empty
        /// RunTimeValue, so a condition value wins over a default. A parameter flagged
        /// ContainsParameters, however, is reset to its DefaultValue and loses the condition value.
        /// </summary>
        public static string GetJsonMethodResult(RestMethod method, RestDataSource dataSource)
        {
            string methodUrl = method.MethodUrl;
            string methodBody = method.MethodBody;

            // Conditions match on ParameterName, not on the technical name. Because of the break,
            // only the first parameter with that name receives the value, and a condition with no
            // matching parameter is ignored. The written values stay on the method object after
            // the call.
            foreach (var item in dataSource.Conditions)
            {
                foreach (var parm in method.RestMethodParameters)
                {
                    if (item.ParameterName == parm.RestParameter.ParameterName)
                    {
                        parm.RestParameter.RunTimeValue = item.ParameterValue;
                        break;
                    }
                }
            }

            #region Populate Parameters
            SetParameters(method);
            #endregion

            #region Parameter Modifications
            foreach (var item in method.RestMethodParameters)
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                item.RestParameter.ParameterTechnicalName);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, item.RestParameter.RunTimeValue);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, item.RestParameter.RunTimeValue);
                }

            }

            foreach (lanleRa.PelroTec.Engine.GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }

            }
            #endregion

            #region Setup Request
            foreach (lanleRa.PelroTec.Engine.GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }

            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(methodUrl);

            NetworkCredential myNetworkCredential = new NetworkCredential();

            foreach (var item in method.RestMethodParameters)
            {
                if (item.RestParameter is RestParameter && ((RestParameter)item.RestParameter).IsHeader)
                {
                    if (item.RestParameter.ParameterTechnicalName == "Username" ||
                        item.RestParameter.ParameterTechnicalName == "Password")
                    {
                        if (item.RestParameter.ParameterTechnicalName == "Username")
                        {
                            myNetworkCredential.UserName = item.RestParameter.RunTimeValue;
                        }
                        else if (item.RestParameter.ParameterTechnicalName == "Password")
                        {
                            myNetworkCredential.Password = item.RestParameter.RunTimeValue;
                        }
                        request.Credentials = myNetworkCredential;
                    }
                    else
                    {
                        request.Headers.Add(item.RestParameter.ParameterTechnicalName, item.RestParameter.RunTimeValue);
                    }
                }

                if (item.RestParameter != null)
                {
                    switch (item.RestParameter.ParameterName)
                    {
                        case "Step":
                            int step = Convert.ToInt32(item.RestParameter.RunTimeValue);
                            break;
                        case "Take":
                            int take = Convert.ToInt32(item.RestParameter.RunTimeValue);
                            break;

                    }
                }
            }

            request.Method = method.MethodVerb;

            if (!string.IsNullOrEmpty(method.MethodContentType))
            {
                request.ContentType = method.MethodContentType;
            }

            if (!string.IsNullOrEmpty(method.MethodAccepts))
            {
                request.Accept = method.MethodAccepts;
            }

            if (!string.IsNullOrEmpty(methodBody))
            {
                byte[] data = new System.Text.UTF8Encoding().GetBytes(methodBody);
                request.ContentLength = data.Length;
                Stream writer = request.GetRequestStream();
                writer.Write(data, 0, data.Length);
                writer.Close();
            }


            WebResponse response = GetResponseClosingError(request);
            string json = string.Empty;
            Encoding encoding = Encoding.GetEncoding("utf-8");
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                json = reader.ReadToEnd();
            }
            #endregion

            return json;
        }

        /// <summary>
        /// Runs a possibly paged request, fills table with the rows of every page, and returns a
        /// detached copy through tableout. Paging settings come from the Step, Take, Completed and
        /// NextPage parameters before the first request, and from the TotalPageRecords,
        /// NumberOfPages and Completed columns of each reply. Script failures are thrown rather
        /// than recorded, so a normal return yields true.
        /// </summary>
        public static bool GetJsonMethodResultMain(RestMethod method, DataTable table, out string error, out DataTable tableout, RestDataSource dataSource = null)
        {
            error = null;
            DataTable returnTable = new DataTable();
            // Page counter. It starts from the Step parameter and grows by one for each reply
            // read.
            int currentStep = 0;
            int currentTake = 0;
            // resultCount holds the page count from the NumberOfPages column and pagedRecordSize
            // the total from TotalPageRecords. Both stay 0 when the reply has no such column,
            // which ends the loop after the first page whenever currentStep is not negative.
            int resultCount = 0;
            int pagedRecordSize = 0;
            // If this is true before the loop starts, no request is sent at all and tableout holds
            // only the column layout.
            bool completed = false;
            StringBuilder errorStringBuilder = new StringBuilder();

            string methodUrl = method.MethodUrl;
            string methodBody = method.MethodBody;

            // Conditions are written before SetParameters, so their values become the run-time
            // values that go into the placeholders.
            if (dataSource != null)
            {
                SetConditions(method, dataSource);
            }

            #region Populate Parameters
            SetParametersWithMethod(method);
            SetParameters(method);
            #endregion

            #region Parameter Modifications
            // The Step placeholder stays in the URL; the paging loop fills it for each page.
            foreach (var item in method.RestMethodParameters)
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                item.RestParameter.ParameterTechnicalName);
                while (methodUrl.Contains(parameter) && item.RestParameter.ParameterName != RestQueryParameter.QueryName.Step.ToString())
                {
                    methodUrl = methodUrl.Replace(parameter, item.RestParameter.RunTimeValue);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, item.RestParameter.RunTimeValue);
                }
            }

            foreach (GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                string.Format(
                "{{{0}}}",
                gv.Name);
                while (methodUrl.Contains(parameter))
                {
                    methodUrl = methodUrl.Replace(parameter, gv.Value);
                }
                while (methodBody.Contains(parameter))
                {
                    methodBody = methodBody.Replace(parameter, gv.Value);
                }

            }

            // Paging settings are read by parameter name. Step and Take are integers. Completed is
            // inverted, so a run-time value of false or null ends paging before it starts.
            // NextPage ends paging when it is empty. Text that is not a valid boolean or integer
            // throws FormatException. Once completed is true this loop stops, so later parameters
            // in the list are not read.
            foreach (var item in method.RestMethodParameters)
            {
                if (completed)
                {
                    break;
                }

                if (item.RestParameter != null)
                {
                    switch (item.RestParameter.ParameterName)
                    {
                        case "Step":
                            currentStep = Convert.ToInt32(item.RestParameter.RunTimeValue);
                            break;
                        case "Take":
                            currentTake = Convert.ToInt32(item.RestParameter.RunTimeValue);
                            break;
                        case "Completed":
                            completed = !Convert.ToBoolean(item.RestParameter.RunTimeValue);
                            break;
                        case "NextPage":
                            completed = string.IsNullOrEmpty(item.RestParameter.RunTimeValue);
                            break;

                    }
                }
            }
            #endregion

            // Each pass reads one reply, turns it into rows and then decides whether to stop. Rows
            // gather in table across passes, because the table builders add to the table they are
            // given.
            while (!completed)
            {
                #region SetParameters
                string pageUrl = methodUrl;
                foreach (var item in method.RestMethodParameters)
                {
                    if (item.RestParameter.ParameterName == RestQueryParameter.QueryName.Step.ToString())
                    {
                        string parameterStep =
                        string.Format(
                        "{{{0}}}",
                        item.RestParameter.ParameterTechnicalName);
                        if (methodUrl.Contains(parameterStep))
                        {
                            pageUrl = methodUrl.Replace(parameterStep, currentStep.ToString());
                        }
                    }
                }
                #endregion

                #region Setup Request
                // A new request is built for each page, on the URL with this page's step.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pageUrl);

                NetworkCredential myNetworkCredential = new NetworkCredential();

                foreach (var item in method.RestMethodParameters)
                {
                    if (item.RestParameter is RestParameter && ((RestParameter)item.RestParameter).IsHeader)
                    {
                        if (item.RestParameter.ParameterTechnicalName == "Username" ||
                            item.RestParameter.ParameterTechnicalName == "Password")
                        {
                            if (item.RestParameter.ParameterTechnicalName == "Username")
                            {
                                myNetworkCredential.UserName = item.RestParameter.RunTimeValue;
                            }
                            else if (item.RestParameter.ParameterTechnicalName == "Password")
                            {
                                myNetworkCredential.Password = item.RestParameter.RunTimeValue;
                            }
                            request.Credentials = myNetworkCredential;
                        }
                        else
                        {
                            request.Headers.Add(item.RestParameter.ParameterTechnicalName, item.RestParameter.RunTimeValue);
                        }
                    }
                }

                request.Method = method.MethodVerb;

                if (!string.IsNullOrEmpty(method.MethodContentType))
                {
                    request.ContentType = method.MethodContentType;
                }

                if (!string.IsNullOrEmpty(method.MethodAccepts))
                {
                    request.Accept = method.MethodAccepts;
                }

                if (!string.IsNullOrEmpty(methodBody))
                {
                    byte[] data = new System.Text.UTF8Encoding().GetBytes(methodBody);
                    request.ContentLength = data.Length;
                    Stream writer = request.GetRequestStream();
                    writer.Write(data, 0, data.Length);
                    writer.Close();
                }

                #endregion

                #region Read Result

                WebResponse response = GetResponseClosingError(request);
                string json = string.Empty;
                Encoding encoding = Encoding.GetEncoding("utf-8");
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    json = reader.ReadToEnd();
                }

                string result = json;

                // Whole-reply script processing runs only when a data source is passed; without
                // one, the reply is parsed as received.
                if (dataSource != null)
                {
                    result = GetResultFromSpecialProcessing(ref error, method, json);
                }


                #endregion

                #region Get Result Parameters

                // The configured return type picks the parser. For xml, nodes are matched to
                // fields by their element path; any other type goes to the JSON reader.
                if (method.RestReturnType.ReturnType == ReturnFormat.xml)
                {
                    returnTable = GetDataTableFromXml(table, result, method);
                }
                else
                {
                    returnTable = GetDataTableFromJson(table, result, method);
                }

                // Paging values are read from the first row of the table. A matching column with
                // no rows makes Rows[0] throw, and a cell that is not numeric or boolean makes the
                // conversion throw.
                foreach (var item in method.RestMethodParameters)
                {
                    if (completed)
                    {
                        break;
                    }

                    if (item.RestParameter.ParameterName == RestQueryParameter.QueryName.TotalPageRecords.ToString())
                    {
                        if (returnTable.Columns.Contains(item.RestParameter.ParameterTechnicalName))
                        {
                            pagedRecordSize = Convert.ToInt32(returnTable.Rows[0][item.RestParameter.ParameterTechnicalName]);
                        }
                    }
                    else if (item.RestParameter.ParameterName == RestQueryParameter.QueryName.NumberOfPages.ToString())
                    {
                        if (returnTable.Columns.Contains(item.RestParameter.ParameterTechnicalName))
                        {
                            resultCount = Convert.ToInt32(returnTable.Rows[0][item.RestParameter.ParameterTechnicalName]);
                        }
                    }
                    else if (item.RestParameter.ParameterName == RestQueryParameter.QueryName.Completed.ToString())
                    {
                        if (returnTable.Columns.Contains(item.RestParameter.ParameterTechnicalName))
                        {
                            completed = !Convert.ToBoolean(returnTable.Rows[0][item.RestParameter.ParameterTechnicalName]);
                        }
                    }
                }

                // Traced with Step 1, Take 50, NumberOfPages 3 and TotalPageRecords 120: pass one
                // has 1 < 3 and 120 > 50, pass two has 2 < 3 and 120 > 100, and pass three reaches
                // 3 >= 3 and stops, so three replies are read. With Take 0 the record test is 120
                // <= 0, which is false, so only the page count ends paging.
                if (currentStep >= resultCount)
                {
                    completed = true;
                }
                else if (pagedRecordSize <= (currentStep * currentTake))
                {
                    completed = true;
                }

                // The counter grows after the stop test, so currentStep ends one past the last
                // step read.
                currentStep++;

                #endregion
            }

            #region Sort Columns
            // Any included field that no reply filled is added as an empty string column. Columns
            // added here are appended after the existing ones, so FieldNo order applies only among
            // these newly added columns.
            foreach (var item in method.RestReturnType.ReturnTypeFields.OrderBy(t => t.FieldNo))
            {
                if (item.IncludeInSource)
                {
                    string workField = string.IsNullOrEmpty(item.OverwriteName) ?
                        GetFieldName(method, item) :
                        item.OverwriteName;
                    if (!returnTable.Columns.Contains(workField))
                    {
                        returnTable.Columns.Add(workField);
                    }
                }
            }
            #endregion

            // error starts as null. Appending the builder's text yields an empty string when
            // nothing else was recorded, so the comparison below succeeds.
            error += errorStringBuilder.ToString();
            // Copy gives the caller a table detached from returnTable, which is usually the same
            // object as the table passed in.
            tableout = returnTable.Copy();
            return error == string.Empty;
        }


        /// <summary>
        /// Runs the return type's value script on one field value and returns its output; without a
        /// value script, the value comes back unchanged. A new remote object is created and
        /// compiled on every call, and callers call this once per written cell. For example, 100
        /// rows with 5 included fields means 500 compilations.
        /// </summary>
        private static string GetResultFromSpecialFieldProcessing(ref string error, RestMethod method, string fieldValue)
        {
            if (method.RestReturnType.UsesSpecialProcessingValues)
            {
                // Slot order: whole-reply script, value script, script option, namespaces,
                // assemblies, global variables and input assignment. In this method slot 0 stays
                // empty and slot 1 carries the value script.
                object[] parms = new object[7];
                parms[0] = string.Empty; // process
                parms[1] = method.RestReturnType.SpecialProcessingValues;
                parms[2] = method.RestReturnType.ScriptOption.ToString();
                parms[3] = Namespaces;
                parms[4] = ReferencedAssemblies;
                parms[5] = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList(); //globalVariables
                // The input is passed as the tail of a C# assignment using a verbatim string, in
                // which a quote is written twice. For example, the value say "hi" becomes = @"say
                // ""hi""".
                parms[6] = string.Format("= @\"{0}\"", fieldValue.Replace("\"", "\"\""));
                IRemoteInterface remoteInterface = RemoteFactory.CreateRest(parms);

                // A failed compile throws an exception carrying the return type name and the
                // compiler errors, and also stores that text in error for the caller. The instance
                // calls below are then skipped.
                bool isValid = (bool)remoteInterface.Invoke("GetCompiled", null);
                if (!isValid)
                {
                    throw new Exception(error = string.Format("{0}: {1}",
                        method.RestReturnType.ReturnTypeName,
                        remoteInterface.Invoke("GetErrorString", null)));
                }
                // Create, execute and clear all use the same instance key and must run in this
                // order.
                remoteInterface.Invoke("CreateRestClassInstance", new object[] { "__Rest_Processing" });

                if (method.RestReturnType.UsesSpecialProcessingValues)
                {
                    fieldValue = remoteInterface.Invoke("ExecuteRestClassInstanceMethod", new object[] { "__Rest_Processing", "processValue", fieldValue }).ToString();
                }

                remoteInterface.Invoke("ClearRestClassInstance", new object[] { "__Rest_Processing" });
            }
            return fieldValue;
        }

        /// <summary>
        /// Runs the return type's whole-reply script through processMain and returns its output in
        /// place of the reply. It compiles when either script flag is set, but only the whole-reply
        /// flag changes the result. With only the value flag set, the reply is returned unchanged.
        /// </summary>
        private static string GetResultFromSpecialProcessing(ref string error, RestMethod method, string result)
        {
            if (method.RestReturnType.UsesSpecialProcessing || method.RestReturnType.UsesSpecialProcessingValues)
            {
                object[] parms = new object[7];
                parms[0] = method.RestReturnType.SpecialProcessing;
                parms[1] = string.Empty; // processingValues
                parms[2] = method.RestReturnType.ScriptOption.ToString();
                parms[3] = Namespaces;
                parms[4] = ReferencedAssemblies;
                parms[5] = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList(); //globalVariables
                // Same encoding as for field values: the whole reply becomes a verbatim string
                // literal with each quote doubled.
                parms[6] = string.Format("= @\"{0}\"", result.Replace("\"", "\"\""));
                IRemoteInterface remoteInterface = RemoteFactory.CreateRest(parms);

                bool isValid = (bool)remoteInterface.Invoke("GetCompiled", null);
                if (!isValid)
                {
                    throw new Exception(error = string.Format("{0}: {1}",
                        method.RestReturnType.ReturnTypeName,
                        remoteInterface.Invoke("GetErrorString", null)));
                }
                remoteInterface.Invoke("CreateRestClassInstance", new object[] { "__Rest_Processing" });

                if (method.RestReturnType.UsesSpecialProcessing)
                {
                    result = remoteInterface.Invoke("ExecuteRestClassInstanceMethod", new object[] { "__Rest_Processing", "processMain", result }).ToString();
                }

                remoteInterface.Invoke("ClearRestClassInstance", new object[] { "__Rest_Processing" });
            }
            return result;
        }

        /// <summary>
        /// Writes each data-source condition into the first method parameter with the same
        /// ParameterName and ignores conditions with no match. The values persist on the method
        /// object after the call.
        /// </summary>
        private static void SetConditions(RestMethod method, RestDataSource dataSource)
        {
            foreach (var item in dataSource.Conditions)
            {
                foreach (var parm in method.RestMethodParameters)
                {
                    if (item.ParameterName == parm.RestParameter.ParameterName)
                    {
                        parm.RestParameter.RunTimeValue = item.ParameterValue;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the caller's table from a JSON reply and returns it. An array reply gives rows per
        /// element; an object reply starts from one empty row that list fields multiply. For
        /// example, {"id":1,"lines":[{"q":2},{"q":3}]} with fields selecting id and lines, a child
        /// q, and columns id and lines_q gives two rows: id 1 with lines_q 2, and id 1 with lines_q
        /// 3.
        /// </summary>
        public static DataTable GetDataTableFromJson(DataTable table, string json, RestMethod method)
        {
            json = PerformSpecialProcessing(method.RestReturnType.SpecialProcessing, json);

            // Array detection looks only at the first character, so leading whitespace sends an
            // array reply down the object path, where object parsing fails on it.
            if (json.StartsWith("["))
            {
                GetDataTableFromJsonArray(table, json, method);
            }
            else
            {
                // Every top-level field works on this list of rows. Plain fields write into all
                // rows; list fields replace the list with one copy per array element.
                List<DataRow> rows = new List<DataRow>() { table.NewRow() };

                // Only top-level fields, those with ParentFieldNo 0, are started here; child
                // fields are reached by recursion from their parent.
                foreach (var field in method.RestReturnType.ReturnTypeFields.Where(t => t.ParentFieldNo == 0))
                {
                    if (field.FieldGrouping != RestReturnTypeGrouping.List)
                    {
                        if (method.RestReturnType.ReturnType == ReturnFormat.json)
                        {
                            rows = GetDataTableFromJson(rows, json, method, field, field.GetSelectToken());
                        }
                        else
                        {
                            // When the return type is not json, this branch replaces table with a
                            // copy of the table read from the text as a DataSet, and the rows list
                            // is not added afterwards.
                            table = GetDataTableFromXml(rows, json, method, field, field.GetSelectToken()).Copy();
                        }
                    }
                    else
                    {
                        rows = GetDataTableFromJsonList(rows, json, method, field, field.GetSelectToken());
                    }
                }

                // Rows are created detached by NewRow and join the table only here, after every
                // field has been written.
                if (method.RestReturnType.ReturnType == ReturnFormat.json)
                {
                    foreach (var row in rows)
                    {
                        table.Rows.Add(row);
                    }
                }
            }


            return table;
        }

        /// <summary>
        /// Builds an empty table named RestData with one column per included field, in FieldNo
        /// order. Each column is named by OverwriteName or by the underscore-joined parent path.
        /// Every column is of type string, because Add is given only a name, and a name that
        /// appears twice gets a single column.
        /// </summary>
        public static DataTable CreateDataSourceTable(RestMethod method)
        {
            DataTable table = new DataTable("RestData");

            #region Sort Columns

            foreach (var item in method.RestReturnType.ReturnTypeFields.OrderBy(t => t.FieldNo))
            {
                if (item.IncludeInSource)
                {
                    string workField = string.IsNullOrEmpty(item.OverwriteName) ?
                        GetFieldName(method, item) :
                        item.OverwriteName;
                    if (!table.Columns.Contains(workField))
                    {
                        table.Columns.Add(workField);
                    }
                }
            }
            #endregion

            return table;

        }

        /// <summary>
        /// Builds a table from a list of dictionaries, taking the columns from the keys of the
        /// first entry only; with isGetSchema it returns just those columns. An empty list makes
        /// data[0] throw, and a key in a later entry that the first entry lacks makes the row
        /// assignment throw ArgumentException.
        /// </summary>
        private static DataTable GetTableFromLocal(List<Dictionary<string, object>> data, bool isGetSchema)
        {

            DataTable table = new DataTable("Data");

            foreach (string key in data[0].Keys)
            {
                if (!table.Columns.Contains(key))
                {
                    table.Columns.Add(key);
                }
            }

            if (isGetSchema)
            {

                return table;
            }

            foreach (Dictionary<string, object> item in data)
            {
                DataRow newRow = table.NewRow();
                foreach (KeyValuePair<string, object> kvp in item)
                { 
                    newRow[kvp.Key] = kvp.Value;
                }
                table.Rows.Add(newRow);
            }

            return table;
        }

        /// <summary>
        /// Runs when the script domain unloads. It removes itself from the event and clears both
        /// fields, so the next read of RemoteFactory builds a fresh domain and factory.
        /// </summary>
        private static void _scriptDomain_DomainUnload(object sender, EventArgs e)
        {
            _scriptDomain.DomainUnload -= new EventHandler(_scriptDomain_DomainUnload);
            _remoteFactory = null;
            _scriptDomain = null;
        }

        /// <summary>
        /// Returns the column name for a field: OverwriteName when set, otherwise the field names
        /// from the top ancestor down, joined with underscores. For example, city under address
        /// under customer gives customer_address_city. A ParentFieldNo that matches no field makes
        /// First throw InvalidOperationException.
        /// </summary>
        private static string GetFieldName(RestMethod method, RestReturnTypeField field)
        {
            if (!string.IsNullOrEmpty(field.OverwriteName))
            {
                return field.OverwriteName;
            }

            string resultName = field.FieldName;

            while (field.ParentFieldNo != 0)
            {
                var parentfield = method.RestReturnType.ReturnTypeFields.First(t => t.FieldNo == field.ParentFieldNo);
                resultName = parentfield.FieldName + "_" + resultName;
                field = parentfield;
            }

            return resultName;
        }

        /// <summary>
        /// Sends the request. An error status throws with the error response open, holding its
        /// connection; nothing reads it, so it is closed before the exception goes on.
        /// </summary>
        private static WebResponse GetResponseClosingError(HttpWebRequest request)
        {
            try
            {
                return request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    ex.Response.Close();
                }
                throw;
            }
        }

        /// <summary>
        /// Parses a top-level JSON array and builds rows for each element separately, each starting
        /// from one empty row. Select tokens are evaluated against that element's own text.
        /// Non-list fields are read only when they are included and already present as a column;
        /// list fields are always expanded.
        /// </summary>
        private static void GetDataTableFromJsonArray(DataTable table, string json, RestMethod method)
        {
            foreach (var item in Newtonsoft.Json.Linq.JArray.Parse(json))
            {
                List<DataRow> rows = new List<DataRow>() { table.NewRow() };

                foreach (var field in method.RestReturnType.ReturnTypeFields.Where(t => t.ParentFieldNo == 0))
                {
                    if (field.FieldGrouping != RestReturnTypeGrouping.List)
                    {
                        if (field.IncludeInSource)
                        {
                            if (table.Columns.Contains(GetFieldName(method, field)))
                            {
                                rows = GetDataTableFromJson(rows, item.ToString(), method, field, field.GetSelectToken());
                            }
                        }
                    }
                    else
                    {
                        rows = GetDataTableFromJsonList(rows, item.ToString(), method, field, field.GetSelectToken());
                    }
                }
                foreach (var row in rows)
                {
                    table.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Expands a list field. For each element of the array at currentSelect, it copies the
        /// incoming rows and fills them from the child fields, so 2 incoming rows and 3 elements
        /// give 6 rows. An empty array, or a missing or null token, keeps each incoming row once.
        /// A token that is not an array, or a failing value script, throws to the caller.
        /// </summary>
        private static List<DataRow> GetDataTableFromJsonList(List<DataRow> rows, string json, RestMethod method, RestReturnTypeField field, string currentSelect)
        {
            List<DataRow> returnRows = new List<DataRow>();

            // A missing or null token reads as empty text and counts as an empty array.
            string listText = Convert.ToString(GetJsonValue(json, currentSelect));
            Newtonsoft.Json.Linq.JArray jArray = string.IsNullOrEmpty(listText) ?
                new Newtonsoft.Json.Linq.JArray() :
                Newtonsoft.Json.Linq.JArray.Parse(listText);

            if (jArray.Count == 0)
            {
                // The incoming rows are still detached, and their values were processed when they
                // were written, so they are kept as they are.
                returnRows.AddRange(rows);
            }

            for (int i = 0; i < jArray.Count; i++)
            {
                // The element index is appended to the path, so lines becomes lines[0],
                // lines[1] and so on, and child paths point into a single element.
                string workSelect = string.Format("{0}[{1}]", currentSelect, i);

                List<DataRow> addRows = new List<DataRow>();

                foreach (var item in rows)
                {
                    // Copies are made through the source row's own table, so they carry the
                    // same columns and stay detached until the caller adds them.
                    DataRow row = item.Table.NewRow();
                    foreach (DataColumn col in item.Table.Columns)
                    {
                        row[col.ColumnName] = item[col.ColumnName];
                    }
                    addRows.Add(row);
                }
                // Children run one after another on the same copies. A nested list child
                // multiplies them again by the length of its own array for that element.
                foreach (var child in method.RestReturnType.ReturnTypeFields.Where(t => t.ParentFieldNo == field.FieldNo))
                {
                    // json is always the whole reply text, so child paths are built in full
                    // from the root and not relative to the element.
                    string childSelect = string.Format("{0}.{1}", workSelect, child.GetSelectToken());

                    addRows = child.FieldGrouping != RestReturnTypeGrouping.List ?
                        GetDataTableFromJson(addRows, json, method, child, childSelect) :
                        GetDataTableFromJsonList(addRows, json, method, child, childSelect);
                }

                returnRows.AddRange(addRows);
            }
            return returnRows;
        }

        /// <summary>
        /// Reads the XML into a DataSet with an inferred schema and returns its first table, so the
        /// result depends only on xml. XML that yields no table makes Tables[0] throw.
        /// </summary>
        private static DataTable GetDataTableFromXml(List<DataRow> rows, string xml, RestMethod method, RestReturnTypeField field, string currentSelect)
        {
            StringReader stringReader = new StringReader(xml);
            DataSet data = new DataSet();
            data.ReadXml(stringReader);
            return data.Tables[0];
        }

        /// <summary>
        /// Walks the root element of an XML reply, adds the rows built from it to table, and
        /// returns that same table. Only element nodes at document level are used, so the XML
        /// declaration and comments are skipped.
        /// </summary>
        private static DataTable GetDataTableFromXml(DataTable table, string xml, RestMethod method)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            foreach (XmlNode node in xmlDoc.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    IList<DataRow> rows = ParseXmlDataElements(table, node, null, method);

                    if (rows != null)
                    {
                        foreach (var row in rows)
                        {
                            table.Rows.Add(row);
                        }
                    }
                }
            }



            return table;

        }

        /// <summary>
        /// Fills rows from one element and its descendants. The element's field is found by its
        /// path of names. If a column with that name exists, every current row gets the element's
        /// InnerText, which includes the text of all descendants. A child with a new name writes
        /// into the same rows. A child with the same name as the preceding element sibling fills
        /// copies that are appended instead, so repeated elements add rows.
        /// </summary>
        private static IList<DataRow> ParseXmlDataElements(DataTable table, XmlNode node, IList<DataRow> rows, RestMethod method)
        {
            RestReturnTypeField fieldMatch;
            string nodeName;

            if (node.NodeType != XmlNodeType.Element)
            {
                return rows;
            }

            // The first call for a root element passes null and gets one fresh detached row to
            // start from.
            if (rows == null)
            {
                rows = new List<DataRow>();
                DataRow row = table.NewRow();
                rows.Add(row);
            }

            fieldMatch = FindCurrentField(node, method.RestReturnType);
            // OverwriteName wins over the path name, as in the JSON readers. The name must match a
            // table column for any value to be written. A path with no configured field gets a new
            // one from GetFieldByNameByParent, so fieldMatch is never null here.
            nodeName = string.IsNullOrEmpty(fieldMatch.OverwriteName) ? GetFieldName(method, fieldMatch) : fieldMatch.OverwriteName;

            if (table.Columns[nodeName] != null)
            {
                foreach (var item in rows)
                {
                    item[nodeName] = node.InnerText;
                }
            }

            #region Childnodes
            if (node.HasChildNodes)
            {
                // The snapshot is taken before any child is read. Each copy made for a repeated
                // element therefore holds the parent's values, but none of the values set by
                // earlier children.
                IList<DataRow> rowClones = CloneRows(table, rows);
                string lastNodeName = string.Empty;

                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        // For example, in <order><line>a</line><line>b</line></order> the first
                        // line writes a into the shared rows. The second line matches lastNodeName
                        // and writes b into a copy, which is added as an extra row.
                        if (lastNodeName != (string.Empty) && lastNodeName == child.Name)
                        {
                            IList<DataRow> workClones = CloneRows(table, rowClones);
                            workClones = ParseXmlDataElements(table, child, workClones, method);

                            foreach (var item in workClones)
                            {
                                rows.Add(item);
                            }
                            workClones = null;
                            continue;
                        }
                        else
                        {
                            lastNodeName = child.Name;
                            // rows is reassigned from the nested call, which returns the same list
                            // after adding to it.
                            rows = ParseXmlDataElements(table, child, rows, method);
                        }
                    }
                }
                rowClones = null;
            }
            #endregion

            return rows;
        }

        /// <summary>
        /// Finds the return type field for an XML element by its path. Element names are gathered
        /// from the root down, then each is looked up under the field found for the level above,
        /// starting with parent number 0. For &lt;a&gt;&lt;b/&gt;&lt;/a&gt;, node b resolves a
        /// under parent 0, then b under a's FieldNo.
        /// </summary>
        private static RestReturnTypeField FindCurrentField(XmlNode node, RestReturnType rType)
        {
            List<string> allValues = new List<string>();
            allValues.Add(node.Name);

            // The walk stops at the document node, which is not an element, so the path starts at
            // the root element.
            while (node.ParentNode != null && node.ParentNode.NodeType == XmlNodeType.Element)
            {
                node = node.ParentNode;
                allValues.Insert(0, node.Name);
            }

            RestReturnTypeField fieldMatch = null;
            foreach (var item in allValues)
            {
                fieldMatch = rType.GetFieldByNameByParent(item, fieldMatch == null ? 0 : fieldMatch.FieldNo);
            }

            return fieldMatch;
        }

        /// <summary>
        /// Makes detached copies of rows in table, copying values column by column by name from
        /// each source row's table. The target table must have every one of those columns.
        /// </summary>
        private static IList<DataRow> CloneRows(DataTable table, IList<DataRow> rows)
        {
            IList<DataRow> rowClones = new List<DataRow>();
            foreach (var item in rows)
            {
                DataRow newRow = table.NewRow();

                foreach (DataColumn col in item.Table.Columns)
                {
                    newRow[col.ColumnName] = item[col.ColumnName];
                }
                rowClones.Add(newRow);
            }
            return rowClones;
        }

        /// <summary>
        /// Writes one non-list field into every row, then descends into its children, extending the
        /// path with each child's select token; for example, customer plus name gives
        /// customer.name. Dots in the column name become underscores, so a name of a.b is written
        /// to column a_b. A field that is not included is not written, but its children are still
        /// visited.
        /// </summary>
        private static List<DataRow> GetDataTableFromJson(List<DataRow> rows, string json, RestMethod method, RestReturnTypeField field, string currentSelect)
        {
            if (field.IncludeInSource)
            {
                foreach (var item in rows)
                {
                    string workField = string.IsNullOrEmpty(field.OverwriteName) ? GetFieldName(method, field) : field.OverwriteName;

                    // A token that matches nothing gives null, which Convert.ToString turns into
                    // an empty string before the value script runs on it.
                    object fieldValue = GetJsonValue(json, currentSelect);

                    #region Return Result SpecialProcessingValues
                    string error = null;
                    item[workField.Replace(".", "_")] = GetResultFromSpecialFieldProcessing(ref error, method, Convert.ToString(fieldValue)); ;
                    #endregion
                }
            }

            foreach (var item in method.RestReturnType.ReturnTypeFields.Where(t => t.ParentFieldNo == field.FieldNo))
            {
                string workSelect = string.Format("{0}.{1}", currentSelect, item.GetSelectToken());

                rows = item.FieldGrouping != RestReturnTypeGrouping.List ?
                    GetDataTableFromJson(rows, json, method, item, workSelect) :
                    GetDataTableFromJsonList(rows, json, method, item, workSelect);
            }
            return rows;
        }

        /// <summary>
        /// Returns result as given.
        /// </summary>
        private static string PerformSpecialProcessing(string process, string result)
        {
            return result;
        }

        /// <summary>
        /// Unwraps a one-element JSON array. The outer brackets are cut off and the rest trimmed,
        /// and if it then starts with a quote, every quote is removed. So [ "abc" ] gives abc and
        /// [1,2] gives 1,2. Text that does not start with [ is returned as it is.
        /// </summary>
        private static string PerformSpecialFieldProcessing(string result, bool isList)
        {
            if (result.StartsWith("["))
            {
                result = result.Substring(1, result.Length - 2).Trim();
                if (result.StartsWith("\""))
                {
                    result = result.Replace("\"", "");
                }
            }
            return result;
        }

        /// <summary>
        /// Resolves a JSONPath select with Newtonsoft's SelectToken. For an object it returns the
        /// token found, or null when the path matches nothing. For an array it returns a list with
        /// the token text of each element; an element where the path matches nothing makes ToString
        /// throw NullReferenceException.
        /// </summary>
        private static object GetJsonValue(string json, string search)
        {
            if (json.StartsWith("["))
            {
                Newtonsoft.Json.Linq.JArray jArray = Newtonsoft.Json.Linq.JArray.Parse(json);
                List<string> results = new List<string>();
                for (int i = 0; i < jArray.Count; i++)
                {
                    results.Add(jArray[i].SelectToken(search).ToString());
                }
                return results;
            }
            return Newtonsoft.Json.Linq.JObject.Parse(json).SelectToken(search);
        }

        /// <summary>
        /// Returns the element count of an array reply, and 0 for any text not starting with [, in
        /// which case nothing is parsed.
        /// </summary>
        private static int GetArrayCount(string json)
        {
            int returnValue = 0;

            if (json.StartsWith("["))
            {
                Newtonsoft.Json.Linq.JArray jArray = Newtonsoft.Json.Linq.JArray.Parse(json);
                returnValue = jArray.Count;
            }

            return returnValue;
        }

        /// <summary>
        /// For an array reply, returns the token at the path in the element at index, and an index
        /// past the end throws. For any other text it still parses the object, so malformed JSON
        /// throws, and then returns null.
        /// </summary>
        private static object GetJsonValueByIndex(string json, string search, int index)
        {
            if (json.StartsWith("["))
            {
                Newtonsoft.Json.Linq.JArray jArray = Newtonsoft.Json.Linq.JArray.Parse(json);
                return jArray[index].SelectToken(search);
            }
            var jObject = Newtonsoft.Json.Linq.JObject.Parse(json);
            return null;
        }

        /// <summary>
        /// Recurses into every method that a parameter takes its value from, and for each such
        /// parameter also into all source methods in the list. A method that leads back to itself
        /// through its parameters recurses until the stack overflows.
        /// </summary>
        private static void SetParametersWithMethod(RestMethod method)
        {
            foreach (var item in method.RestMethodParameters)
            {
                if (item.RestParameter.RestMethod != null)
                {
                    foreach (var item1 in method.RestMethodParameters)
                    {
                        if (item1.RestParameter.RestMethod != null)
                        {
                            SetParametersWithMethod(item1.RestParameter.RestMethod);
                        }
                    }
                    SetParametersWithMethod(item.RestParameter.RestMethod);
                }
            }
        }

        /// <summary>
        /// Fills the RunTimeValue of every parameter of method in four passes whose order matters:
        /// defaults and source-method values, then values built from other parameters, then global
        /// variables, then hashing. Hashing comes last, so the hash covers the final text with no
        /// placeholders left. The values stay on the shared parameter objects after the call.
        /// </summary>
        private static void SetParameters(RestMethod method)
        {
            #region Special Handling
            foreach (var item in method.RestMethodParameters)
            {
                if (item.RestParameter is RestParameter)
                {
                    RestParameter parm = item.RestParameter as RestParameter;
                    // A timestamp parameter gets the current UTC time in yyyy-MM-ddTHH:mm:ssZ
                    // form, URL-encoded and upper-cased, so each colon becomes %3A. The value
                    // lands in DefaultValue and reaches RunTimeValue only if that is still empty.
                    if (!parm.ContainsParameters && parm.IsTimestamp)
                    {
                        item.RestParameter.DefaultValue = System.Web.HttpUtility.UrlEncode(DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")).ToUpper();
                    }
                }

                // An existing RunTimeValue, such as a condition written before this call, is never
                // replaced by the default.
                if (!string.IsNullOrEmpty(item.RestParameter.DefaultValue) && string.IsNullOrEmpty(item.RestParameter.RunTimeValue))
                {
                    item.RestParameter.RunTimeValue = item.RestParameter.DefaultValue;
                }
                else if (item.RestMethod != null && !string.IsNullOrEmpty(item.RestParameter.RestResultSelect))
                {
                    var result = GetJsonMethodResult(item.RestParameter.RestMethod);
                    var result1 = GetJsonValue(result, item.RestParameter.RestResultSelect);
                    item.RestParameter.RunTimeValue = result1.ToString();
                }
            }

            foreach (var item in method.RestMethodParameters)
            {
                if (item.RestParameter is RestParameter)
                {
                    RestParameter parm = item.RestParameter as RestParameter;
                    // Parameters built from other parameters start again from DefaultValue on
                    // every call, so any run-time value written earlier, conditions included, is
                    // replaced here.
                    if (parm.ContainsParameters)
                    {
                        item.RestParameter.RunTimeValue = item.RestParameter.DefaultValue;

                        // Each other parameter whose value is not itself built from parameters
                        // fills its placeholder.
                        foreach (var item1 in method.RestMethodParameters)
                        {
                            if (!(item1.RestParameter is RestParameter && ((RestParameter)item1.RestParameter).ContainsParameters))
                            {
                                string parameter =
                                string.Format(
                                "{{{0}}}",
                                item1.RestParameter.ParameterTechnicalName);
                                while (item.RestParameter.RunTimeValue.Contains(parameter))
                                {
                                    item.RestParameter.RunTimeValue = item.RestParameter.RunTimeValue.Replace(parameter, item1.RestParameter.RunTimeValue);
                                }
                            }
                        }
                    }
                }
            }

            // Every parameter's RunTimeValue must be non-null by now, since Contains is called on
            // it. This pass also resolves placeholders inside values that came from defaults or
            // source methods.
            foreach (GlobalVariable gv in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                string parameter =
                    string.Format(
                    "{{{0}}}",
                    gv.Name);
                foreach (var item in method.RestMethodParameters)
                {
                    while (item.RestParameter.RunTimeValue.Contains(parameter))
                    {
                        item.RestParameter.RunTimeValue = item.RestParameter.RunTimeValue.Replace(parameter, gv.Value);
                    }
                }
            }


            foreach (var item in method.RestMethodParameters)
            {
                if (item.RestParameter is RestParameter)
                {
                    var parm = item.RestParameter as RestParameter;
                    // HashHelper receives the final value, the parameter's secret and the hash
                    // type, and its output replaces the value that placeholders and headers will
                    // use.
                    if (parm.RequiresHash != RestHashType.none)
                    {
                        var hashValue = HashHelper.GetHash(item.RestParameter.RunTimeValue, parm.HashSecret, parm.RequiresHash);
                        item.RestParameter.RunTimeValue = hashValue;
                    }
                }
            }
            #endregion
        }

        private static bool CheckRestSuccessDefinition(WebException webEx, RestSuccessDefinition definition, string error, SendEventArgs args)
        {
            foreach (var resultDefinition in definition.RestSuccessDefinitionItems)
            {

            }
            return false;
        }
        /// <summary>
        /// Checks a status against the definition items in order, and the first item with the same
        /// status decides. It returns true when an item matched, with args filled either way, and
        /// false when none did, leaving args untouched. For example, with ErrorMessage Send {0}
        /// failed, error Order 7 and a 404 reply, Error becomes Send Order 7 failed (404 -
        /// NotFound), followed by the body.
        /// </summary>
        private static bool CheckRestSuccessDefinition(HttpWebResponse response, RestSuccessDefinition definition, string error, SendEventArgs args)
        {
            foreach (var resultDefinition in definition.RestSuccessDefinitionItems)
            {
                if (response.StatusCode == resultDefinition.StatusCode)
                {
                    if (resultDefinition.WasSuccessful)
                    {
                        args.Success = true;
                        return true;
                    }
                    else
                    {
                        args.Success = false;
                        // If reading the body fails for any reason, fixed text goes into LongError
                        // instead and the message is still built.
                        try
                        {
                            Encoding encoding = Encoding.GetEncoding("utf-8");
                            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                            {
                                args.LongError = reader.ReadToEnd();
                            }
                        }
                        catch
                        {
                            args.LongError = "Could not read response stream from REST request";
                        }
                        // Message choice: the item's own message, with error in {0} plus the
                        // status and body; otherwise the definition's default with error in {0};
                        // otherwise error alone.
                        if (!string.IsNullOrEmpty(resultDefinition.ErrorMessage))
                        {
                            args.Error = string.Format("{0} ({1} - {2}), {3}",
                                string.Format(resultDefinition.ErrorMessage, error),
                                (int)response.StatusCode,
                                response.StatusCode,
                                args.LongError);
                        }
                        else if (!string.IsNullOrEmpty(definition.DefaultErrorMessage))
                        {
                            args.Error = string.Format(definition.DefaultErrorMessage, error);
                        }
                        else
                        {
                            args.Error = error;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
