/*
 * Compiles a REST processing script into an in-memory class and calls its methods by name. The
 * constructor stores the main script, field script, language and result initializer, then builds
 * at once: a language-specific assembly model gets one class, __Rest_Processing, holding
 * processMain, a _result field and processValue, and the model goes to the inherited
 * CompileAssembly. Created instances are kept in a static list keyed by full type name and shared
 * by every object of this class. Execute and Clear use only an instance created from the object's
 * own compiled assembly, so Create must come first on the same object.
 */
namespace lanleRa.PelroTec.Scripting
{
    using lanleRa.PelroTec.Engine;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public class RestScriptingAssembly : DynamicAssemblyBase
    {
        private string _mainScript;

        private string _fieldScript;

        private string _language;

        private string _result;

        private const string _namespace = "lanleRa.PelroTec.REST.Scripting";

        /// <summary>
        /// Shared by all objects. Keys are the namespace plus the class name, so duplicate keys can
        /// exist. Execute and Clear take the earliest entry with that key whose instance comes from
        /// this object's compiled assembly.
        /// </summary>
        private static List<KeyValuePair<string, object>> instances = new List<KeyValuePair<string, object>>(); 

        public RestScriptingAssembly(string main, string field, string language, List<string> namespaces, List<string> references, List<GlobalVariable> globalVariables, string result) : base(globalVariables, namespaces, references)
        {
            _mainScript = main;
            _fieldScript = field;
            _language = language;
            _result = result;
            // The scripts are compiled during construction; callers have no separate build step.
            this.BuildAssembly();
        }

        public void BuildAssembly()
        {
            var assembly = this.CreateAssembly();
            var cls = assembly.AddClass("__Rest_Processing");
            // string.Empty is the return emitted after the script body, reached only when the
            // script falls through without returning first.
            cls.AddFunction("processMain", _mainScript, "string.Empty");
            // Fields are emitted before functions whatever the add order. _result is pasted right
            // after the field name, so it must be an initializer such as = "x" or empty.
            cls.AddField("_result", _result, "string");
            cls.AddFunction("processValue", _fieldScript, "string.Empty");
            this.CompileAssembly(assembly);
        }

        public static bool RestInstanceExists(string className)
        {
            try
            {
                // Builds the same key the other members use, e.g. __Rest_Processing becomes
                // lanleRa.PelroTec.REST.Scripting.__Rest_Processing.
                return instances.Any(t => t.Key == $"{_namespace}.{className}");
            }
            catch (Exception ex)
            {
                throw new DynamicAssemblyException(ex.Message, ex.InnerException)
                {
                    PelroTecMessage = "Failed to determine if the required assembly instance exists."
                };
            }
        }

        public void CreateRestClassInstance(string className)
        {
            try
            {
                // The full name must match a class built into the assembly that the base class
                // exposes.
                var obj = this.Assembly.CreateInstance($"{_namespace}.{className}");
                // Calling this twice for one name adds a second entry; lookups keep finding the
                // first one.
                instances.Add(new KeyValuePair<string, object>($"{_namespace}.{className}", obj));
            }
            catch (Exception ex)
            {
                throw new DynamicAssemblyException(ex.Message, ex.InnerException)
                {
                    PelroTecMessage = $"Failed to create instance of {className}"
                };
            }
        }

        public void ClearRestClassInstance(string className)
        {
            try
            {
                // Removes only the earliest matching entry of this object's assembly. When none
                // exists, First throws, and the empty catch turns the call into a no-op.
                var instanceToRemove = instances.Where(t => t.Key == $"{_namespace}.{className}" && t.Value.GetType().Assembly == this.Assembly).First();
                instances.Remove(instanceToRemove);
            }
            catch (Exception)
            {
            }
        }

        public object ExecuteRestClassInstanceMethod(string className, string method, string defaultReturn)
        {
            try
            {
                // Starts from the caller's fallback so that a null result still yields text.
                object response = defaultReturn;
                var parameters = new object[]{ };
                try
                {
                    // InvokeMember wraps an exception thrown by the script, and its inner
                    // exception carries the generated label, e.g. Calculation column : processMain
                    // : followed by the script's message.
                    var objInstance = instances.Where(t => t.Key == $"{_namespace}.{className}" && t.Value.GetType().Assembly == this.Assembly).First().Value;
                    response = objInstance.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, objInstance, parameters);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.InnerException?.Message ?? ex.Message, ex);
                }
                // A null result falls back to defaultReturn. The reply is always text, so a script
                // returning 42 yields "42".
                if (response == null)
                    response = defaultReturn;
                return response.ToString();
            }
            catch (Exception ex)
            {
                throw new DynamicAssemblyException(ex.Message, ex.InnerException)
                {
                    PelroTecMessage = $"Failed to execute method {method}"
                };
            }
        }

        /// <summary>
        /// Same as the overload above, but passes the caller's arguments, which the generated
        /// params object[] Parameters receives.
        /// </summary>
        public object ExecuteRestClassInstanceMethod(string className, string method, string defaultReturn, object[] parameters)
        {
            try
            {

                object response = defaultReturn;
                try
                {
                    var objInstance = instances.Where(t => t.Key == $"{_namespace}.{className}" && t.Value.GetType().Assembly == this.Assembly).First().Value;
                    response = objInstance.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, objInstance, parameters);
                }
                catch (Exception ex)
                {

                    throw new Exception(ex.InnerException?.Message ?? ex.Message, ex);
                }
                if (response == null)
                    response = defaultReturn;
                return response.ToString();
            }
            catch (Exception ex)
            {
                throw new DynamicAssemblyException(ex.Message, ex.InnerException)
                {
                    PelroTecMessage = $"Failed to execute method {method}"
                };
            }
        }

        /// <summary>
        /// Chooses the model by the exact language string, "csharp" or "visualbasic". Every class
        /// it compiles lands under lanleRa.PelroTec.REST.Scripting.
        /// </summary>
        private AssemblyBase CreateAssembly()
        {
            AssemblyBase result = null;

            if (_language == "csharp")
            {
                result = new CSharpAssembly(_namespace, this.IncludeNameSpaces, this.ReferencedAssemblies);
            }
            else if (_language == "visualbasic")
            {
                result = new VBAssembly(_namespace, this.IncludeNameSpaces, this.ReferencedAssemblies);
            }

            return result;
        }
    }
}
