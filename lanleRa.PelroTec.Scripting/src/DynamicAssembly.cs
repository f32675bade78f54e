/*
 * Turns a map's restriction code, calculation columns, constants, global variables and task
 * scripts into generated VB or C# classes, which are compiled once in the constructor and then
 * driven by the host through reflection. The constructor picks one build method by
 * AssemblyOptions. Each build method fills an AssemblyBase with classes, fields and functions,
 * appends a fixed helper-function library, and passes it to CompileAssembly, which keeps either
 * the assembly or the error text. The host then checks GetCompiled or GetErrorString, creates
 * instances by class name, sets their fields and invokes their methods. Instances sit in one
 * static list, shared across the application domain, until Release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CSharp;
using System.IO;
using System.CodeDom.Compiler;
using System.Security.Policy;
using System.Reflection;
using System.Windows;
using lanleRa.PelroTec.Connectors.Nav;
using System.Windows.Forms;
using lanleRa.PelroTec.RemoteLoader;
using lanleRa.PelroTec.Engine;
using static lanleRa.PelroTec.Engine.Map;

namespace lanleRa.PelroTec.Scripting
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a host in another application domain works with it
    /// through a proxy, and every call below crosses that boundary. Arguments and results such as
    /// object arrays, TreeNode lists and MethodInfo are marshalled across it. The compiled script
    /// assembly is held here, in the domain where this object lives, not in the caller's domain.
    /// </summary>
    [Serializable]
    public class DynamicAssembly : MarshalByRefObject, IRemoteInterface
    {
        /// <summary>
        /// Column name/type pairs used only by BuildAssemblyWithColumn, where each pair becomes a
        /// field. It stays null when the constructor receives null. That builder iterates it
        /// without a check, so the Cancel option needs a non-null list.
        /// </summary>
        List<KeyValuePair<string, string>> _columns;
        /// <summary>
        /// Chooses both the code generator in CreateAssembly and the helper library in
        /// FunctionString. Only VisualBasic and CSharp are handled; any other value makes
        /// CreateAssembly return null.
        /// </summary>
        ScriptOptions _language;
        /// <summary>
        /// One entry per generated map-line class. The key names the class and its restriction
        /// function, and the value is the restriction code compiled into that function.
        /// </summary>
        List<KeyValuePair<string, string>> _mapLines;
        /// <summary>
        /// All map columns. The builders filter them by runtime type, so global constants, data
        /// source columns and calculation columns each produce different members.
        /// BuildDocumentTasksAssembly uses nearly all of them when a task reads source fields.
        /// </summary>
        List<ColumnBase> _mapColumns;
        /// <summary>
        /// Code compiled into the DestinationDefinition function that every map-line class receives
        /// in BuildAssembly and BuildAssemblyWithColumn.
        /// </summary>
        String _destinationDefinition;
        /// <summary>
        /// Task definitions. The task builders keep only those whose runtime type name is exactly
        /// TaskScript and sort them into functions by TaskType.
        /// </summary>
        List<TaskBase> _mapTasks;
        /// <summary>
        /// Selects the build path in the constructor and, inside BuildTasksAssembly, which task
        /// class is generated.
        /// </summary>
        AssemblyOptions _assemblyOptions;
        /// <summary>
        /// Assembly from the last successful compile; CreateClassInstance creates types from it. It
        /// is null when compilation failed and after Release, so instance creation then fails.
        /// </summary>
        Assembly _assembly;
        /// <summary>
        /// Builder whose compile succeeded; GetCompiled and GetErrorString read its Compiled flag.
        /// It is assigned only together with _assembly, so it stays null after a failed compile.
        /// </summary>
        AssemblyBase _assemblyCompiled;
        /// <summary>
        /// Namespace imports, handed unchanged to the VB or C# builder.
        /// </summary>
        List<string> _includedNamespaces;
        /// <summary>
        /// Assembly references, handed unchanged to the builder. The helper library names
        /// SqlConnection without qualification, so the generated compilation has to import and
        /// reference the namespace that declares it.
        /// </summary>
        List<string> _referencedAssemblies;
        /// <summary>
        /// Connection names. Every build path adds each one as a string field initialized to empty
        /// text, so scripts can refer to it and the host can assign it through SetVariable. A name
        /// repeated here, or equal to a global variable name, would declare the same field twice
        /// and fail compilation.
        /// </summary>
        List<string> _defaultConnections;
        /// <summary>
        /// Global variables, emitted as string fields by the ClassBase overload of
        /// SetGlobalVariables.
        /// </summary>
        List<GlobalVariable> _globalVariables;
        /// <summary>
        /// Compiler error text from the last failed CompileAssembly; it is null until a compile
        /// fails.
        /// </summary>
        String _errorString;
        /// <summary>
        /// Static, so one list is shared by every DynamicAssembly in the application domain. Keys
        /// are "namespace.class" and values are the created objects. Add never checks for an
        /// existing key, so duplicates can accumulate, and every lookup uses First, which returns
        /// the oldest entry. Release sets the list to null, after which every method that reads it
        /// fails.
        /// </summary>
        static List<KeyValuePair<string, object>> instances = new List<KeyValuePair<string, object>>();
        /// <summary>
        /// Namespace of every generated class. It is prefixed to class names both when creating and
        /// when looking up instances, so class PreTaskCode is stored under this value plus
        /// ".PreTaskCode".
        /// </summary>
        private const string _nameSpace = "lanleRa.PelroTec.Scripting";        
               

       /// <summary>
       /// Stores every input and compiles at once, so construction costs a full compile. Compile
       /// failures do not throw; they land in _errorString, so callers must check GetCompiled
       /// before creating instances. An exception still escapes for an unsupported language, or for
       /// a null list that the chosen builder iterates.
       /// </summary>
       public DynamicAssembly(List<GlobalVariable> variables, List<string> namespaces,
           List<string> references, AssemblyOptions taskOption, List<KeyValuePair<string, string>> columns, 
           List<string> defaultConnections, ScriptOptions language, 
           List<KeyValuePair<string, string>> mapLines, string destinationDefinition,
           List<ColumnBase> mapColumns, List<TaskBase> mapTasks)
        {
            _globalVariables = variables;
            _includedNamespaces = namespaces;
            _referencedAssemblies = references;
            _assemblyOptions = taskOption;
            _defaultConnections = defaultConnections;
            _language = language;
            _mapLines = mapLines;
            _mapColumns = mapColumns;
            _destinationDefinition = destinationDefinition;
            _mapTasks = mapTasks;

            // A null columns argument leaves _columns null rather than replacing it with an empty
            // list.
            if (columns != null)
            {
                _columns = columns;
            }

            // Cancel builds map-line classes from the explicit _columns list, and Function builds
            // them from data source columns. The three task options share BuildTasksAssembly, and
            // any other option value falls to the helper-only build.
            switch (_assemblyOptions)
            {
                case AssemblyOptions.Function:
                    BuildAssembly();
                    break;
                case AssemblyOptions.Cancel:
                    BuildAssemblyWithColumn();
                    break;
                case AssemblyOptions.TaskBefore:
                case AssemblyOptions.TaskAfter:
                case AssemblyOptions.TaskDocument:
                    BuildTasksAssembly();
                    break;
                default:
                    BuildFunctionOnly();
                    break;
            }
        }
                

        /// <summary>
        /// TaskBefore and TaskAfter get their own classes; anything else, including a non-task
        /// option, produces DocumentTaskCode. Because this method is public it can run again after
        /// construction. A successful rebuild replaces _assembly, while instances already in the
        /// static list keep their old types.
        /// </summary>
        public void BuildTasksAssembly()
        {
            if (_assemblyOptions == AssemblyOptions.TaskBefore)
            {
                BuildTasksBeforeAssembly();
            }
            else if (_assemblyOptions == AssemblyOptions.TaskAfter)
            {
                BuildTasksAfterAssembly();
            }
            else
            {
                BuildDocumentTasksAssembly();
            }
        }


        /// <summary>
        /// Generates one class per map line and then compiles once. Each class gets constants, data
        /// source fields, global variables, connection fields, a restriction function,
        /// DestinationDefinition and one function per calculation. Every class receives a full copy
        /// of the column members, so each can run on its own. For example, key "Sales Line" yields
        /// class Sales__Line with function Sales__Line_Restrictions, and the host must use that
        /// converted name when creating the instance.
        /// </summary>
        public void BuildAssembly()
        {
            #region Build Assembly
            AssemblyBase assemblyBase =  CreateAssembly(_language);

            // One class per map line. With an empty _mapLines no class is generated, and only the
            // helper library is compiled.
            foreach (KeyValuePair<string, string> valuelist in _mapLines)
            {
                // Spaces become double underscores to form the class name. The same replacement
                // feeds the restriction function name below, so the two stay in step.
                ClassBase classBase = assemblyBase.AddClass(valuelist.Key.Replace(" ", "__"));
                // GetType() == typeof(...) matches the exact type only, so a subclass of
                // GlobalConstantColumn would not be picked up here.
                foreach (ColumnBase cc in _mapColumns.Where(w => w.GetType() == typeof(GlobalConstantColumn)))
                {
                    GlobalConstantColumn c = cc as GlobalConstantColumn;
                    // The field name is "const" plus the trimmed, upper-cased column name with
                    // inner spaces turned into underscores. For example, " tax rate " with value 5
                    // gives constTAX_RATE, initialized to the text "5". The value is always
                    // emitted as a quoted string literal, escaped for the script language.
                    classBase.AddField("const" + cc.Name.Trim().ToUpper().Replace(" ", "_"), String.Format("=\"{0}\"", EscapeConstant(c.ReturnValue)), "string");
                }

                // The Where keeps only exact DataSourceColumn instances, so the foreach's implicit
                // cast to DataSourceColumn always succeeds.
                foreach (DataSourceColumn dsc in _mapColumns.Where(w => w.GetType() == typeof(DataSourceColumn)))
                {
                    // Source columns become fields named "_" plus the trimmed upper-case name.
                    // Each takes the column's own Type and has no initializer. SetVariable's
                    // upper-case fallback finds these fields when the host passes a lower-case
                    // name.
                    classBase.AddField("_" + dsc.Name.Trim().ToUpper(), String.Empty, dsc.Type);
                }

                // Global variables are added after the column fields. A variable whose name equals
                // a generated field name would declare it twice.
                SetGlobalVariables(classBase);

                // Connection fields start as empty text, and the host can assign them through
                // SetVariable before running code that reads them.
                foreach (String connectionName in _defaultConnections)
                {
                    classBase.AddField(connectionName, "=\"\"", "string");
                }

                // Restriction functions get "true" as third argument, like the task functions,
                // whereas DestinationDefinition and calculation functions get "string.Empty".
                classBase.AddFunction(valuelist.Key.Replace(" ", "__") + "_Restrictions", valuelist.Value, "true");

                // Every map-line class receives an identical DestinationDefinition function, so
                // each instance can evaluate it independently.
                classBase.AddFunction("DestinationDefinition", _destinationDefinition, "string.Empty");

                // Each calculation column adds a function named "_" plus the trimmed upper-case
                // name, holding the column's code. It also adds a string field named "__" plus the
                // raw name, untrimmed and in its original case. For example, column Total gives
                // function _TOTAL and field __Total, so the function and field never share a name.
                foreach (CalculationColumn cfc in _mapColumns.Where(w => w.GetType() == typeof(CalculationColumn)))
                {
                    classBase.AddFunction("_" + cfc.Name.Trim().ToUpper(), cfc.Code, "string.Empty");
                    classBase.AddField("__" + cfc.Name, String.Empty, "string");
                }
            }

            // OptionalCode carries the helper library, FunctionAttribute and class fn, into the
            // same compilation, so map code can call fn.ABS and the rest.
            assemblyBase.OptionalCode = FunctionString();

            // Compiles and records the outcome; a failure is left in _errorString rather than
            // thrown.
            CompileAssembly(assemblyBase);
            #endregion
        }

        /// <summary>
        /// This is the Cancel-option variant of BuildAssembly with three differences. Class names
        /// keep the map line key unchanged. Data fields come from the explicit _columns pairs
        /// instead of DataSourceColumns. Connection fields are added last.
        /// </summary>
        public void BuildAssemblyWithColumn()
        {
            #region Build Assembly
            AssemblyBase assemblyBase = CreateAssembly(_language);

            foreach (KeyValuePair<string, string> valuelist in _mapLines)
            {

                // The class name is taken verbatim from the key, and the restriction function
                // below uses the same unconverted key.
                ClassBase classBase = assemblyBase.AddClass(valuelist.Key);
                foreach (ColumnBase cc in _mapColumns.Where(w => w.GetType() == typeof(GlobalConstantColumn)))
                {
                    GlobalConstantColumn c = cc as GlobalConstantColumn;
                    classBase.AddField("const" + cc.Name.Trim().ToUpper().Replace(" ", "_"),
                    "=\"" + EscapeConstant(c.ReturnValue) + "\"", "string");
                }
                // Field names are "_" plus the key exactly as given, with the pair's value as
                // type. Unlike the upper-cased DataSourceColumn names in BuildAssembly, they keep
                // their case, so SetVariable's upper-case fallback only helps when the key is
                // already upper case.
                foreach (KeyValuePair<string, string> dsc in _columns)
                {
                    classBase.AddField("_" + dsc.Key, String.Empty, dsc.Value);
                }


                SetGlobalVariables(classBase);

                classBase.AddFunction(valuelist.Key + "_Restrictions", valuelist.Value, "true");

                classBase.AddFunction("DestinationDefinition", _destinationDefinition, "string.Empty");

                foreach (CalculationColumn cfc in _mapColumns.Where(w => w.GetType() == typeof(CalculationColumn)))
                {
                    classBase.AddFunction("_" + cfc.Name.Trim().ToUpper(), cfc.Code, "string.Empty");
                    classBase.AddField("__" + cfc.Name, String.Empty, "string");
                }

                // Connection fields come after the calculation members in this builder; the order
                // of member declarations does not change what compiles.
                foreach (String connectionName in _defaultConnections)
                {
                    classBase.AddField(connectionName, "=\"\"", "string");
                }
            }
            assemblyBase.OptionalCode = FunctionString();

            CompileAssembly(assemblyBase);
            #endregion
        }

        /// <summary>
        /// Compiles just the helper library plus one class, giving the host an assembly with the fn
        /// helpers and nothing map-specific.
        /// </summary>
        public void BuildFunctionOnly()
        {
            #region Build Assembly
            AssemblyBase assemblyBase = CreateAssembly(_language);

            // The class gets no members here, but the host can still create an instance of it
            // under the name "_functions".
            assemblyBase.AddClass("_functions");

            assemblyBase.OptionalCode = FunctionString();

            CompileAssembly(assemblyBase);
            #endregion
        }

        /// <summary>
        /// True only after a compile that produced an assembly; a failed compile never sets
        /// _assemblyCompiled, so the result stays false. Release does not reset that field, so this
        /// can still report true afterwards.
        /// </summary>
        public bool GetCompiled()
        {
            try
            {
                if (_assemblyCompiled != null && _assemblyCompiled.Compiled)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Every public method wraps failures the same way. The caught exception's message
                // and inner exception are copied into a DynamicAssemblyException, and a fixed
                // PelroTecMessage is added. The caught exception itself is not attached, only
                // its inner exception.
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = "Could not retrieve compilation status.";
                throw e;
            }
        }

        /// <summary>
        /// Returns empty text when the recorded compile succeeded, and the stored compiler error
        /// text otherwise. _assemblyCompiled is assigned only on success, so both failing branches
        /// return _errorString.
        /// </summary>
        public String GetErrorString()
        {
            try
            {
                if (_assemblyCompiled != null)
                {
                    if (!_assemblyCompiled.Compiled)
                    {
                        return _errorString;
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
                else
                {
                    return _errorString;
                }
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = "Failed to retrieve compilation error message.";
                throw e;
            }
        }

        /// <summary>
        /// Static check against the shared list, so it answers for instances created by any
        /// DynamicAssembly in this application domain, not only this one.
        /// </summary>
        public static bool InstanceExists(string className)
        {
            try
            {
                // Builds the same "namespace.class" key as CreateClassInstance; every lookup
                // depends on the two formats staying identical.
                return instances.Any(t => t.Key == string.Format("{0}.{1}", _nameSpace, className));
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = "Failed to determine if the required assembly instance exists.";
                throw e;
            }
        }

        /// <summary>
        /// Creates the namespace-qualified type from the compiled assembly through its public
        /// parameterless constructor and appends it to the shared list. Calling it twice for one
        /// name adds a second entry, and lookups keep using the first. If compilation failed,
        /// _assembly is null and the wrapped error surfaces here.
        /// </summary>
        public void CreateClassInstance(string className)
        {
            try
            {
                // Assembly.CreateInstance returns null rather than throwing when no type has that
                // name.
                object classInstance = _assembly.CreateInstance(string.Format("{0}.{1}", _nameSpace, className));
                // The key is stored even when the instance is null, so InstanceExists then reports
                // true for a name with no usable object.
                instances.Add(new KeyValuePair<string, object>(string.Format("{0}.{1}", _nameSpace, className), classInstance));
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = String.Format("Failed to create instance of {0}", className);
                throw e;
            }
        }

        /// <summary>
        /// Removes the first entry for the name. With duplicates, one call removes only one of
        /// them.
        /// </summary>
        public void ClearClassInstance(string className)
        {
            try
            {
                // First throws when nothing matches, and the empty catch below turns that into a
                // no-op. The same applies after Release.
                KeyValuePair<string, object> item = instances.Where(t => t.Key == string.Format("{0}.{1}", _nameSpace, className)).First();
                instances.Remove(item);
            }
            catch
            {
                
            }
        }
                
        /// <summary>
        /// Calls a parameterless method on the named instance by reflection and returns its result
        /// as text. When the method returns null, defaultReturn is used instead; a void method also
        /// yields null from InvokeMember and so returns defaultReturn. For example, a restriction
        /// function returning false yields "False".
        /// </summary>
        public object ExecuteClassInstanceMethod(string className, string method, string defaultReturn)
        {
            try
            {
                object ans = defaultReturn;
                // An empty argument array selects the parameterless overload of the method name.
                object[] parameters = new object[] { };
                try
                {
                    object classInstance = instances.Where(t => t.Key == string.Format("{0}.{1}", _nameSpace, className)).First().Value;
                    // Reflection wraps any exception thrown inside the script method in a
                    // TargetInvocationException. The catch on the next line unwraps it, so the
                    // script's own message becomes the reported one.
                    ans = classInstance.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, classInstance, parameters);
                }
                catch(Exception ex) { throw new Exception(ex.InnerException.Message); }

                if (ans == null)
                {
                    ans = defaultReturn;
                }
                // ToString makes the result text even though the declared return type is object.
                // Numbers and dates come back formatted with the current culture of this domain's
                // thread.
                return ans.ToString();
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = String.Format("Failed to execute method {0}", method);
                throw e;
            }
        }

        /// <summary>
        /// Same as the parameterless overload but passes the given arguments. Reflection chooses
        /// among methods of that name by the runtime types of the array elements. Each element must
        /// already have a matching parameter type, because no text-to-number conversion happens.
        /// </summary>
        public object ExecuteClassInstanceMethod(string className, string method, string defaultReturn, object[] parameters)
        {
            try
            {
                object ans = defaultReturn;

                try
                {
                    object classInstance = instances.Where(t => t.Key == string.Format("{0}.{1}", _nameSpace, className)).First().Value;

                    ans = classInstance.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, classInstance, parameters);
                }
                catch (Exception ex) { throw new Exception(ex.InnerException.Message); }

                if (ans == null)
                {
                    ans = defaultReturn;
                }
                return ans.ToString();
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = String.Format("Failed to execute method {0}", method);
                throw e;
            }
        }

        /// <summary>
        /// Assigns a value to a field of the named instance. The exact name is tried first through
        /// InvokeMember with SetField, and only values[0] is ever stored. If that fails, the
        /// upper-cased name is tried with FieldInfo.SetValue, so "_custnmbr" reaches generated
        /// field "_CUSTNMBR". If both attempts fail, the first exception is rethrown and then
        /// wrapped.
        /// </summary>
        public void SetVariable(string className, string variableName, object[] values)
        {
            try
            {
                // The instance lookup sits outside the inner try, so a missing instance goes
                // straight to the wrapping catch rather than to the upper-case fallback.
                object classInstance = instances.Where(t => t.Key == string.Format("{0}.{1}", _nameSpace, className)).First().Value;

                try
                {
                    // SetField needs a single-element array and a value assignable to the field's
                    // type. A decimal field needs a decimal, not its text.
                    classInstance.GetType().InvokeMember(variableName, BindingFlags.SetField, null, classInstance, values,
                        null, null, null);
                }
                catch (Exception ex)
                {
                    try
                    {
                        classInstance.GetType().GetField(variableName.ToUpper()).SetValue(classInstance, values[0]);
                    }
                    catch (Exception) 
                    { 
                        // Rethrows the exact-name error rather than the fallback's, so the message
                        // refers to the name as the caller gave it.
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = String.Format("Failed to set variable {0}", variableName);
                throw e;
            }
        }

        /// <summary>
        /// Applies each name/value pair in list order, using the same exact-name-then-upper-case
        /// rule as SetVariable. The first pair that fails aborts the loop, and pairs before it stay
        /// assigned.
        /// </summary>
        public void SetVariablesFromList(string className, List<KeyValuePair<string, object>> values)
        {
            try
            {
                // A missing instance fails here before any value is set.
                object classInstance = instances.Where(t => t.Key == string.Format("{0}.{1}", _nameSpace, className)).First().Value;

                foreach (KeyValuePair<string, object> kvp in values)
                {
                    SetGlobalVariables(classInstance, kvp.Key, kvp.Value);
                }
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = String.Format("Failed to set variables in class {0}", className);
                throw e;
            }
        }
        
        /// <summary>
        /// Reads a field with the same two-step lookup as SetVariable: exact name first,
        /// upper-cased name second. The stored value is returned as is, boxed when it is a value
        /// type.
        /// </summary>
        public object GetVariable(string className, string variableName) 
        {
            try
            {
                object classInstance = instances.Where(t => t.Key == string.Format("{0}.{1}", _nameSpace, className)).First().Value;

                try
                {
                    return classInstance.GetType().InvokeMember(variableName, BindingFlags.GetField, null, classInstance, null);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Upper-case retry mirroring SetVariable; a request for "_custnmbr" reads
                        // field "_CUSTNMBR".
                        return classInstance.GetType().GetField(variableName.ToUpper()).GetValue(classInstance);
                    }
                    catch 
                    {
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = String.Format("Failed to get value for variable {0}", variableName);
                throw e;
            }
        }
        
        /// <summary>
        /// Builds one tree node per public static method of the named instance's type. The label is
        /// "fn." plus the method name, such as fn.ABS, and the tooltip lists description,
        /// parameters and return type. Every listed method must carry a custom attribute with a
        /// public Description field; otherwise indexing or the field lookup throws and the whole
        /// call fails.
        /// </summary>
        public IList<TreeNode> GetPredefinedScriptFunctions(string className)
        {
            IList<TreeNode> nodes = new List<TreeNode>();
            try
            {
                KeyValuePair<string, object> instance = instances.Where(t => t.Key == string.Format("{0}.{1}", _nameSpace, className)).First();
                // Public static methods only, so instance members of the type are not listed.
                MethodInfo[] methods = instance.Value.GetType().GetMethods(BindingFlags.Static | BindingFlags.Public);

                foreach (MethodInfo method in methods)
                {
                    TreeNode node = new TreeNode("fn." + method.Name);
                    String description = String.Empty;
                    // Takes the first custom attribute without checking its type. In the helper
                    // library each method carries exactly one, FunctionAttribute.
                    Object attribute = method.GetCustomAttributes(false)[0];

                    // Description is read by name through reflection because FunctionAttribute is
                    // declared inside the generated code, and no compile-time type for it exists
                    // here.
                    description += "Description : " +
                        attribute.GetType().InvokeMember("Description",
                        BindingFlags.GetField, null, attribute, null) + System.Environment.NewLine;

                    description += "Parameters : ";

                    List<KeyValuePair<string, string>> methodparameters = new List<KeyValuePair<string, string>>();
                    // For ABS the tooltip reads "Description : Returns the absolute value of a
                    // decimal", then "Parameters : ", an indented "Decimal NumericSourceValue"
                    // line, and "Returns : Decimal". Type names are short CLR names such as
                    // Decimal and String.
                    foreach (ParameterInfo parameter in method.GetParameters())
                    {
                        description += System.Environment.NewLine + "    " +
                            parameter.ParameterType.Name + " " + parameter.Name;
                        methodparameters.Add(new KeyValuePair<string, string>(parameter.Name, parameter.ParameterType.Name));
                    }
                    description += System.Environment.NewLine;
                    description += "Returns : " + method.ReturnType.Name;

                    node.ToolTipText = description;
                    // The Tag layout is positional: index 0 is the method name, 1 the return type
                    // name, and 2 the list of parameter name/type pairs.
                    node.Tag = new object[] { method.Name, method.ReturnType.Name, methodparameters };
                    nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = "Failed to get predefined script functions";
                throw e;
            }
            // Reached only when every method was processed; a failure on any one method discards
            // the whole list.
            return nodes;
        }

        /// <summary>
        /// Returns the public method of that name from the instance's type, or null when none
        /// exists. An overloaded name makes GetMethod throw an ambiguity error, which is reported
        /// as the wrapped failure.
        /// </summary>
        public MethodInfo GetMethodInfo(string className, string methodName)
        {
            try
            {
                KeyValuePair<string, object> instance = instances.Where(t => t.Key == string.Format("{0}.{1}", _nameSpace, className)).First();
                return instance.Value.GetType().GetMethod(methodName);
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = "Failed to get predefined script function method info";
                throw e;
            }
        }
                                      
        
        /// <summary>
        /// Empties and drops the static instance list, which affects every DynamicAssembly in this
        /// application domain, and forgets the compiled assembly. Afterwards lookups,
        /// InstanceExists and CreateClassInstance fail through the null list, while
        /// ClearClassInstance silently does nothing. This must therefore be the last instance
        /// operation in the domain.
        /// </summary>
        public void Release()
        {
            try
            {
                // The null check makes a second Release skip the list while still clearing
                // _assembly.
                if (instances != null)
                {
                    instances.Clear();
                    instances = null;
                }

                _assembly = null;
            }
            catch (Exception ex)
            {
                DynamicAssemblyException e = new DynamicAssemblyException(ex.Message, ex.InnerException);
                e.PelroTecMessage = "Failed to release script instances";
                throw e;
            }
        }


        /// <summary>
        /// Calls a method of this object by name with the given arguments, giving remote callers
        /// late-bound access. For example, Invoke("GetCompiled", null) returns the boxed boolean.
        /// Exceptions from the target arrive wrapped in TargetInvocationException, because nothing
        /// here unwraps them.
        /// </summary>
        public object Invoke(string lcMethod, object[] parameters)
        {
            return this.GetType().InvokeMember(lcMethod, BindingFlags.InvokeMethod, null, this, parameters);
        }

        /// <summary>
        /// Setting the initial lease time to zero gives the remoted object an infinite lease, so
        /// remoting never disconnects it for inactivity. It lives until its application domain
        /// unloads or it is disconnected explicitly.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            System.Runtime.Remoting.Lifetime.ILease lease =
                (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();

            // Lease times can only be changed while the lease is still in its Initial state, hence
            // the check.
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        /// <summary>
        /// Generates class PreTaskCode with global variables, connection fields and one function
        /// per MapPre task script. Each function is named "MapPre_" plus the task name, so task
        /// LoadRates becomes MapPre_LoadRates. Task names are inserted unchanged, so they must
        /// already be valid identifiers and unique within the MapPre group.
        /// </summary>
        private void BuildTasksBeforeAssembly()
        {
            AssemblyBase assemblyBase = CreateAssembly(_language);
            ClassBase classBase = assemblyBase.AddClass("PreTaskCode");

            SetGlobalVariables(classBase);

            // Only MapPre tasks belong here; map post and document tasks are compiled
            // by the other two builders.
            foreach (TaskBase taskBase in _mapTasks.Where(w => w.TaskType == TaskBase.TaskTypes.MapPre))
            {
                // Matches the runtime type name exactly, so only TaskScript itself contributes
                // code, and other task kinds are skipped.
                if (taskBase.GetType().Name == "TaskScript")
                {
                    // Code is trimmed before insertion, and "true" is passed as third argument, as
                    // for every task and restriction function.
                    classBase.AddFunction(
                        String.Format("{0}_{1}", TaskBase.TaskTypes.MapPre, ((TaskScript)taskBase).TaskName), ((TaskScript)taskBase).Code.Trim(),
                        "true");
                }
            }
            foreach (String connectionName in _defaultConnections)
            {
                classBase.AddField(connectionName, "=\"\"", "string");
            }

            assemblyBase.OptionalCode = FunctionString();

            CompileAssembly(assemblyBase);
        }
        
        /// <summary>
        /// Generates class AfterTaskCode with functions for both MapPostSuccess and MapPostFailure task
        /// scripts. The prefixes MapPostSuccess_ and MapPostFailure_ keep a task name that appears in both
        /// groups from producing two identical functions.
        /// </summary>
        private void BuildTasksAfterAssembly()
        {
            AssemblyBase assemblyBase = CreateAssembly(_language);
            ClassBase classBase = assemblyBase.AddClass("AfterTaskCode");

            SetGlobalVariables(classBase);

            foreach (TaskBase taskBase in _mapTasks.Where(w => w.TaskType == TaskBase.TaskTypes.MapPostSuccess))
            {
                if (taskBase.GetType().Name == "TaskScript")
                {
                    classBase.AddFunction(
                        TaskBase.TaskTypes.MapPostSuccess.ToString() + "_" + taskBase.TaskName, ((TaskScript)taskBase).Code.Trim(),
                        "true");
                }
            }

            // MapPostFailure tasks share this class with MapPostSuccess tasks, so one AfterTaskCode instance
            // serves both stages.
            foreach (TaskBase taskBase in _mapTasks.Where(w => w.TaskType == TaskBase.TaskTypes.MapPostFailure))
            {
                if (taskBase.GetType().Name == "TaskScript")
                {
                    classBase.AddFunction(
                        TaskBase.TaskTypes.MapPostFailure.ToString() + "_" + taskBase.TaskName, ((TaskScript)taskBase).Code.Trim(),
                        "true");
                }
            }
            foreach (String connectionName in _defaultConnections)
            {
                classBase.AddField(connectionName, "=\"\"", "string");
            }

            assemblyBase.OptionalCode = FunctionString();

            CompileAssembly(assemblyBase);
        }

        /// <summary>
        /// Generates class DocumentTaskCode with DocumentPre_, DocumentPostSuccess_ and DocumentPostFailure_ functions for task
        /// scripts of those types, added in that order. If any of them is flagged UsesSourceFields,
        /// string fields for the map's columns are added too. Task code can then read source values
        /// that the host sets through SetVariable.
        /// </summary>
        private void BuildDocumentTasksAssembly()
        {
            AssemblyBase assemblyBase = CreateAssembly(_language);
            ClassBase classBase = assemblyBase.AddClass("DocumentTaskCode");

            SetGlobalVariables(classBase);

            // Becomes true as soon as any included task script reads source fields; one flagged
            // task is enough to add the column fields for all of them.
            Boolean usesSourceFields = false;

            // DocumentPre, DocumentPostSuccess and DocumentPostFailure tasks share one class, and the stage prefixes keep equal task
            // names apart, such as DocumentPre_Load and DocumentPostFailure_Load.
            foreach (TaskBase taskBase in _mapTasks.Where(w => w.TaskType == TaskBase.TaskTypes.DocumentPre))
            {                
                if (taskBase.GetType().Name == "TaskScript")
                {
                    if (((TaskScript)taskBase).UsesSourceFields)
                    {
                        usesSourceFields = true;
                    }
                    classBase.AddFunction(String.Format("{0}_{1}", TaskBase.TaskTypes.DocumentPre, taskBase.TaskName), ((TaskScript)taskBase).Code.Trim(),
                        "true");
                }
            }

            foreach (TaskBase taskBase in _mapTasks.Where(w => w.TaskType == TaskBase.TaskTypes.DocumentPostSuccess))
            {
                if (taskBase.GetType().Name == "TaskScript")
                {
                    if (((TaskScript)taskBase).UsesSourceFields)
                    {
                        usesSourceFields = true;
                    }
                    classBase.AddFunction(String.Format("{0}_{1}", TaskBase.TaskTypes.DocumentPostSuccess, taskBase.TaskName), ((TaskScript)taskBase).Code.Trim(),
                        "true");
                }
            }

            foreach (TaskBase taskBase in _mapTasks.Where(w => w.TaskType == TaskBase.TaskTypes.DocumentPostFailure))
            {
                if (taskBase.GetType().Name == "TaskScript")
                {
                    if (((TaskScript)taskBase).UsesSourceFields)
                    {
                        usesSourceFields = true;
                    }
                    classBase.AddFunction(String.Format("{0}_{1}", TaskBase.TaskTypes.DocumentPostFailure, taskBase.TaskName), ((TaskScript)taskBase).Code.Trim(),
                        "true");
                }
            }
            if(usesSourceFields)
            {
                foreach(ColumnBase cb in _mapColumns)
                {
                    // Local constant, list and date columns are left out, and the is-checks also
                    // exclude their subclasses. Every other column becomes a string field named
                    // "_" plus the trimmed upper-case name, initialized to empty text, whatever
                    // its type was in BuildAssembly. Column custnmbr gives "_CUSTNMBR".
                    if(!(cb is LocalConstantColumn) && !(cb is ListColumn) && !(cb is DateColumn))
                        classBase.AddField("_" + cb.Name.Trim().ToUpper(), "= \"\"", "string");
                }
            }
            // Connection fields are added whether or not any task uses source fields.
            foreach (string connectionName in _defaultConnections)
            {
                 classBase.AddField(connectionName, "=\"\"", "string");
            }

            assemblyBase.OptionalCode = FunctionString();

            CompileAssembly(assemblyBase);
        }

        private string EscapeConstant(string value)
        {
            value = value ?? string.Empty;
            return _language == ScriptOptions.CSharp ? value.Replace("\\", "\\\\").Replace("\"", "\\\"") : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Returns the VB or C# builder, each given the shared namespace, imports and references.
        /// Any other language returns null, and the caller's first AddClass then throws a
        /// NullReferenceException.
        /// </summary>
        private AssemblyBase CreateAssembly(ScriptOptions option)
        { 
           AssemblyBase assemblyBase = null;
            if (option == ScriptOptions.VisualBasic)
            {
                assemblyBase = new VBAssembly(_nameSpace, _includedNamespaces, _referencedAssemblies);
            }
            else if(option == ScriptOptions.CSharp)
            {
                assemblyBase = new CSharpAssembly(_nameSpace, _includedNamespaces, _referencedAssemblies);
            }
           return assemblyBase;
        }

        /// <summary>
        /// On success the assembly and its builder are stored; on failure only the error text is
        /// stored. Success is judged by a non-null Assembly, not by the Compiled flag that
        /// GetCompiled reads later. A failed rebuild leaves an earlier successful assembly in
        /// place.
        /// </summary>
        private void CompileAssembly(AssemblyBase assemblyBase)
        { 
            assemblyBase.Compile();
            if (assemblyBase.Assembly != null)
            {
                _assembly = assemblyBase.Assembly;
                _assemblyCompiled = assemblyBase;
            }
            else
            {
                _errorString = assemblyBase.ErrorString;
            }
        }

        /// <summary>
        /// Picks the helper library in the same language as the generated classes, since both go
        /// into one compilation. Other languages get no library.
        /// </summary>
        private string FunctionString()
        {
            if (_language == ScriptOptions.VisualBasic)
            {
                return VBFunctionString();
            }
            else if (_language == ScriptOptions.CSharp)
            {
                return CSharpFunctionString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Emits each global variable as a string field whose initializer is its value in quotes,
        /// escaped for the script language, whatever the value represents. For example, Region
        /// with value West becomes field Region initialized to "West".
        /// </summary>
        private void SetGlobalVariables(ClassBase classBase)
        {
            foreach (GlobalVariable gv in _globalVariables)
            {
                classBase.AddField(gv.Name, string.Format("=\"{0}\"", EscapeConstant(gv.Value)), "string");
            }
        }
        
        /// <summary>
        /// Runtime counterpart of the overload above: assigns a value to a field of that name on a
        /// live instance. The exact name is tried first and the upper-cased name second, and the
        /// first error is rethrown if both fail.
        /// </summary>
        private void SetGlobalVariables(object instance, string variable, object value)
        {
            try
            {
                // The value goes in a one-element array because that is the argument form SetField
                // expects from InvokeMember.
                instance.GetType().InvokeMember(variable, BindingFlags.SetField, null, instance, new object[] { value },
                        null, null, null);
            }
            catch(Exception ex)
            {
                try
                {
                    instance.GetType().GetField(variable.ToUpper()).SetValue(instance, value);
                }
                catch(Exception)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns VB source for FunctionAttribute, whose public Description field documents each
        /// helper, and class fn, whose Shared functions form the spreadsheet-style library that map
        /// code calls as fn.NAME. GetPredefinedScriptFunctions relies on every public static method
        /// here carrying exactly this attribute. FALSE, TRUE, MOD, Date and Double are bracketed
        /// because they are VB keywords. The VB FORMATACCOUNTNUMBER returns the last ACTINDX read,
        /// 0 when no row matches, and lets database errors propagate.
        /// </summary>
        private static string VBFunctionString()
        {
            // In this literal each doubled quote becomes one quote in the emitted source. Worked
            // examples: CEILING(7, 5) returns 10 and CEILING(0, 5) 0, while FLOOR(7, 5) returns
            // 5. MOD(17, 5) stops at 20 and returns 2. DEC2OCT(10) returns 12, and HEX2OCT("1F")
            // goes through 31 to 37. TEXTPART("abcdef", 2, 3) counts from 1 and returns "bcd".
            // PAD("ab", 5, 8) pads to total widths, giving three spaces, "ab" and three spaces.
            // REPLACEB("abcdef", 2, "XY") replaces the tail "cdef", giving "abXY". ISNA accepts
            // four spellings of N/A.
            return @"

Class FunctionAttribute
    Inherits Attribute
    Public Description As String

    Public Sub New(ByVal description__1 As String)
        Description = description__1

    End Sub
End Class

Public Class fn

    <FunctionAttribute(""Returns the absolute value of a decimal"")> _
    Public Shared Function ABS(ByVal NumericSourceValue As Decimal) As Decimal
        Return Math.Abs(NumericSourceValue)
    End Function

    <FunctionAttribute(""Rounds a number up to the nearest multiple of a specified significance."")> _
    Public Shared Function CEILING(ByVal NumericSourceField As Decimal, ByVal MultipleAmount As Decimal) As Decimal
        Return Math.Ceiling(NumericSourceField / MultipleAmount) * MultipleAmount
    End Function

    <FunctionAttribute(""Returns a character that corresponds to the supplied ASCII code."")> _
    Public Shared Function CHARACTER(ByVal NumericSourceField As Integer) As Char
        Return Convert.ToChar(NumericSourceField)
    End Function

    <FunctionAttribute(""Returns a numeric code representing the first character of the supplied string."")> _
    Public Shared Function CODE(ByVal SourceField As String) As Integer

        Dim FirstChar As Char = Convert.ToChar(SourceField.Substring(0, 1))

        Return Convert.ToInt32(FirstChar)

    End Function

    <FunctionAttribute(""Returns the computer name."")> _
    Public Shared Function COMPUTERNAME() As String
        Return System.Environment.MachineName.ToString()
    End Function

    <FunctionAttribute(""Join several text strings into one string"")> _
    Public Shared Function CONCATENATE2(ByVal Text1 As String, ByVal Text2 As String) As String
        Return Text1 + Text2
    End Function

    <FunctionAttribute(""Join several text strings into one string"")> _
    Public Shared Function CONCATENATE3(ByVal Text1 As String, ByVal Text2 As String, ByVal Text3 As String) As String
        Return Text1 + Text2 + Text3
    End Function

    <FunctionAttribute(""Converts the date to a different time zone according t standard UTC offsets"")> _
    Public Shared Function CONVERTDATETIME(ByVal [Date] As DateTime, ByVal FromUTCOffset As Integer) As DateTime
        Dim UTCDate As DateTime = [Date].ToUniversalTime()
        Return UTCDate.AddHours(Convert.ToDouble(FromUTCOffset))
    End Function

    <FunctionAttribute(""Gets the current date"")> _
    Public Shared Function CURRENTDATE() As DateTime
        Return DateTime.Now
    End Function

    <FunctionAttribute(""Converts date to Julian date."")> _
    Public Shared Function DATE2JULIANDATE(ByVal [Date] As DateTime) As Integer
        Return Convert.ToInt32([Date].ToOADate())
    End Function

    <FunctionAttribute(""Converts date to Julian date."")> _
    Public Shared Function TODAY() As Integer
        Return TOSERIAL(DateTime.Now)
    End Function

    <FunctionAttribute(""Add number of days to date"")> _
    Public Shared Function DAYADD(ByVal [Date] As DateTime, ByVal Days As Double) As DateTime
        Return [Date].AddDays(Days)
    End Function

    <FunctionAttribute(""Returns the number of days through the supplied date"")> _
    Public Shared Function DAYOFYEAR(ByVal [Date] As DateTime) As Integer
        Return [Date].DayOfYear
    End Function

    <FunctionAttribute(""Returns the days in specified date."")> _
    Public Shared Function DAYPART(ByVal [Date] As DateTime) As Integer
        Return [Date].Day
    End Function

    <FunctionAttribute(""Returns the number of days between two dates based on a 360-day year (twelve 30-day months"")> _
    Public Shared Function DAYS360(ByVal Date1 As DateTime, ByVal Date2 As DateTime) As Integer
        Dim days1 As Integer = (Date1.Year * 360) + (Date1.Month * 30) + Date1.Day
        Dim days2 As Integer = (Date2.Year * 360) + (Date2.Month * 30) + Date2.Day
        Return days2 - days1
    End Function

    <FunctionAttribute(""Returns the number of days between dates"")> _
    Public Shared Function DAYSBETWEENDATES(ByVal Date1 As DateTime, ByVal Date2 As DateTime) As Integer
        Dim length As TimeSpan = Date2 - Date1
        Return length.Days
    End Function

    <FunctionAttribute(""Converts a decimal number to hexidecimal number"")> _
    Public Shared Function DEC2HEX(ByVal DecimalNumber As String) As String
        Try
            Dim number As Integer = Integer.Parse(DecimalNumber)
            Return number.ToString(""x"")
        Catch
            Return ""0""
        End Try

    End Function

    <FunctionAttribute(""Converts a decimal number to octal number"")> _
    Public Shared Function DEC2OCT(ByVal DecimalNumber As Decimal) As Decimal
        If DecimalNumber < 8 Then
            Return DecimalNumber
        End If
        Dim remainder As Decimal = [MOD](DecimalNumber, 8)
        Return (10 * DEC2OCT((DecimalNumber - remainder) / 8)) + remainder
    End Function

    <FunctionAttribute(""Converts number to dollar amount and rounds to specified number of places."")> _
    Public Shared Function DOLLAR(ByVal Number As Decimal, ByVal DecimalPlaces As Integer) As String
        Return ""$"" & Math.Round(Number, DecimalPlaces)
    End Function

    <FunctionAttribute(""converts a timespan to minutes"")> _
    Public Shared Function DURATIONTOMINUTES(ByVal Span As TimeSpan) As Integer
        Return Span.Minutes + (60 * Span.Hours) + (1440 * Span.Days)
    End Function

    <FunctionAttribute(""Compares two strings for equality.  Comparison is case-sensitive."")> _
    Public Shared Function EXACTSTRINGCOMPARISON(ByVal String1 As String, ByVal String2 As String) As Boolean
        If String1 = String2 Then
            Return True
        Else
            Return False
        End If
    End Function

    <FunctionAttribute(""Returns false. Function requires trailing parenthesis."")> _
    Public Shared Function [FALSE]() As Boolean
        Return False
    End Function

    <FunctionAttribute(""Returns the extension of specified file."")> _
    Public Shared Function FILEEXTENSION(ByVal SourceField As String) As String
        Return System.IO.Path.GetExtension(SourceField)
    End Function

    <FunctionAttribute(""Returns the name of specified file."")> _
    Public Shared Function FILENAME(ByVal SourceField As String) As String
        Return System.IO.Path.GetFileNameWithoutExtension(SourceField)
    End Function

    <FunctionAttribute(""Returns the path of specified file."")> _
    Public Shared Function FILEPATH(ByVal SourceField As String) As String
        Return System.IO.Path.GetDirectoryName(SourceField)
    End Function

    <FunctionAttribute(""Returns first character position where a string first occurs within another string.  Search is case-sensitive."")> _
    Public Shared Function FIND(ByVal SourceField As String, ByVal SearchText As String) As Integer
        If SourceField.Contains(SearchText) Then
            Return SourceField.IndexOf(SearchText)
        Else
            Return -1
        End If
    End Function

    <FunctionAttribute(""Rounds a number to the supplied precision, formats the number in decimal format, and returns the result as text."")> _
    Public Shared Function FIXED(ByVal Number As Decimal, ByVal RoundAmt As Integer) As String
        Dim ans As Decimal = Math.Round(Number, RoundAmt)
        Return ans.ToString()
    End Function

    <FunctionAttribute(""Rounds a number down to the nearest multiple of a specified significance."")> _
    Public Shared Function FLOOR(ByVal NumericSourceField As Decimal, ByVal MultipleAmount As Decimal) As Decimal
        If MultipleAmount = 0 Then Throw New DivideByZeroException()
        Dim multiple As Decimal = MultipleAmount
        While multiple <= NumericSourceField
            multiple += MultipleAmount
        End While
        Return (multiple - MultipleAmount)
    End Function

    <FunctionAttribute(""Returns a string formatted according to instructions contained in a format expression."")> _
    Public Shared Function FORMAT(ByVal NumericSourceField As Decimal, ByVal FormatPattern As String) As String
        Return String.Format(FormatPattern, NumericSourceField)
    End Function

    <FunctionAttribute(""Gets the account index from the account number in table TWO..GL00105."")> _
    Public Shared Function FORMATACCOUNTNUMBER(ByVal AccountNumber As String, ByVal SqlConnectionString As String) As Integer
        Dim conn As New SqlConnection(SqlConnectionString)
        Try
            conn.Open()
            Dim strSQL As String = ""select * from GL00105 where ACTNUMST=@ACTNUMST""
            Dim DBCmd As New SqlCommand(strSQL, conn)
            DBCmd.Parameters.AddWithValue(""@ACTNUMST"", If(AccountNumber, String.Empty))
            Dim myDataReader As SqlDataReader
            myDataReader = DBCmd.ExecuteReader()

            Dim returnAccountNumber As Integer

            While myDataReader.Read()
                returnAccountNumber = Convert.ToInt32(myDataReader(""ACTINDX""))
            End While

            Return returnAccountNumber
        Finally
            conn.Close()
        End Try
    End Function

    <FunctionAttribute(""Formats a given account number as defined in tables sy00300 and sy01500"")> _
    Public Shared Function FORMATACCOUNTNUMBERSTRING(ByVal Account_Number As String, ByVal Database As String, ByVal SqlConnectionString As String) As String
        Dim errorlevel As Integer = 0
        Dim conn As SqlConnection = Nothing
        Try
            conn = New SqlConnection(SqlConnectionString)
            conn.Open()
            errorlevel += 1
            '0
            'Get number of rows.
            Dim rowcount As Integer = 0
            Dim strSQL As String = ""select SGMTNUMB from SY00300""
            Dim DBCmd As New SqlCommand(strSQL, conn)
            Dim myDataReader As SqlDataReader = DBCmd.ExecuteReader()
            While myDataReader.Read()
                rowcount += 1
            End While
            myDataReader.Close()
            errorlevel += 1
            '1
            ' Get number of characters per section.
            Dim accNum As Integer() = New Integer(rowcount - 1) {}
            For i As Integer = 0 To rowcount - 1
                strSQL = ""select LOFSGMNT from SY00300 where SGMTNUMB ="" & (i + 1)
                DBCmd = New SqlCommand(strSQL, conn)
                myDataReader = DBCmd.ExecuteReader()
                While myDataReader.Read()
                    accNum(i) = Convert.ToInt32(myDataReader(""LOFSGMNT""))
                End While
                myDataReader.Close()
            Next

            errorlevel += 1
            '2
            ' Get the character used to separate sections.
            Dim seperator As String = """"
            strSQL = ""select ACSEGSEP from DYNAMICS.dbo.SY01500 where INTERID=@INTERID""
            DBCmd = New SqlCommand(strSQL, conn)
            DBCmd.Parameters.AddWithValue(""@INTERID"", If(Database, String.Empty))
            Dim myDataReader2 As SqlDataReader = DBCmd.ExecuteReader()

            myDataReader2.Read()

            seperator = Convert.ToString(myDataReader2(0))

            myDataReader2.Close()

            If seperator = String.Empty Then
                Throw New ArgumentOutOfRangeException()
            End If

            errorlevel += 1
            '3
            'Create formatted account string.
            Dim ans As String = """"
            Dim startIndex As Integer = 0

            For i As Integer = 0 To rowcount - 1
                ans += Account_Number.Substring(startIndex, accNum(i)) + seperator
                startIndex += accNum(i)
            Next
            If startIndex <> Account_Number.Length Then
                Throw New ArgumentOutOfRangeException()
            End If
            errorlevel += 1
            '4
            Return ans.Substring(0, ans.Length - seperator.Length)
        Catch ex As Exception
            Select Case errorlevel
                Case 0
                    Return ""Error:  Error connecting to Database.""
                Case 1
                    Return ""Error:  Error finding number of sections to separate Account Number into.""
                Case 2
                    Return ""Error:  Error finding character length of Account Number sections.""
                Case 3
                    Return ""Error:  Error finding character used to separate sections.  Verify Database Name.""
                Case 4
                    Return ""Error:  Error creating final Account Number.  Verify correct account number""
            End Select

            Return ex.Message
        Finally
            If conn IsNot Nothing Then
                conn.Close()
            End If
        End Try
    End Function

    <FunctionAttribute(""Given a datetime, returns the date portion only, with time set to 12:00 AM, as required by Dynamics GP"")> _
    Public Shared Function GPDATE(ByVal [date] As DateTime) As DateTime
        Dim NewDate As New DateTime([date].Year, [date].Month, [date].Day, 0, 0, 0)
        Return NewDate
    End Function

    <FunctionAttribute(""Given a datetime, returns the date portion only, with time set to 12:00 AM, as required by Dynamics GP"")> _
    Public Shared Function GPTIME(ByVal [date] As DateTime) As DateTime
        Dim NewDate As New DateTime(1900, 1, 1, [date].Hour, [date].Minute, [date].Second)
        Return NewDate
    End Function

    <FunctionAttribute(""Converts a hexadecimal number to decimal"")> _
    Public Shared Function HEX2DEC(ByVal Hex_Number As String) As Decimal
        Return Decimal.Parse(Convert.ToInt32(Hex_Number, 16).ToString())


    End Function

    <FunctionAttribute(""Converts a hexadecimal number to oct"")> _
    Public Shared Function HEX2OCT(ByVal Hex_Number As String) As String
        'converts hex to dec, then dec to oct
        Return DEC2OCT(Convert.ToDecimal(HEX2DEC(Hex_Number))).ToString()
    End Function

    <FunctionAttribute(""Returns the hour component of the specified time in 24-hour format"")> _
    Public Shared Function HOUR(ByVal [date] As DateTime) As Integer
        Return [date].Hour
    End Function

    <FunctionAttribute(""Rounds the specified number to the nearest integer."")> _
    Public Shared Function INT(ByVal NumericalSourceField As Decimal) As Decimal
        Return Math.Round(NumericalSourceField, 0)
    End Function

    <FunctionAttribute(""Returns a boolean value indicating whether the expresson can be converted to a date."")> _
    Public Shared Function ISDATE(ByVal [date] As String) As Boolean
        Try
            Convert.ToDateTime([date])
            Return True
        Catch
            Return False
        End Try
    End Function

    <FunctionAttribute(""Returns true if value is of zero length or all spaces"")> _
    Public Shared Function ISEMPTY(ByVal SourceField As String) As Boolean
        SourceField = SourceField.Trim()
        If SourceField.Length < 1 Then
            Return True
        End If
        Return False
    End Function

    <FunctionAttribute(""Determines if the specified expression is not available (N/A)."")> _
    Public Shared Function ISNA(ByVal Expression As String) As Boolean
        If Expression = ""N/A"" Or Expression = ""n/a"" Or Expression = ""N\A"" Or Expression = ""n\a"" Then
            Return True
        End If
        Return False
    End Function

    <FunctionAttribute(""Tells if the string is numeric."")> _
    Public Shared Function ISNUMERIC(ByVal SourceField As String) As Boolean
        Dim result As Double
        SourceField = SourceField.Trim()
        Dim ans As Boolean = [Double].TryParse(SourceField, result)
        If ans Then
            Return True
        Else
            Return False
        End If
    End Function
    <FunctionAttribute(""Determines whether the specified number is positive."")> _
    Public Shared Function ISPOSITIVE(ByVal NumericSourceField As Decimal) As Boolean
        If NumericSourceField > 0 Then
            Return True
        End If
        Return False
    End Function

    <FunctionAttribute(""Determines whether the specified object is a string."")> _
    Public Shared Function ISSTRING(ByVal SourceField As Object) As Boolean
        If SourceField.[GetType]().ToString() = ""System.String"" Then
            Return True
        End If
        Return False
    End Function

    <FunctionAttribute(""Returns the Left-most characters."")> _
    Public Shared Function LEFT(ByVal SourceField As String, ByVal Num_Chars As Integer) As String
        If Num_Chars > SourceField.Length Then
            Num_Chars = Convert.ToInt16(SourceField.Length)
        End If
        Return SourceField.Substring(0, Num_Chars)
    End Function

    <FunctionAttribute(""Returns the number of characters in the supplied string"")> _
    Public Shared Function LEN(ByVal SourceField As String) As Integer
        Return SourceField.Length
    End Function

    <FunctionAttribute(""Returns the number of characters of the specified_classesd."")> _
    Public Shared Function LENGTH(ByVal SourceField As String) As Integer
        Return SourceField.Length
    End Function

    <FunctionAttribute(""Converts the specified DateTime from the local timezone to UTC time,using the current windows Date & Time settings"")> _
    Public Shared Function LOCAL2UTC(ByVal [date] As DateTime) As DateTime
        Return [date].ToUniversalTime()
    End Function

    <FunctionAttribute(""Changes the characters in the specified string to lowercase characters. Numeric characters in the string are not changed"")> _
    Public Shared Function LOWER(ByVal SourceField As String) As String
        Return SourceField.ToLower()
    End Function

    <FunctionAttribute(""Returns the minute of the specified date"")> _
    Public Shared Function MINUTE(ByVal [Date] As DateTime) As Integer
        Return [Date].Minute
    End Function

    <FunctionAttribute(""Returns the remainder after dividing a number by a specified divisor."")> _
    Public Shared Function [MOD](ByVal NumericSourceField As Decimal, ByVal Devisor As Decimal) As Decimal
        If Devisor = 0 Then Throw New DivideByZeroException()
        Dim SumOfDivisor As Decimal = Devisor
        While SumOfDivisor <= NumericSourceField
            SumOfDivisor += Devisor
        End While
        Return NumericSourceField - (SumOfDivisor - Devisor)

    End Function

    <FunctionAttribute(""Gets the date for the last day of the month"")> _
    Public Shared Function LASTDAYOFMONTH(ByVal [Date] As DateTime) As DateTime
        Dim numdays As Integer = System.DateTime.DaysInMonth([Date].Year, [Date].Month)
        Dim NewDate As New DateTime([Date].Year, [Date].Month, numdays)
        Return NewDate
    End Function

    <FunctionAttribute(""add number of months to date"")> _
    Public Shared Function MONTHADD(ByVal [date] As DateTime, ByVal Months As Integer) As DateTime
        Return [date].AddMonths(Months)
    End Function

    <FunctionAttribute(""Returns the name of the specified month with or without abbreviation.  Abbreviate values are T or F."")> _
    Public Shared Function MONTHNAME(ByVal [Date] As DateTime, ByVal Abbreviate_T_F As String) As String
        Dim Months As String()
        Months = New String(12) {}
        Months(1) = ""January""
        Months(2) = ""February""
        Months(3) = ""March""
        Months(4) = ""April""
        Months(5) = ""May""
        Months(6) = ""June""
        Months(7) = ""July""
        Months(8) = ""August""
        Months(9) = ""September""
        Months(10) = ""October""
        Months(11) = ""November""
        Months(12) = ""December""

        Dim MonthsAbbreviate As String()
        MonthsAbbreviate = New String(12) {}
        MonthsAbbreviate(1) = ""Jan""
        MonthsAbbreviate(2) = ""Feb""
        MonthsAbbreviate(3) = ""Mar""
        MonthsAbbreviate(4) = ""Apr""
        MonthsAbbreviate(5) = ""May""
        MonthsAbbreviate(6) = ""Jun""
        MonthsAbbreviate(7) = ""Jul""
        MonthsAbbreviate(8) = ""Aug""
        MonthsAbbreviate(9) = ""Sept""
        MonthsAbbreviate(10) = ""Oct""
        MonthsAbbreviate(11) = ""Nov""
        MonthsAbbreviate(12) = ""Dec""

        If Abbreviate_T_F = ""T"" Then
            Return MonthsAbbreviate([Date].Month)
        Else
            Return Months([Date].Month)
        End If

    End Function

    <FunctionAttribute(""Returns the months in specified date."")> _
    Public Shared Function MONTHPART(ByVal [date] As DateTime) As Integer
        Return [date].Month
    End Function

    <FunctionAttribute(""Returns text of 'N/A', which represents 'Not Available'"")> _
Public Shared Function NA() As String
        Return ""N/A""
    End Function

    <FunctionAttribute(""If Number is positive or zero, return zero. If number is negative, returns the absolute value of the number."")> _
    Public Shared Function NEGATIVESOURCE(ByVal Numeric_SourceField As Double) As Double
        If Numeric_SourceField = 0 Then
            Return 0
        ElseIf Numeric_SourceField > 0 Then
            Return 0
        Else
            Return Numeric_SourceField * -1
        End If
    End Function

    <FunctionAttribute(""Converts an octal number to a decimal."")> _
    Public Shared Function OCT2DEC(ByVal Oct_Number As String) As Decimal
        Return Decimal.Parse(Convert.ToInt32(Oct_Number, 8).ToString())
    End Function

    <FunctionAttribute(""Converts an octal number to a decimal."")> _
    Public Shared Function OCT2HEX(ByVal Oct_Number As String) As String
        Return DEC2HEX(OCT2DEC(Oct_Number).ToString())
    End Function

    <FunctionAttribute(""Returns a string padded on the left or right with spaces."")> _
    Public Shared Function PAD(ByVal SourceField As String, ByVal Left_Pad As Integer, ByVal Right_Pad As Integer) As String
        SourceField = SourceField.PadLeft(Left_Pad)
        Return SourceField.PadRight(Right_Pad)
    End Function

    <FunctionAttribute(""If the number passed is positive, return number, else return 0."")> _
    Public Shared Function POSITIVESOURCE(ByVal Numeric_SourceField As Double) As Double
        If Numeric_SourceField = 0 Then
            Return 0
        ElseIf Numeric_SourceField > 0 Then
            Return Numeric_SourceField
        Else
            Return 0
        End If
    End Function

    <FunctionAttribute(""Returns the specified string in proper-case format."")> _
    Public Shared Function PROPER(ByVal SourceField As String) As String

        Dim cultureInfo As System.Globalization.CultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture
        Dim textInfo As System.Globalization.TextInfo = cultureInfo.TextInfo

        Return textInfo.ToTitleCase(SourceField.Trim())
    End Function

    <FunctionAttribute(""Raises a base to a specified power."")> _
    Public Shared Function RAISE(ByVal Base As Decimal, ByVal power As Decimal) As Decimal
        Return Convert.ToDecimal(Math.Pow(Convert.ToDouble(Base), Convert.ToDouble(power)))
    End Function

    <FunctionAttribute(""Returns a random number between zero and one."")> _
    Public Shared Function RAND() As Decimal
        SyncLock randomer
            Return Convert.ToDecimal(randomer.NextDouble)
        End SyncLock
    End Function

    Private Shared ReadOnly randomer As New Random()

    <FunctionAttribute(""Repeats a text string the specified number of times."")> _
    Public Shared Function REPEAT(ByVal SourceField As String, ByVal Number_Repeats As Integer) As String
        Dim ans As String = """"
        For i As Integer = 0 To Number_Repeats - 1
            ans += SourceField
        Next
        Return ans
    End Function

    <FunctionAttribute(""Replaces a specified text with another string of text."")> _
    Public Shared Function REPLACE(ByVal SourceField As String, ByVal Replaced_Text As String, ByVal New_Text As String) As String
        If SourceField.Contains(Replaced_Text) Then
            SourceField = SourceField.Replace(Replaced_Text, New_Text)
        End If
        Return SourceField
    End Function

    <FunctionAttribute(""Replaces text starting at a specified position."")> _
    Public Shared Function REPLACEB(ByVal SourceField As String, ByVal Start_Position As Integer, ByVal Replace_Text As String) As String
        'Dim old As String
        'If Start_Position > SourceField.Length Then
        '    Return SourceField

        'ElseIf (Start_Position + Replace_Text.Length) > SourceField.Length Then
        '    old = SourceField.Substring(Start_Position, SourceField.Length - Start_Position)
        'Else

        '    old = SourceField.Substring(Start_Position, Replace_Text.Length)
        'End If

        'If old = """" Then
        '    Return SourceField
        'End If

        Dim stringToReplace As String = SourceField.Substring(Start_Position, SourceField.Length - Start_Position)
        Return SourceField.Remove(Start_Position, stringToReplace.Length).Insert(Start_Position, Replace_Text)
    End Function

    <FunctionAttribute(""Returns the rightmost characters from a given string."")> _
    Public Shared Function RIGHT(ByVal SourceField As String, ByVal Num_Chars As Integer) As String
        If Num_Chars > SourceField.Length Then
            Num_Chars = Convert.ToInt16(SourceField.Length)
        End If
        Return SourceField.Substring(SourceField.Length - Num_Chars, Num_Chars)
    End Function

    <FunctionAttribute(""Rounds a specified number to a specified number of decimal places."")> _
    Public Shared Function ROUND(ByVal SourceField As Decimal, ByVal Num_Places As Integer) As Decimal
        Return Math.Round(SourceField, Num_Places)
    End Function

    <FunctionAttribute(""Rounds down a specified number to a specified number of decimal places."")> _
    Public Shared Function ROUNDDOWN(ByVal SourceField As Decimal, ByVal Num_Places As Integer) As Decimal
        SourceField = SourceField * (RAISE(10, Num_Places))
        SourceField = Math.Floor(SourceField)
        Return SourceField * (RAISE(10, (-1) * Num_Places))
    End Function

    <FunctionAttribute(""Rounds Up a specified number to a specified number of decimal places."")> _
    Public Shared Function ROUNDUP(ByVal SourceField As Decimal, ByVal Num_Places As Integer) As Decimal
        SourceField = SourceField * (RAISE(10, Num_Places))
        SourceField = Math.Ceiling(SourceField)
        Return SourceField * (RAISE(10, (-1) * Num_Places))
    End Function

    <FunctionAttribute(""Locates the position of the first character of a specified text string within another text string."")> _
    Public Shared Function SEARCH(ByVal SourceField As String, ByVal Search_Text As String) As Integer
        If SourceField.Contains(Search_Text) Then
            Return SourceField.IndexOf(Search_Text) + 1
        End If
        Return 0
    End Function

    <FunctionAttribute(""Returns the second that corresponds to the supplied date."")> _
    Public Shared Function SECOND(ByVal [Date] As DateTime) As Integer
        Return [Date].Second

    End Function

    <FunctionAttribute(""Returns a serial number for the supplied text representation of date in 'yyyy/mm/dd' format."")> _
Public Shared Function SERIALFROMTEXT(ByVal SourceField As String) As Integer
        Return TOSERIAL(New DateTime(Convert.ToInt32(SourceField.Substring(0, 4)), Convert.ToInt32(SourceField.Substring(5, 2)), Convert.ToInt32(SourceField.Substring(8, 2))))

        'int year = SourceField.Substring(0, 3);
        'int month = SourceField.Substring(5, 2);
        'int day = SourceField.Substring(
    End Function

    <FunctionAttribute(""Removes only the requested type of characters from the text string: 'alpha', 'numeric', 'punctuation', 'whitespace'"")> _
Public Shared Function STRIP(ByVal SourceField As String, ByVal Type As String) As String
        Dim charlist As String = """"
        Select Case Type
            Case ""alpha""
                charlist = ""abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ""
                Exit Select
            Case ""numeric""
                charlist = ""0123456789""
                Exit Select
            Case ""punctuation""
                charlist = ""@#$%&!?;,.""
                Exit Select
            Case ""whitespace""
                charlist = "" ""
                Exit Select
        End Select

       For Each bannedChar as Char In charlist.ToCharArray()
            SourceField = SourceField.Replace(bannedChar, String.Empty)
        Next
        Return SourceField
    End Function

    <FunctionAttribute(""Removes all punctuation and any words in following list:  Inc, Incorporated, Corp , Corporation, Co, Ltd,!, ., and ?."")> _
    Public Shared Function STRIPCOMPANYNAME(ByVal SourceField As String) As String
        Dim BannedStrings As String() = New String(8) {}
        BannedStrings(0) = ""!""
        BannedStrings(1) = "".""
        BannedStrings(2) = ""?""
        BannedStrings(3) = ""Incorporated""
        BannedStrings(4) = ""Inc""
        BannedStrings(5) = ""Corporation""
        BannedStrings(6) = ""Corp""
        BannedStrings(7) = ""Co""
        BannedStrings(8) = ""Ltd""


        For i As Integer = 0 To 8
            If i < 3 Then
                SourceField = SourceField.Replace(BannedStrings(i), """")
            Else
                SourceField = System.Text.RegularExpressions.Regex.Replace(SourceField, ""\b"" & BannedStrings(i) & ""\b"", """")
            End If
        Next
        Return SourceField
    End Function

    <FunctionAttribute(""Strips the phone number to numbers only."")> _
    Public Shared Function STRIPPHONENUMBER(ByVal Phone_Number As String) As String
        Dim newNumber As String = """"
        For i As Integer = 0 To Phone_Number.Length - 1
            If Char.IsNumber(Convert.ToChar(Phone_Number.Substring(i, 1))) Then
                newNumber += Phone_Number.Substring(i, 1)
            End If
        Next
        Return newNumber
    End Function

    <FunctionAttribute(""Returns the specified number of characters from a text string, beginning with specified start position."")> _
    Public Shared Function TEXTPART(ByVal SourceField As String, ByVal Start_Position As Integer, ByVal Num_chars As Integer) As String
        If Start_Position > SourceField.Length Then
            Return """"
        End If
        If Start_Position + Num_chars > SourceField.Length Then
            Num_chars = SourceField.Length - Start_Position + 1
        End If
        Return SourceField.Substring(Start_Position - 1, Num_chars)
    End Function

    <FunctionAttribute(""Converts date in serial number format to date format."")> _
    Public Shared Function TODATE(ByVal [Date] As Integer) As DateTime
        Dim YourDate As New DateTime(1900, 1, 1)
        Return YourDate.AddDays(Convert.ToDouble([Date]))
    End Function

    <FunctionAttribute("" Converts date to serial number."")> _
    Public Shared Function TOSERIAL(ByVal [Date] As DateTime) As Integer
        Dim beginning As New DateTime(1900, 1, 1)
        Return DAYSBETWEENDATES(beginning, [Date])
    End Function

    <FunctionAttribute(""Converts current date to serial number in a text format."")> _
    Public Shared Function TOSERIALSTRING(ByVal [date] As DateTime) As String
        Dim beginning As New DateTime(1900, 1, 1)
        Return DAYSBETWEENDATES(beginning, [date]).ToString()
    End Function

    <FunctionAttribute(""Removes spaces from the start and end of a string."")> _
    Public Shared Function TRIM(ByVal SourceField As String) As String
        Return SourceField.Trim()
    End Function

    <FunctionAttribute(""Returns true. Function requires trailing parenthesis."")> _
    Public Shared Function [TRUE]() As Boolean
        Return True
    End Function

    <FunctionAttribute(""Truncates the given number."")> _
    Public Shared Function TRUNC(ByVal NumericSourceField As Decimal) As Decimal
        Return Decimal.Truncate(NumericSourceField)
    End Function

    <FunctionAttribute(""Returns the text of specified string to uppercase letters."")> _
    Public Shared Function UPPER(ByVal SourceField As String) As String
        Return SourceField.ToUpper()
    End Function

    <FunctionAttribute(""Returns the username."")> _
    Public Shared Function USERNAME() As String
        Return System.Environment.UserName.ToString()
    End Function

    <FunctionAttribute(""Formats the numbers-only phone number into '(###) ###-#### x####' format."")> _
Public Shared Function USPHONENUMBERFORMAT(ByVal Phone_Number As String) As String
        Try
            Dim n As String = Convert.ToString(STRIPPHONENUMBER(Phone_Number))
            Dim ans As String = ""("" & n.Substring(0, 3) & "") "" & n.Substring(3, 3) & ""-"" & n.Substring(6, 4)
            If n.Length > 10 Then
                ans += "" x"" & n.Substring(10, Math.Min(4, n.Length - 10))
            End If
            Return ans
        Catch e As Exception
            Return """"
        End Try
    End Function

    <FunctionAttribute(""Converts the specified date from UTC time to local time."")> _
    Public Shared Function UTC2LOCAL(ByVal [date] As DateTime) As DateTime
        Return [date].ToLocalTime()
    End Function
    <FunctionAttribute(""Returns the specified text as a number."")> _
    Public Shared Function VALUE(ByVal SourceField As String) As Decimal
        Return Convert.ToDecimal(SourceField)
    End Function

    <FunctionAttribute(""Returns the day of week from the specified date."")> _
    Public Shared Function WEEKDAY(ByVal [date] As DateTime) As String
        Return [date].DayOfWeek.ToString()
    End Function

    <FunctionAttribute(""Returns the day of week from the specified date in a serial number format."")> _
    Public Shared Function WEEKDAY2(ByVal Serial_Number As Integer) As String
        Dim [date] As DateTime = TODATE(Serial_Number)
        Return [date].DayOfWeek.ToString()
    End Function
    <FunctionAttribute(""Returns the year from the specified date."")> _
    Public Shared Function YEAR(ByVal [date] As DateTime) As Integer
        Return [date].Year
    End Function

    <FunctionAttribute(""Returns the year from the specified date in a serial number format"")> _
    Public Shared Function YEAR2(ByVal [Date] As Integer) As Integer
        Dim ans As DateTime = TODATE([Date])
        Return ans.Year
    End Function
End Class";
        }

        /// <summary>
        /// Returns the C# counterpart of the VB library: FunctionAttribute and class fn, compiled
        /// beside the map classes in the C# assembly. Most helpers match the VB versions, with
        /// these differences. ISNA accepts only "N/A". PROPER upper-cases the character after each
        /// space by string replacement instead of culture title casing. REPLACEB replaces a span
        /// the new text's length at a 0-based position, so ("abcdef", 2, "XY") gives "abXYef".
        /// STRIP removes characters one at a time, stepping the index back after each removal.
        /// FORMATACCOUNTNUMBER returns the first ACTINDX found, and 0 when no row matches or on any
        /// error.
        /// </summary>
        private static string CSharpFunctionString()
        {
            // FORMATACCOUNTNUMBERSTRING with segment lengths 3, 4 and 2, separator "-" and account
            // "100200001" builds "100-2000-01-". It checks that all 9 characters were used and
            // drops the final separator, giving "100-2000-01". errorlevel counts completed stages,
            // so the catch reports the failed stage, and a length mismatch gets the final-account
            // message. TOSERIAL counts whole days from the fixed base date, so ten days later
            // gives 10, and TODATE(10) returns that day. USPHONENUMBERFORMAT("555.123.4567") gives
            // "(555) 123-4567", and fewer than ten digits return empty text.
            return @"
    
    class FunctionAttribute : Attribute
    {
        public string Description;

        public FunctionAttribute(string description)
        {
            Description = description;
        }
    }
    
    class fn
    {
        [FunctionAttribute(""Returns the absolute value of a decimal"")]
        public static decimal ABS(decimal NumericSourceValue)
        {
            return Math.Abs(NumericSourceValue);
        }

        [FunctionAttribute(""Rounds a number up to the nearest multiple of a specified significance."")]
        public static decimal CEILING(decimal NumericSourceField, decimal Multiple_Ammount)
        {
            return Math.Ceiling(NumericSourceField / Multiple_Ammount) * Multiple_Ammount;
        }

        [FunctionAttribute(""Returns a character that corresponds to the supplied ASCII code."")]
        public static char CHARACTER(int NumericSourceField)
        {
            return Convert.ToChar(NumericSourceField);
        }

        [FunctionAttribute(""Returns a numeric code representing the first character of the supplied string."")]
        public static int CODE(string SourceField)
        {
            char FirstChar = Convert.ToChar(SourceField.Substring(0, 1));
            return (int)FirstChar;
        }

        [FunctionAttribute(""Returns the computer name."")]
        public static string COMPUTERNAME()
        {
            return System.Environment.MachineName.ToString();
        }

        [FunctionAttribute(""Join several text strings into one string"")]
        public static string CONCATENATE2(string Text1, string text2)
        {
            return Text1 + text2;
        }

        [FunctionAttribute(""Join several text strings into one string"")]
        public static string CONCATENATE3(string Text1, string text2, string text3)
        {
            return Text1 + text2 + text3;
        }

        [FunctionAttribute(""Converts the date to a different time zone according t standard UTC offsets"")]
        public static DateTime CONVERTDATETIME(DateTime date, int FromUTCOffset)
        {
            DateTime UTCDate = date.ToUniversalTime();
            return UTCDate.AddHours(Convert.ToDouble(FromUTCOffset));
        }

        [FunctionAttribute(""Gets the current date"")]
        public static DateTime CURRENTDATE()
        {
            return DateTime.Now;
        }

        [FunctionAttribute(""Converts date to Julian date."")]
        public static int DATE2JULIANDATE(DateTime date)
        {
            return Convert.ToInt32(date.ToOADate());
        }

        [FunctionAttribute(""Converts date to Julian date."")]
        public static int TODAY()
        {
            return TOSERIAL(DateTime.Now);
        }

        [FunctionAttribute(""Add number of days to date"")]
        public static DateTime DAYADD(DateTime Date, double Days)
        {
            return Date.AddDays(Days);
        }

        [FunctionAttribute(""Returns the number of days through the supplied date"")]
        public static int DAYOFYEAR(DateTime date)
        {
            return date.DayOfYear;
        }
        [FunctionAttribute(""Returns the days in specified date."")]
        public static int DAYPART(DateTime date)
        {
            return date.Day;
        }
        [FunctionAttribute(""Returns the number of days between two dates based on a 360-day year (twelve 30-day months"")]
        public static int DAYS360(DateTime date1, DateTime date2)
        {
            int days1 = (date1.Year * 360) + (date1.Month * 30) + date1.Day;
            int days2 = (date2.Year * 360) + (date2.Month * 30) + date2.Day;
            return days2 - days1;
        }

        [FunctionAttribute(""Returns the number of days between dates"")]
        public static int DAYSBETWEENDATES(DateTime date1, DateTime date2)
        {
            TimeSpan length = date2 - date1;
            return length.Days;
        }

        [FunctionAttribute(""Converts a decimal number to hexidecimal number"")]
        public static string DEC2HEX(string decimalNumber)
        {
            try
            {
                int number = int.Parse(decimalNumber);
                return number.ToString(""x"");
            }
            catch { return ""0""; }

        }
        [FunctionAttribute(""Converts a decimal number to octal number"")]
        public static decimal DEC2OCT(decimal decimalNumber)
        {
            if (decimalNumber < 8)
            {
                return decimalNumber;
            }
            decimal remainder = MOD(decimalNumber, 8);
            return (10 * DEC2OCT((decimalNumber - remainder) / 8)) + remainder;
        }

        [FunctionAttribute(""Converts number to dollar amount and rounds to specified number of places."")]
        public static string DOLLAR(decimal number, int Decimal_Places)
        {
            return ""$"" + Math.Round(number, Decimal_Places);
        }
        [FunctionAttribute(""Converts a timespan to minutes"")]
        public static int DURATIONTOMINUTES(TimeSpan span)
        {
            return span.Minutes + (60 * span.Hours) + (1440 * span.Days);
        }
        [FunctionAttribute(""Compares two strings for equality.  Comparison is case-sensitive."")]
        public static bool EXACTSTRINGCOMPARISON(string string1, string string2)
        {
            if (string1 == string2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        [FunctionAttribute(""Returns false. Function requires trailing parenthesis."")]
        public static bool FALSE()
        {
            return false;
        }
        [FunctionAttribute(""Returns the extension of specified file."")]
        public static string FILEEXTENSION(string SourceField)
        {
            return System.IO.Path.GetExtension(SourceField);
        }
        [FunctionAttribute(""Returns the name of specified file."")]
        public static string FILENAME(string SourceField)
        {
            return System.IO.Path.GetFileNameWithoutExtension(SourceField);
        }
        [FunctionAttribute(""Returns the path of specified file."")]
        public static string FILEPATH(string SourceField)
        {
            return System.IO.Path.GetDirectoryName(SourceField);
        }
        [FunctionAttribute(""Returns first character position where a string first occurs within another string.  Search is case-sensitive."")]
        public static int FIND(string SourceField, string Search_Text)
        {
            if (SourceField.Contains(Search_Text))
            {
                return SourceField.IndexOf(Search_Text);
            }
            else
            {
                return -1;
            }
        }
        [FunctionAttribute(""Rounds a number to the supplied precision, formats the number in decimal format, and returns the result as text."")]
        public static string FIXED(decimal Number, int Round_amt)
        {
            decimal ans = Math.Round(Number, Round_amt);
            return ans.ToString();
        }
        [FunctionAttribute(""Rounds a number down to the nearest multiple of a specified significance."")]
        public static decimal FLOOR(decimal NumericSourceField, decimal Multiple_Ammount)
        {
            if (Multiple_Ammount == 0) { throw new DivideByZeroException(); }
            decimal multiple = Multiple_Ammount;
            while (multiple <= NumericSourceField)
            {
                multiple += Multiple_Ammount;
            }
            return (multiple - Multiple_Ammount);
        }
        [FunctionAttribute(""Returns a string formatted according to instructions contained in a format expression."")]
        public static string FORMAT(decimal NumericSourceField, string Format_Patturn)
        {
            return string.Format(Format_Patturn, NumericSourceField);
        }
        [FunctionAttribute(""Gets the account index from the account number in table TWO..GL00105."")]
        public static int FORMATACCOUNTNUMBER(string Account_Number, string SqlConnectionString)
        {
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(SqlConnectionString);
                conn.Open();
                string strSQL = ""select * from GL00105 where ACTNUMST=@ACTNUMST"";
                SqlCommand DBCmd = new SqlCommand(strSQL, conn);
                DBCmd.Parameters.AddWithValue(""@ACTNUMST"", Account_Number ?? """");
                SqlDataReader myDataReader;
                myDataReader = DBCmd.ExecuteReader();
                while (myDataReader.Read())
                {
                    return Convert.ToInt32(myDataReader[""ACTINDX""]);
                }
                return 0;
            }
            catch
            {
                return 0;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }
        [FunctionAttribute(""Formats a given account number as defined in tables sy00300 and sy01500"")]
        public static string FORMATACCOUNTNUMBERSTRING(string Account_Number, string Database, string SqlConnectionString)
        {
            int errorlevel = 0;
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(SqlConnectionString);
                conn.Open();
                errorlevel++;   //0
                //Get number of rows.
                int rowcount = 0;
                string strSQL = ""select SGMTNUMB from SY00300"";
                SqlCommand DBCmd = new SqlCommand(strSQL, conn);
                SqlDataReader myDataReader = DBCmd.ExecuteReader();
                while (myDataReader.Read())
                {
                    rowcount++;
                }
                myDataReader.Close();
                errorlevel++;   //1
                
                // Get number of characters per section.
                int[] accNum = new int[rowcount];
                for (int i = 0; i < rowcount; i++)
                {
                    strSQL = ""select LOFSGMNT from SY00300 where SGMTNUMB ="" + (i + 1);
                    DBCmd = new SqlCommand(strSQL, conn);
                    myDataReader = DBCmd.ExecuteReader();
                    while (myDataReader.Read())
                    {
                        accNum[i] = Convert.ToInt32(myDataReader[""LOFSGMNT""]);
                    }
                    myDataReader.Close();
                }

                errorlevel++;   //2
                
                // Get the character used to separate sections.
                string seperator= """";
                strSQL = ""select ACSEGSEP from DYNAMICS.dbo.SY01500 where INTERID=@INTERID"";
                DBCmd = new SqlCommand(strSQL, conn);
                DBCmd.Parameters.AddWithValue(""@INTERID"", Database ?? """");
                myDataReader = DBCmd.ExecuteReader();
                while (myDataReader.Read())
                {
                    seperator = Convert.ToString(myDataReader[""ACSEGSEP""]);
                }
                myDataReader.Close();
                if (seperator =="""")
                { throw new ArgumentOutOfRangeException(); } 
                errorlevel++;   //3
                
                //Create formatted account string.
                string ans = """";
                int startIndex = 0;
                for (int i = 0; i < rowcount; i++)
                {
                    ans += Account_Number.Substring(startIndex, accNum[i]) + seperator;
                    startIndex += accNum[i];
                }
                if (startIndex != Account_Number.Length)
                { throw new ArgumentOutOfRangeException(); }
                errorlevel++;   //4
                return ans.Substring(0, ans.Length - seperator.Length);
            }
            catch (Exception ex)
            {
                switch (errorlevel)
                {
                    case 0:
                        return ""Error:  Error connecting to Database."";
                    case 1:
                        return ""Error:  Error finding number of sections to separate Account Number into."";
                    case 2:
                        return ""Error:  Error finding character length of Account Number sections."";
                    case 3:
                        return ""Error:  Error finding character used to separate sections.  Verify Database Name."";
                    case 4:
                        return ""Error:  Error creating final Account Number.  Verify correct account number"";
                }
                
                return ex.Message;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }
        [FunctionAttribute(""Given a datetime, returns the date portion only, with time set to 12:00 AM, as required by Dynamics GP"")]
        public static DateTime GPDATE(DateTime date)
        {
            DateTime NewDate = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            return NewDate;
        }

        [FunctionAttribute(""Given a datetime, returns the date portion only, with time set to 12:00 AM, as required by Dynamics GP"")]
        public static DateTime GPTIME(DateTime date)
        {
            DateTime NewDate = new DateTime(1900, 1, 1, date.Hour, date.Minute, date.Second);
            return NewDate;
        }

        [FunctionAttribute(""Converts a hexadecimal number to decimal"")]
        public static decimal HEX2DEC(string Hex_Number)
        {
            return decimal.Parse(Convert.ToInt32(Hex_Number, 16).ToString());


        }

        [FunctionAttribute(""Converts a hexadecimal number to oct"")]
        public static string HEX2OCT(string Hex_Number)
        {
            //converts hex to dec, then dec to oct
            return DEC2OCT(Convert.ToDecimal(HEX2DEC(Hex_Number))).ToString();
        }

        [FunctionAttribute(""Returns the hour component of the specified time in 24-hour format"")]
        public static int HOUR(DateTime date)
        {
            return date.Hour;
        }

        [FunctionAttribute(""Rounds the specified number to the nearest integer."")]
        public static decimal INT(decimal NumericalSourceField)
        {
            return Math.Round(NumericalSourceField, 0);
        }

        [FunctionAttribute(""Returns a boolean value indicating whether the expresson can be converted to a date."")]
        public static bool ISDATE(string date)
        {
            try
            {
                Convert.ToDateTime(date);
                return true;
            }
            catch
            {
                return false;
            }
        }

        [FunctionAttribute(""Returns true if value is of zero length or all spaces"")]
        public static bool ISEMPTY(string SourceField)
        {
            SourceField = SourceField.Trim();
            if (SourceField.Length < 1)
            {
                return true;
            }
            return false;
        }

        [FunctionAttribute(""Determines if the specified expression is not available (N/A)."")]
        public static bool ISNA(string Expression)
        {
            if (Expression == ""N/A"")
            {
                return true;
            }
            return false;
        }

        [FunctionAttribute(""Tells if the string is numeric."")]
        public static bool ISNUMERIC(string SourceField)
        {
            Double result;
            SourceField = SourceField.Trim();
            bool ans = Double.TryParse(SourceField, out result);
            if (ans)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        [FunctionAttribute(""Determines whether the specified number is positive."")]
        public static bool ISPOSITIVE(decimal NumericSourceField)
        {
            if (NumericSourceField > 0)
            {
                return true;
            }
            return false;
        }
        [FunctionAttribute(""Determines whether the specified object is a string."")]
        public static bool ISSTRING(object SourceField)
        {
            if (SourceField.GetType().ToString() == ""System.String"")
            {
                return true;
            }
            return false;
        }
        [FunctionAttribute(""Returns the Left-most characters."")]
        public static string LEFT(string SourceField, int Num_Chars)
        {
            if (Num_Chars > SourceField.Length)
            {
                Num_Chars = Convert.ToInt16(SourceField.Length);
            }
            return SourceField.Substring(0, Num_Chars);
        }
        [FunctionAttribute(""Returns the number of characters in the supplied string"")]
        public static int LEN(string SourceField)
        {
            return SourceField.Length;
        }
        [FunctionAttribute(""Returns the number of characters of the specified_connectionStringd."")]
        public static int LENGTH(string SourceField)
        {
            return SourceField.Length;
        }
        [FunctionAttribute(""Converts the specified DateTime from the local timezone to UTC time,using the current windows Date & Time settings"")]
        public static DateTime LOCAL2UTC(DateTime date)
        {
            return date.ToUniversalTime();
        }
        [FunctionAttribute(""Changes the characters in the specified string to lowercase characters. Numeric characters in the string are not changed"")]
        public static string LOWER(string SourceField)
        {
            return SourceField.ToLower();
        }
        [FunctionAttribute(""Returns the minute of the specified date"")]
        public static int MINUTE(DateTime Date)
        {
            return Date.Minute;
        }
        [FunctionAttribute(""Returns the remainder after dividing a number by a specified divisor."")]
        public static decimal MOD(decimal NumericSourceField, decimal Devisor)
        {
            if (Devisor == 0) { throw new DivideByZeroException(); }
            decimal SumOfDivisor = Devisor;
            while (SumOfDivisor <= NumericSourceField)
            {
                SumOfDivisor += Devisor;
            }
            return NumericSourceField - (SumOfDivisor - Devisor);

        }
        [FunctionAttribute(""Gets the date for the last day of the month"")]
        public static DateTime LASTDAYOFMONTH(DateTime Date)
        {
            int numdays = System.DateTime.DaysInMonth(Date.Year,
                Date.Month);
            DateTime NewDate = new DateTime(Date.Year, Date.Month, numdays);
            return NewDate;
        }
        [FunctionAttribute(""Add number of months to date"")]
        public static DateTime MONTHADD(DateTime date, int Months)
        {
            return date.AddMonths(Months);
        }

        [FunctionAttribute(""Returns the name of the specified month with or without abbreviation.  Abbreviate values are T or F."")]
        public static string MONTHNAME(DateTime Date, string Abbreviate_T_F)
        {
            string[] Months;
            Months = new string[13];
            Months[1] = ""January"";
            Months[2] = ""February"";
            Months[3] = ""March"";
            Months[4] = ""April"";
            Months[5] = ""May"";
            Months[6] = ""June"";
            Months[7] = ""July"";
            Months[8] = ""August"";
            Months[9] = ""September"";
            Months[10] = ""October"";
            Months[11] = ""November"";
            Months[12] = ""December"";

            string[] MonthsAbbreviate;
            MonthsAbbreviate = new string[13];
            MonthsAbbreviate[1] = ""Jan"";
            MonthsAbbreviate[2] = ""Feb"";
            MonthsAbbreviate[3] = ""Mar"";
            MonthsAbbreviate[4] = ""Apr"";
            MonthsAbbreviate[5] = ""May"";
            MonthsAbbreviate[6] = ""Jun"";
            MonthsAbbreviate[7] = ""Jul"";
            MonthsAbbreviate[8] = ""Aug"";
            MonthsAbbreviate[9] = ""Sept"";
            MonthsAbbreviate[10] = ""Oct"";
            MonthsAbbreviate[11] = ""Nov"";
            MonthsAbbreviate[12] = ""Dec"";

            if (Abbreviate_T_F == ""T"")
            {
                return MonthsAbbreviate[Date.Month];
            }
            else
            {
                return Months[Date.Month];
            }

        }
        [FunctionAttribute(""Returns the months in specified date."")]
        public static int MONTHPART(DateTime date)
        {
            return date.Month;
        }
        [FunctionAttribute(""Returns text of 'N/A', which represents 'Not Available'"")]
        public static string NA()
        {
            return ""N/A"";
        }
        [FunctionAttribute(""If Number is positive or zero, return zero. If number is negative, returns the absolute value of the number."")]
        public static double NEGATIVESOURCE(double Numeric_SourceField)
        {
            if (Numeric_SourceField == 0)
            { return 0; }
            else if (Numeric_SourceField > 0)
            { return 0; }
            else
            { return Numeric_SourceField * -1; }
        }
        [FunctionAttribute(""Converts an octal number to a decimal."")]
        public static decimal OCT2DEC(string Oct_Number)
        {
            return decimal.Parse(Convert.ToInt32(Oct_Number, 8).ToString());
        }
        [FunctionAttribute(""Converts an octal number to a decimal."")]
        public static string OCT2HEX(string Oct_Number)
        {
            return DEC2HEX(OCT2DEC(Oct_Number).ToString());
        }
        [FunctionAttribute(""Returns a string padded on the left or right with spaces."")]
        public static string PAD(string SourceField, int Left_Pad, int Right_Pad)
        {
            SourceField = SourceField.PadLeft(Left_Pad);
            return SourceField.PadRight(Right_Pad);
        }
        [FunctionAttribute(""If the number passed is positive, return number, else return 0."")]
        public static double POSITIVESOURCE(double Numeric_SourceField)
        {
            if (Numeric_SourceField == 0)
                return 0;
            else if (Numeric_SourceField > 0)
                return Numeric_SourceField;
            else
                return 0;
        }
        [FunctionAttribute(""Returns the specified string in proper-case format."")]
        public static string PROPER(string SourceField)
        {
            SourceField = "" "" + SourceField;
            for (int i = 0; i < SourceField.Length; i++)
            {
                if (SourceField.Substring(i, 1) == "" "" && i + 1 < SourceField.Length)
                {
                    SourceField = SourceField.Substring(0, i + 1) +
                        SourceField.Substring(i + 1, 1).ToUpper() + SourceField.Substring(i + 2);
                }
            }
            return SourceField.Trim();
        }
        [FunctionAttribute(""Raises a base to a specified power."")]
        public static decimal RAISE(decimal Base, decimal power)
        {
            return Convert.ToDecimal(Math.Pow(Convert.ToDouble(Base),
                Convert.ToDouble(power)));
        }
        [FunctionAttribute(""Returns a random number between zero and one."")]
        public static decimal RAND()
        {
            lock (Randomer) { return Convert.ToDecimal(Randomer.NextDouble()); }
        }
        private static readonly Random Randomer = new Random();
        [FunctionAttribute(""Repeats a text string the specified number of times."")]
        public static string REPEAT(string SourceField, int Number_Repeats)
        {
            string ans = """";
            for (int i = 0; i < Number_Repeats; i++)
            {
                ans += SourceField;
            }
            return ans;
        }
        [FunctionAttribute(""Replaces a specified text with another string of text."")]
        public static string REPLACE(string SourceField,
               string Replaced_Text, string New_Text)
        {
            if (SourceField.Contains(Replaced_Text))
            {
                SourceField = SourceField.Replace(Replaced_Text, New_Text);
            }
            return SourceField;
        }
        [FunctionAttribute(""Replaces text starting at a specified position."")]
        public static string REPLACEB(string SourceField,
            int Start_Position, string Replace_Text)
        {
            string old;
            if (Start_Position > SourceField.Length)
            { return SourceField; }

            else if ((Start_Position + Replace_Text.Length) > SourceField.Length)
            {
                old = SourceField.Substring
                    (Start_Position, SourceField.Length - Start_Position);
            }

            else
            { old = SourceField.Substring(Start_Position, Replace_Text.Length); }

            if (old == """") { return SourceField; }
            return SourceField.Remove(Start_Position, old.Length).Insert(Start_Position, Replace_Text);
        }
        [FunctionAttribute(""Returns the rightmost characters from a given string."")]
        public static string RIGHT(string SourceField, int Num_Chars)
        {
            if (Num_Chars > SourceField.Length)
            {
                Num_Chars = Convert.ToInt16(SourceField.Length);
            }
            return SourceField.Substring
                (SourceField.Length - Num_Chars, Num_Chars);
        }
        [FunctionAttribute(""Rounds a specified number to a specified number of decimal places."")]
        public static decimal ROUND(decimal SourceField, int Num_Places)
        {
            return Math.Round(SourceField, Num_Places);
        }
        [FunctionAttribute(""Rounds down a specified number to a specified number of decimal places."")]
        public static decimal ROUNDDOWN(decimal SourceField, int Num_Places)
        {
            SourceField = SourceField * (RAISE(10, Num_Places));
            SourceField = Math.Floor(SourceField);
            return SourceField * (RAISE(10, (-1) * Num_Places));
        }
        [FunctionAttribute(""Rounds Up a specified number to a specified number of decimal places."")]
        public static decimal ROUNDUP(decimal SourceField, int Num_Places)
        {
            SourceField = SourceField * (RAISE(10, Num_Places));
            SourceField = Math.Ceiling(SourceField);
            return SourceField * (RAISE(10, (-1) * Num_Places));
        }
        [FunctionAttribute(""Locates the position of the first character of a specified text string within another text string."")]
        public static int SEARCH(string SourceField, string Search_Text)
        {
            if (SourceField.Contains(Search_Text))
            {
                return SourceField.IndexOf(Search_Text) + 1;
            }
            return 0;
        }
        [FunctionAttribute(""Returns the second that corresponds to the supplied date."")]
        public static int SECOND(DateTime Date)
        {
            return Date.Second;

        }

        [FunctionAttribute(""Returns a serial number for the supplied text representation of date in 'yyyy/mm/dd' format."")]
        public static int SERIALFROMTEXT(string SourceField)
        {
            return TOSERIAL(new DateTime(Convert.ToInt32(SourceField.Substring(0, 4))
                , Convert.ToInt32(SourceField.Substring(5, 2)), Convert.ToInt32
                (SourceField.Substring(8, 2))));
        }
        [FunctionAttribute(""Returns only the requested type of characters from the text string: 'alpha', 'numeric', 'punctuation', 'whitespace'"")]
        public static string STRIP(string SourceField, string Type)
        {
            string charlist = """";
            switch (Type)
            {
                case ""alpha"":
                    charlist = ""abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ"";
                    break;
                case ""numeric"":
                    charlist = ""0123456789"";
                    break;
                case ""punctuation"":
                    charlist = ""@#$%&!?;,."";
                    break;
                case ""whitespace"":
                    charlist = "" "";
                    break;
            }
            for (int a = 0; a < charlist.Length; a++)
            {
                for (int i = 0; i < SourceField.Length; i++)
                {
                    if (SourceField.Substring(i, 1) == charlist.Substring(a, 1))
                    {
                        SourceField = SourceField.Remove(i, 1);
                        i -= 1;
                    }
                }
            }
            return SourceField;
        }
        [FunctionAttribute(""Removes all punctuation and any words in following list:  Inc, Incorporated, Corp , Corporation, Co, Ltd,!, ., and ?."")]
        public static string STRIPCOMPANYNAME(string SourceField)
        {
            string[] BannedStrings = new string[9];
            BannedStrings[0] = ""!"";
            BannedStrings[1] = ""."";
            BannedStrings[2] = ""?"";
            BannedStrings[3] = ""Incorporated"";
            BannedStrings[4] = ""Inc"";
            BannedStrings[5] = ""Corporation"";
            BannedStrings[6] = ""Corp"";
            BannedStrings[7] = ""Co"";
            BannedStrings[8] = ""Ltd"";


            for (int i = 0; i < 9; i++)
            {
                SourceField = i < 3
                    ? SourceField.Replace(BannedStrings[i], """")
                    : System.Text.RegularExpressions.Regex.Replace(SourceField, @""\b"" + BannedStrings[i] + @""\b"", """");
            }
            return SourceField;
        }
        [FunctionAttribute(""Strips the phone number to numbers only."")]
        public static string STRIPPHONENUMBER(string Phone_Number)
        {
            string newNumber = """";
            for (int i = 0; i < Phone_Number.Length; i++)
            {
                if (char.IsNumber(Convert.ToChar(Phone_Number.Substring(i, 1))))
                {
                    newNumber += Phone_Number.Substring(i, 1);
                }
            }
            return newNumber;
        }
        [FunctionAttribute(""Returns the specified number of characters from a text string, beginning with specified start position."")]
        public static string TEXTPART(string SourceField, int Start_Position, int Num_chars)
        {
            if (Start_Position > SourceField.Length)
            {
                return """";
            }
            if (Start_Position + Num_chars > SourceField.Length)
            {
                Num_chars = SourceField.Length - Start_Position + 1;
            }
            return SourceField.Substring(Start_Position - 1, Num_chars);
        }
        [FunctionAttribute(""Converts date in serial number format to date format."")]
        public static DateTime TODATE(int Date)
        {
            DateTime YourDate = new DateTime(1900, 1, 1);
            return YourDate.AddDays(Convert.ToDouble(Date));
        }
        [FunctionAttribute("" Converts date to serial number."")]
        public static int TOSERIAL(DateTime Date)
        {
            DateTime beginning = new DateTime(1900, 1, 1);
            return DAYSBETWEENDATES(beginning, Date);
        }
        [FunctionAttribute(""Converts current date to serial number in a text format."")]
        public static string TOSERIALSTRING(DateTime date)
        {
            DateTime beginning = new DateTime(1900, 1, 1);
            return DAYSBETWEENDATES(beginning, date).ToString();
        }
        [FunctionAttribute(""Removes spaces from the start and end of a string."")]
        public static string TRIM(string SourceField)
        {
            return SourceField.Trim();
        }
        [FunctionAttribute(""Returns true. Function requires trailing parenthesis."")]
        public static bool TRUE()
        {
            return true;
        }
        [FunctionAttribute(""Truncates the given number."")]
        public static decimal TRUNC(decimal NumericSourceField)
        {
            return decimal.Truncate(NumericSourceField);
        }
        [FunctionAttribute(""Returns the text of specified string to uppercase letters."")]
        public static string UPPER(string SourceField)
        {
            return SourceField.ToUpper();
        }
        [FunctionAttribute(""Returns the username."")]
        public static string USERNAME()
        {
            return System.Environment.UserName.ToString();
        }
        [FunctionAttribute("" Formats the numbers-only phone number into '(###) ###-#### x####' format."")]
        public static string USPHONENUMBERFORMAT(string Phone_Number)
        {
            try
            {
                string n = Convert.ToString(STRIPPHONENUMBER(Phone_Number));
                string ans = ""("" + n.Substring(0, 3) + "") "" +
                    n.Substring(3, 3) + ""-"" + n.Substring(6, 4);
                if (n.Length > 10) { ans += "" x"" + n.Substring(10, Math.Min(4, n.Length - 10)); }
                return ans;
            }
            catch { return """"; }            
        }

        [FunctionAttribute(""Converts the specified date from UTC time to local time."")]
        public static DateTime UTC2LOCAL(DateTime date)
        {
            return date.ToLocalTime();
        }
        [FunctionAttribute(""Returns the specified text as a number."")]
        public static decimal VALUE(string SourceField)
        {
            return Convert.ToDecimal(SourceField);
        }
        [FunctionAttribute(""Returns the day of week from the specified date."")]
        public static string WEEKDAY(DateTime date)
        {
            return date.DayOfWeek.ToString();
        }
        [FunctionAttribute(""Returns the day of week from the specified date in a serial number format."")]
        public static string WEEKDAY2(int Serial_Number)
        {
            DateTime date = TODATE(Serial_Number);
            return date.DayOfWeek.ToString();
        }
        [FunctionAttribute(""Returns the year from the specified date."")]
        public static int YEAR(DateTime date)
        {
            return date.Year;
        }
        [FunctionAttribute(""Returns the year from the specified date in a serial number format"")]
        public static int YEAR2(int Date)
        {
            DateTime ans = TODATE(Date);
            return ans.Year;
        }
    }
    ";
        }
    }
}
