/*
 * Compiles scripts in a separate AppDomain and runs them there, and also checks the engine's
 * helper functions, web service method discovery from a WSDL and NAV page filter parsing.
 * ScriptDomainFactory makes the domain and a RemoteLoaderFactory proxy inside it. Compile and
 * CreateRest build executers that the tests drive only through Invoke with method names as
 * strings. Each executer is used in the same order: check GetCompiled, create a class instance,
 * run it, then call Release. The fn functions and NavPageServiceHelper run directly in the test's
 * own domain.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using lanleRa.PelroTec.Connectors.WebService;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class ScriptingTests
    {
        // The script domain as DestinationBase.RemoteFactory makes it, rooted where the scripting
        // part (Scripting) sits.
        static RemoteLoaderFactory ScriptDomainFactory()
        {
            // ApplicationBase is the test's own folder, so the new domain resolves
            // lanleRa.PelroTec.RemoteLoader and the engine assemblies from the same place the test
            // runner loaded them.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            var domain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, setup);
            // CreateInstanceAndUnwrap builds the factory inside the new domain and hands back a
            // proxy, so every later Create call and Invoke crosses the domain boundary.
            return (RemoteLoaderFactory)domain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
        }

        // The script namespaces InstallNamespaces gives a new setup: namespace, assembly.
        static readonly string[,] InstallNamespaces =
        {
            { "System", "System" }, { "System.IO", "System" }, { "System.Windows.Forms", "System.Windows.Forms" },
            { "System.Data", "System.Data" }, { "System.Data.SqlClient", "System.Data" }, { "System.Xml", "System.Xml" },
            { "lanleRa.PelroTec.Engine", "lanleRa.PelroTec.Engine" }, { "lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader" }
        };

        // The constructor arguments of DestinationBase.CompileAssembly, its Namespaces and
        // ReferencedAssemblies built from the setup namespaces as it builds them.
        static IRemoteInterface Compile(AssemblyOptions option, List<KeyValuePair<string, string>> mapLines, List<ColumnBase> columns, List<TaskBase> tasks, string region = "North")
        {
            // Namespaces and references are parallel lists: entry i of each comes from row i of
            // InstallNamespaces, with ".dll" added to the assembly name, for example
            // System.Data.SqlClient paired with System.Data.dll.
            var namespaces = new List<string>();
            var references = new List<string>();
            for (int i = 0; i < InstallNamespaces.GetLength(0); i++)
            {
                namespaces.Add(InstallNamespaces[i, 0]);
                references.Add(InstallNamespaces[i, 1] + ".dll");
            }
            // The single global variable Region starts as "North" unless a test passes another
            // value, so scripts that read Region see that value unless they assign it themselves.
            return ScriptDomainFactory().Create(new object[]
            {
                new List<GlobalVariable> { new GlobalVariable { Name = "Region", Value = region } },
                namespaces, references, option, null, new List<string>(), Map.ScriptOptions.CSharp,
                mapLines, "return string.Empty;", columns, tasks
            });
        }

        [Fact]
        public void CalculatedColumnRunsInScriptDomain()
        {
            // Calculated column names are upper case, as the column screen leaves them.
            var column = new CalculationColumn { Name = "TOTAL", Code = "return fn.CONCATENATE2(Region, \"-7\");" };
            // One map line is compiled under the key "Sales Line1", with a copy of the column
            // rather than the column object the test later calls GetColumnValue on.
            var executer = Compile(AssemblyOptions.List,
                new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Sales Line1", "return true;") },
                new List<ColumnBase> { column.CopyColumn() }, new List<TaskBase>());
            // The compiler's error string is the assertion message, so a failing build shows the
            // script errors instead of a bare false.
            Assert.True((bool)executer.Invoke("GetCompiled", null), Convert.ToString(executer.Invoke("GetErrorString", new object[] { })));

            // The instance name "Sales__Line1" and the parameter's line name "Sales Line-1" are
            // the exact forms this test passes; the asserted value shows they reach the compiled
            // column.
            executer.Invoke("CreateClassInstance", new object[] { "Sales__Line1" });
            var parameter = new MapLineParameter(new MapLine { TechnicalName = "Sales Line-1" });
            // No data row and an empty tenant name are passed, because the script reads only the
            // Region global, not the row.
            var value = column.GetColumnValue(parameter, null, executer, new List<KeyValuePair<string, object>>(), string.Empty);

            // CONCATENATE2 joins the global's value "North" with "-7", giving "North-7".
            Assert.Equal("North-7", value);
            executer.Invoke("Release", null);
        }

        /// <summary>
        /// The two cases hold a backslash path with embedded double quotes and a plain quoted word,
        /// which are the characters that must survive being placed inside script source.
        /// </summary>
        [Theory]
        [InlineData(@"C:\Data\""North""")]
        [InlineData(@"say ""hi""")]
        public void GlobalVariableWithPathAndQuotesKeepsItsValue(string region)
        {
            // A global variable's value goes into the script source as a string literal.
            var column = new CalculationColumn { Name = "TOTAL", Code = "return Region;" };
            // The region argument becomes the value of the Region global, so the script's "return
            // Region;" must hand back exactly that text.
            var executer = Compile(AssemblyOptions.List,
                new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Sales Line1", "return true;") },
                new List<ColumnBase> { column.CopyColumn() }, new List<TaskBase>(), region);
            Assert.True((bool)executer.Invoke("GetCompiled", null), Convert.ToString(executer.Invoke("GetErrorString", new object[] { })));

            executer.Invoke("CreateClassInstance", new object[] { "Sales__Line1" });
            var parameter = new MapLineParameter(new MapLine { TechnicalName = "Sales Line-1" });
            var value = column.GetColumnValue(parameter, null, executer, new List<KeyValuePair<string, object>>(), string.Empty);

            // Equality with the raw input shows that neither the backslashes nor the quotes were
            // changed or dropped.
            Assert.Equal(region, value);
            executer.Invoke("Release", null);
        }

        [Fact]
        public void PreTaskScriptRunsUnderEngineNameAndSetsGlobal()
        {
            // The task assigns Region, so reading it back proves the script changed a global
            // variable.
            var task = new TaskScript { TaskType = TaskBase.TaskTypes.MapPre, TaskName = "Load", Code = "Region = \"South\"; return true;" };
            // PreTasks compiles only the tasks, so this build has no map lines and no columns.
            var executer = Compile(AssemblyOptions.PreTasks, new List<KeyValuePair<string, string>>(), new List<ColumnBase>(), new List<TaskBase> { task.CopyTask() });
            Assert.True((bool)executer.Invoke("GetCompiled", null), Convert.ToString(executer.Invoke("GetErrorString", new object[] { })));

            // DestinationBase runs pre-tasks in PreTaskCode as type + "_" + TaskName, then reads
            // the globals back with GetVariable.
            executer.Invoke("CreateClassInstance", new object[] { "PreTaskCode" });
            // The method name is the enum's name joined to the task name, here "MapPre_Load"; the
            // result is converted to bool because Invoke returns an object.
            Assert.True(Convert.ToBoolean(executer.Invoke("ExecuteClassInstanceMethod", new object[] { "PreTaskCode", TaskBase.TaskTypes.MapPre + "_" + task.TaskName, "true" })));
            // Region started as "North" in Compile, so reading "South" here shows the task's
            // assignment is kept in the PreTaskCode instance.
            Assert.Equal("South", Convert.ToString(executer.Invoke("GetVariable", new object[] { "PreTaskCode", "Region" })));
            executer.Invoke("Release", null);
        }

        [Fact]
        public void ScriptHelperLibraryConvertsOctalAndProperCase()
        {
            // 100 is 144 in octal; only the letter after each space is raised; MOD by zero throws; a
            // short phone extension is kept.
            var column = new CalculationColumn { Name = "TOTAL", Code = "string m; try { m = fn.MOD(7, 0).ToString(); } catch (DivideByZeroException) { m = \"none\"; } return fn.DEC2OCT(100).ToString() + \"|\" + fn.PROPER(\"anna banana\") + \"|\" + m + \"|\" + fn.USPHONENUMBERFORMAT(\"555-123-4567 x12\");" };
            // All four helper calls sit in one script, joined with "|", so a single compile and a
            // single invocation check them all.
            var executer = Compile(AssemblyOptions.List,
                new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Sales Line1", "return true;") },
                new List<ColumnBase> { column.CopyColumn() }, new List<TaskBase>());
            Assert.True((bool)executer.Invoke("GetCompiled", null), Convert.ToString(executer.Invoke("GetErrorString", new object[] { })));

            executer.Invoke("CreateClassInstance", new object[] { "Sales__Line1" });
            var parameter = new MapLineParameter(new MapLine { TechnicalName = "Sales Line-1" });
            var value = column.GetColumnValue(parameter, null, executer, new List<KeyValuePair<string, object>>(), string.Empty);

            // The third part is "none" only when MOD(7, 0) throws DivideByZeroException inside the
            // script and the catch replaces its value.
            Assert.Equal("144|Anna Banana|none|(555) 123-4567 x12", value);
            executer.Invoke("Release", null);
        }

        [Fact]
        public void RestScriptsOfTwoObjectsInOneDomainEachRunTheirOwn()
        {
            // As RestHelper makes them: one script domain, arguments main, value, language,
            // namespaces, assemblies, global variables and input; both instances created.
            var factory = ScriptDomainFactory();
            // Both scripts share one namespace and reference list and one factory, which means one
            // domain.
            var namespaces = new List<string> { "System", "lanleRa.PelroTec.RemoteLoader" };
            var references = new List<string> { "System.dll", "lanleRa.PelroTec.RemoteLoader.dll" };
            // The first three arguments are the main script, an empty value script and the
            // language, as the comment above lists them; "= @\"a\"" and "= @\"b\"" differ only in
            // their input.
            var first = factory.CreateRest(new object[] { "return \"first\";", string.Empty, "csharp", namespaces, references, new List<GlobalVariable>(), "= @\"a\"" });
            var second = factory.CreateRest(new object[] { "return \"second\";", string.Empty, "csharp", namespaces, references, new List<GlobalVariable>(), "= @\"b\"" });
            // Only the second script's compile is checked here; the first one's correctness shows
            // up in its own returned value below.
            Assert.True((bool)second.Invoke("GetCompiled", null), Convert.ToString(second.Invoke("GetErrorString", null)));
            first.Invoke("CreateRestClassInstance", new object[] { "__Rest_Processing" });
            // Both instances use the same class name "__Rest_Processing", so only separate
            // compiled assemblies keep their code apart.
            second.Invoke("CreateRestClassInstance", new object[] { "__Rest_Processing" });

            // The scripts run in reverse order of creation, so if the second compile had replaced
            // the first, the later call would also return "second".
            Assert.Equal("second", second.Invoke("ExecuteRestClassInstanceMethod", new object[] { "__Rest_Processing", "processMain", string.Empty }));
            Assert.Equal("first", first.Invoke("ExecuteRestClassInstanceMethod", new object[] { "__Rest_Processing", "processMain", string.Empty }));
        }

        [Fact]
        public void EngineFunctionsCountAcrossYearAndRoundFindAndStripPlainValues()
        {
            // DAYS360 on a 30-day-month calendar: (2024-2023)*360 + (1-12)*30 + (30-30) = 360 -
            // 330 + 0 = 30 days.
            Assert.Equal(30, fn.DAYS360(new DateTime(2023, 12, 30), new DateTime(2024, 1, 30)));
            // 10 is already a multiple of 5, so FLOOR leaves it at 10; CEILING of 0 stays 0 for
            // the same reason.
            Assert.Equal(10m, fn.FLOOR(10m, 5m));
            // 64 is 1*8^2 + 0*8 + 0, so its octal digits read 100.
            Assert.Equal(100m, fn.DEC2OCT(64m));
            Assert.Equal(0m, fn.CEILING(0m, 5m));
            // A zero divisor makes FLOOR and MOD throw rather than return a value.
            Assert.Throws<DivideByZeroException>(() => fn.FLOOR(7m, 0m));
            Assert.Throws<DivideByZeroException>(() => fn.MOD(7m, 0m));
            // FIND returns -1 when the text is not found.
            Assert.Equal(-1, fn.FIND("abc", "z"));
            // Position 0 is the first character, so only the leading "a" is replaced and the
            // remaining "bcabc" is kept.
            Assert.Equal("Xbcabc", fn.REPLACEB("abcabc", 0, "X"));
            // Removing the "Co." suffix leaves the space in front of it, giving "Costco ".
            Assert.Equal("Costco ", fn.STRIPCOMPANYNAME("Costco Co."));
            // STRIPPHONENUMBER keeps only the ten digits and returns them as a long.
            Assert.Equal(5551234567L, fn.STRIPPHONENUMBER("(555) 123-4567"));
            Assert.Equal("(555) 123-4567", fn.USPHONENUMBERFORMAT("(555) 123-4567"));
            Assert.Equal("(555) 123-4567 Ext12", fn.USPHONENUMBERFORMAT("555-123-4567 x12"));
        }

        // A SOAP service description, as a web service's ?wsdl page serves it.
        const string Wsdl = @"<?xml version=""1.0"" encoding=""utf-8""?>
<wsdl:definitions xmlns:wsdl=""http://schemas.xmlsoap.org/wsdl/"" xmlns:soap=""http://schemas.xmlsoap.org/wsdl/soap/"" xmlns:s=""http://www.w3.org/2001/XMLSchema"" xmlns:tns=""http://tempuri.org/"" targetNamespace=""http://tempuri.org/"">
  <wsdl:types>
    <s:schema elementFormDefault=""qualified"" targetNamespace=""http://tempuri.org/"">
      <s:element name=""GetCountry""><s:complexType><s:sequence><s:element minOccurs=""0"" maxOccurs=""1"" name=""code"" type=""s:string"" /></s:sequence></s:complexType></s:element>
      <s:element name=""GetCountryResponse""><s:complexType><s:sequence><s:element minOccurs=""0"" maxOccurs=""1"" name=""GetCountryResult"" type=""s:string"" /></s:sequence></s:complexType></s:element>
    </s:schema>
  </wsdl:types>
  <wsdl:message name=""GetCountrySoapIn""><wsdl:part name=""parameters"" element=""tns:GetCountry"" /></wsdl:message>
  <wsdl:message name=""GetCountrySoapOut""><wsdl:part name=""parameters"" element=""tns:GetCountryResponse"" /></wsdl:message>
  <wsdl:portType name=""CountrySoap""><wsdl:operation name=""GetCountry""><wsdl:input message=""tns:GetCountrySoapIn"" /><wsdl:output message=""tns:GetCountrySoapOut"" /></wsdl:operation></wsdl:portType>
  <wsdl:binding name=""CountrySoap"" type=""tns:CountrySoap"">
    <soap:binding transport=""http://schemas.xmlsoap.org/soap/http"" />
    <wsdl:operation name=""GetCountry""><soap:operation soapAction=""http://tempuri.org/GetCountry"" style=""document"" /><wsdl:input><soap:body use=""literal"" /></wsdl:input><wsdl:output><soap:body use=""literal"" /></wsdl:output></wsdl:operation>
  </wsdl:binding>
  <wsdl:service name=""Country""><wsdl:port name=""CountrySoap"" binding=""tns:CountrySoap""><soap:address location=""http://127.0.0.1/Country.asmx"" /></wsdl:port></wsdl:service>
</wsdl:definitions>";

        [Fact]
        public void WebServiceProxyListsMethodsFromWsdl()
        {
            // The port is picked at random between 18000 and 18999 so that separate runs are less
            // likely to clash over the same address.
            var port = 18000 + new Random().Next(1000);
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            // The background thread answers every request with the WSDL above until the listener
            // closes; closing makes GetContext throw, and the two catch blocks let the thread end
            // quietly.
            var serving = new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var context = listener.GetContext();
                        var body = Encoding.UTF8.GetBytes(Wsdl);
                        context.Response.ContentType = "text/xml";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            serving.Start();
            try
            {
                // As the data source setup screen creates it: url, ignore WSDL errors,
                // credentials, proxy assembly path (none: in memory).
                var helper = ScriptDomainFactory().CreateWebProxy(new object[] { string.Format("http://127.0.0.1:{0}/Country.asmx?wsdl", port), false, false, string.Empty, string.Empty, string.Empty });
                // The WSDL declares one operation, GetCountry, on the CountrySoap port type, and
                // its result element is of type s:string, which is reported as System.String.
                var methods = (IList<WebServiceMethod>)helper.Invoke("GetWebServiceMethods", null);

                var method = Assert.Single(methods);
                Assert.Equal("CountrySoap", method.EndpointName);
                Assert.Equal("GetCountry", method.MethodName);
                Assert.Equal("System.String", method.MethodReturnType);
            }
            finally
            {
                // Closing in finally stops the serving thread and frees the port even when an
                // assertion above fails.
                listener.Close();
            }
        }

        // A NAV page proxy as the WSDL import makes it: ReadMultiple takes the page's filters.
        public enum NavCustomer_Fields { No, City }
        /// <summary>
        /// The filter shape pairs a field enum with criteria text; NavPageServiceHelper builds
        /// these from the service's ReadMultiple signature.
        /// </summary>
        public class NavCustomer_Filter { public NavCustomer_Fields Field { get; set; } public string Criteria { get; set; } }
        public class NavCustomer { }
        /// <summary>
        /// ReadMultiple is never called in this file, so it only returns null.
        /// </summary>
        public class NavCustomer_Service { public NavCustomer[] ReadMultiple(NavCustomer_Filter[] filter, string bookmarkKey, int setSize) { return null; } }

        [Fact]
        public void NavPageViewFiltersAreReadWithOrWithoutSorting()
        {
            var helper = new lanleRa.PelroTec.Scripting.NavPageServiceHelper(new NavCustomer_Service());
            // The same WHERE clause is tried with and without a leading SORTING clause; both must
            // give the same filter.
            foreach (var view in new[] { "SORTING(No) WHERE(City=FILTER(Leeds))", "WHERE(City=FILTER(Leeds))" })
            {
                // Exactly one filter comes back: "City" is converted to the enum member and the
                // text inside FILTER() becomes the criteria.
                var filter = (NavCustomer_Filter)Assert.Single(helper.GetFiltersFromView(view));
                Assert.Equal(NavCustomer_Fields.City, filter.Field);
                Assert.Equal("Leeds", filter.Criteria);
            }
        }
    }
}
