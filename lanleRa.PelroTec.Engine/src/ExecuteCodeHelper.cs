/*
 * Turns a map's scripts into a compiled assembly and runs members of it by reflection. Each
 * constructor builds source code and compiles it straight away. The two-argument constructor emits
 * one class per mapped line, with constant and source-column fields, the shared Global string
 * fields, a restriction function, a destination-definition function and one function per
 * calculation. The task constructor emits one class that holds a function per script task, and the
 * code constructor compiles code the caller supplies. Map-based builds append a helper library of
 * static functions, chosen by FunctionString; after construction, Compiled and ErrorString report
 * the outcome, CreateClassInstance creates a generated class by name and
 * ExecuteClassInstanceMethod invokes a method on it, returning text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.CodeDom.Compiler;

using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Used to help execute code.
    /// </summary>
    public class ExecuteCodeHelper 
    {
        /// <summary>
        /// The garbage collector runs this finalizer. It only drops the references held in _map and
        /// _assembly and releases nothing else.
        /// </summary>
        ~ExecuteCodeHelper()
        {
          _map = null;
          _assembly = null;
        }
        #region Global
        
        /// <summary>
        /// Map whose lines, task lists, script language and destination definition feed the
        /// generated source. The map-based constructors set it; the code-only constructor leaves it
        /// null.
        /// </summary>
        private Map _map;
        /// <summary>
        /// The compiled assembly.
        /// </summary>
        private Assembly _assembly;
        /// <summary>
        /// Columns of the source data. BuildAssembly turns each one into a typed field on every
        /// mapped-line class. The task constructor stores this value as well.
        /// </summary>
        private System.Data.DataColumnCollection _cols;

        /// <summary>
        /// Compiler wrapper from the last CompileAssembly call. Compiled and ErrorString read their
        /// answers from it, while _assembly holds the loaded result that CreateClassInstance uses.
        /// </summary>
        private AssemblyBase _assemblyCompiled;

        /// <summary>
        /// Gets a value indicating if the assembly compiled.
        /// </summary>
        /// <value><c>true</c> if compiled; otherwise, <c>false</c>.</value>
        public bool Compiled
        {
          get
          {
            // When no wrapper is stored this reports false instead of throwing.
            if (_assemblyCompiled == null)
              return false;
            return _assemblyCompiled.Compiled;
          }
        }
        /// <summary>
        /// Gets any error string for the assembly.
        /// </summary>
        /// <value>The error string.</value>
        public string ErrorString
        {
          get
          {
            // The result is an empty string both when nothing was stored and when compilation
            // succeeded, so a non-empty value appears only after a failed compile.
            if (_assemblyCompiled == null || _assemblyCompiled.Compiled)
              return string.Empty;
            return _assemblyCompiled.ErrorString;
          }
        }



        #endregion

        private string _nameSpace = string.Empty;

        private string _assemblyString = string.Empty;

        /// <summary>
        /// Constructor that is used for the equations.
        /// </summary>
        /// <param name="map"></param>
        /// <param name="cols"></param>
        public ExecuteCodeHelper(Map map, System.Data.DataColumnCollection cols)
        {
            _map = map;
            _cols = cols;
            // Building and compiling happen inside the constructor, so Compiled and ErrorString
            // describe the result as soon as it returns. Each instance compiles exactly once, from
            // the map's lines and columns as they were at that moment.
            BuildAssembly(_map.ScriptLanguage);
        }

        /// <summary>
        /// Constructor that is used for the tasks.
        /// </summary>
        /// <param name="map"></param>
        /// <param name="cols"></param>
        public ExecuteCodeHelper (Map map, AssemblyOptions assembly,System.Data.DataColumnCollection cols)
        {
            _map = map;
            _cols = cols;
            // Selects which task class to generate. PreTasks gives PreTaskCode, PostTasks gives
            // AfterTaskCode, and every other value, Calculations included, falls through to
            // DocumentTaskCode. These class names are the ones to pass to CreateClassInstance
            // afterwards.
            if (assembly == AssemblyOptions.PreTasks)
                BuildTasksBeforeAssembly(_map.ScriptLanguage);
            else if (assembly == AssemblyOptions.PostTasks)
                BuildTasksAfterAssembly(_map.ScriptLanguage);
            else
                BuildDocumentTasksAssembly(_map.ScriptLanguage);
        }

        /// <summary>
        /// Constructor that is used to compile the supplied code.
        /// </summary>
        /// <param name="code"></param>
        /// <param name="language"></param>
        /// <param name="optionalAssemblies"></param>
        public ExecuteCodeHelper(string code, Map.ScriptOptions language, string[] optionalAssemblies)
        {
          // This constructor leaves _map and _cols null, so it cannot be used for map-line or task
          // assemblies. The optionalAssemblies argument is referenced in addition to the fixed list
          // from ReferencedAssemblies.
          List<string> references = ReferencedAssemblies();
          // A null list is allowed and adds nothing to the fixed references.
          if (optionalAssemblies != null)
            references.AddRange(optionalAssemblies);
          // Starts as null so that each of the two independent language checks below can assign
          // it.
          AssemblyBase assembly = null;
          // These are two separate checks, not else-if. A language that matches neither leaves
          // assembly null, and the OptionalCode assignment below then throws
          // NullReferenceException.
          if (language == Map.ScriptOptions.VisualBasic)
            assembly = new VBAssembly(NameSpace(), IncludedNameSpaces(), references);
          if (language == Map.ScriptOptions.CSharp)
            assembly = new CSharpAssembly(NameSpace(), IncludedNameSpaces(), references);
          // Here the caller's code is the whole optional source. Unlike the map-based builds, no
          // FunctionString library is appended, so fn and FunctionAttribute exist only if the
          // supplied code declares them. FunctionString is public and returns that library text
          // for either language.
          assembly.OptionalCode = code;
          // Stores the wrapper and the assembly the same way the other builds do, so Compiled,
          // ErrorString and CreateClassInstance behave the same after this constructor.
          CompileAssembly(assembly);
        }

        /// <summary>
        /// Access a single section of the output assembly.
        /// </summary>
        /// <param name="option"></param>
        private void BuildAssembly(Map.ScriptOptions option)
        {
            // CreateAssembly supplies the namespace, the imported namespaces and the references.
            // An unsupported option yields null, and the first member call on it below then throws
            // NullReferenceException.
            AssemblyBase assembly = CreateAssembly(option);
            // Reused for each mapped line in turn; it always refers to the class currently being
            // filled.
            ClassBase classBase;
            // A line whose Mapped flag is false produces no class at all. If no line is mapped,
            // the assembly still compiles and holds only the helper library.
            foreach (MapLine maplines in _map.Lines)
            {
                if (maplines.Mapped)
                {
                    // The class takes the line's NodeNumberName as its name. The same name
                    // prefixes its restriction and calculation functions and is the name to pass
                    // to CreateClassInstance.
                    classBase = assembly.AddClass(maplines.NodeNumberName);
                    foreach (MapLineColumn mapcol in maplines.Columns)
                    {
                        // Only constant-value columns become const fields here; columns of any
                        // other type are skipped in this loop.
                        if (mapcol.ColumnType == MapLineColumn.ColumnTypes.ConstantValue)
                        {
                            // Each constant-value column becomes a string field named "const" plus
                            // the trimmed column name, with spaces turned into underscores. For
                            // example, the column "Doc Type" becomes the field constDoc_Type. The
                            // value is trimmed, escaped for the script language and placed between
                            // double quotes.
                            string constValue = mapcol.GetConstantValue(maplines, mapcol.ColumnName.Trim()).Trim();
                            // In C# the backslash is doubled before quotes are escaped; escaping
                            // quotes first would add backslashes that the second pass would then
                            // double. For example a"b\c becomes a\"b\\c. VB string literals have
                            // no backslash escape, so only quotes are doubled: a"b becomes a""b.
                            constValue = option == Map.ScriptOptions.CSharp
                                ? constValue.Replace("\\", "\\\\").Replace("\"", "\\\"")
                                : constValue.Replace("\"", "\"\"");
                            // The initializer text starts with the equals sign, so AddField
                            // receives the whole assignment part. Source-column fields below pass
                            // an empty initializer instead.
                            classBase.AddField("const" + mapcol.ColumnName.Trim().Replace(" ", "_"),
                                "=\"" + constValue + "\"", typeof(string));
                        }
                    }
                    // Every mapped-line class gets a field for every source column, whether or not
                    // that line's restriction or calculations use it.
                    foreach (DataColumn column in _cols)
                    {
                        // Each source column becomes a field named "_" plus the trimmed column
                        // name, typed with the column's own DataType. Characters that cannot
                        // appear in an identifier, spaces included, become underscores. The empty
                        // initializer leaves each field at its type's default value.
                        classBase.AddField("_" + SafeIdentifier(column.ColumnName.Trim()), string.Empty, column.DataType);
                    }
                    // Adds the eleven Global string fields after the column fields. The same set
                    // goes onto every class built from a map, the task classes included.
                    GetGlobalVariables(classBase);

                    // Restriction function named after the node, for example N1_Restrictions for
                    // node N1. Its body is the trimmed restriction text. The third argument is
                    // "true" here and for task functions, and "string.Empty" for the destination
                    // and calculation functions.
                    classBase.AddFunction(maplines.NodeNumberName + "_Restrictions", maplines.RestrictionString.Trim(), "true");
                    // Each mapped-line class gets its own DestinationDefinition function with the
                    // same map-wide body, so an instance of any line can answer it.
                    classBase.AddFunction("DestinationDefinition", _map.DestinationDefinition.Trim(), "string.Empty");

                    // Adds one function per calculation, named node, underscore, calculation name.
                    // Node N1 with calculation Total yields N1_Total, and
                    // ExecuteClassInstanceMethod can call it by that name.
                    foreach (MapLineCalculation calc in maplines.Calculations)
                    {
                        classBase.AddFunction(maplines.NodeNumberName.ToString() + "_" + calc.Name, 
                            calc.Code.Trim(), "string.Empty");
                    }
                }
            }
            // Helper library text in the same language as the classes, so the fn functions are
            // compiled into the same assembly as the generated members.
            assembly.OptionalCode = FunctionString(option);

            // All mapped lines share this single compile, so a compile error in one line's
            // restriction or calculation code affects the result for the whole assembly.
            CompileAssembly(assembly);
        }

        /// <summary>
        /// Build the pre assembly tasks
        /// </summary>
        /// <param name="option"></param>
        private void BuildTasksBeforeAssembly(Map.ScriptOptions option)
        {
            // Same language-dependent wrapper as BuildAssembly; an unsupported option leaves it
            // null and AddClass below then throws NullReferenceException.
            AssemblyBase assembly = CreateAssembly(option);
            // A single class, PreTaskCode, holds every pre-map script task. Callers create it with
            // CreateClassInstance("PreTaskCode").
            ClassBase classBase = assembly.AddClass("PreTaskCode");
            // Task classes get the same Global string fields as the mapped-line classes, but no
            // column or constant fields.
            GetGlobalVariables(classBase);

            // Walks TasksMapBefore in list order. Tasks of other types are skipped silently.
            foreach (Task task in _map.TasksMapBefore)
            {
                // The test compares the runtime type's simple name with TaskScript, so only
                // objects whose class is named exactly TaskScript qualify. The cast below depends
                // on that match.
                if (task.GetType().Name == "TaskScript")
                {
                    // A function name is the enum member name, an underscore and the task name: a
                    // task named Cleanup gives MapPre_Cleanup. The task name is used as it stands,
                    // with no character replacement like SafeIdentifier applies to columns.
                    classBase.AddFunction(Task.TaskTypes.MapPre.ToString() + "_" + 
                        task.Name, ((TaskScript)task).Code.Trim(), "true");
                }
            }
            // Appends the same helper library as the mapped-line build, so task scripts can call
            // fn functions too.
            assembly.OptionalCode = FunctionString (option);
            // Stores the compiled result in _assembly and _assemblyCompiled for the accessors and
            // CreateClassInstance.
            CompileAssembly(assembly);
        }
        /// <summary>
        /// Build the post assembly tasks.
        /// </summary>
        /// <param name="option">The option.</param>
        private void BuildTasksAfterAssembly(Map.ScriptOptions option)
        {
            AssemblyBase assembly = CreateAssembly(option);
            // AfterTaskCode holds both the success list and the failure list. The MapPostSuccess
            // and MapPostFailure prefixes keep their functions apart inside the one class.
            ClassBase classBase = assembly.AddClass("AfterTaskCode");
            GetGlobalVariables(classBase);

            // Success tasks are added first, then failure tasks. A task that appears in both lists
            // gets two functions with different prefixes.
            foreach (Task task in _map.TasksMapAfterSuccess)
            {
                // Same type-name test as in the pre-task build.
                if (task.GetType().Name == "TaskScript")
                {
                    // A task named Notify in the success list becomes MapPostSuccess_Notify.
                    classBase.AddFunction(Task.TaskTypes.MapPostSuccess.ToString() + "_" +
                        task.Name, ((TaskScript)task).Code.Trim(), "true");
                }
            }
            // Failure tasks take the MapPostFailure prefix, so the same Notify task here becomes
            // MapPostFailure_Notify.
            foreach (Task task in _map.TasksMapAfterFail)
            {
                // Same type-name test; other task types add no function.
                if (task.GetType().Name == "TaskScript")
                {
                    classBase.AddFunction(Task.TaskTypes.MapPostFailure.ToString() + "_" +
                        task.Name, ((TaskScript)task).Code.Trim(), "true");
                }
            }
            assembly.OptionalCode = FunctionString(option);
            // Compiles once, covering both lists.
            CompileAssembly(assembly);

        }
        /// <summary>
        /// Build the document assembly .
        /// </summary>
        /// <param name="option">The option.</param>
        private void BuildDocumentTasksAssembly(Map.ScriptOptions option)
        {
            AssemblyBase assembly = CreateAssembly(option);
            // DocumentTaskCode collects three lists: document post-success, post-failure and pre
            // tasks. Each list's prefix comes from its own TaskTypes member, so the order of the
            // loops does not change the function names.
            ClassBase classBase = assembly.AddClass("DocumentTaskCode");
            GetGlobalVariables(classBase);

            // Walks TasksDocumentAfterSuccess in list order.
            foreach (Task task in _map.TasksDocumentAfterSuccess)
            {
                // Same type-name test as the other task builds.
                if (task.GetType().Name == "TaskScript")
                {
                    // Names take the DocumentPostSuccess prefix, an underscore and the task name.
                    classBase.AddFunction(Task.TaskTypes.DocumentPostSuccess.ToString() + "_" +
                        task.Name, ((TaskScript)task).Code.Trim(), "true");
                }
            }
            // Walks TasksDocumentAfterFail in list order.
            foreach (Task task in _map.TasksDocumentAfterFail)
            {
                if (task.GetType().Name == "TaskScript")
                {
                    // Names take the DocumentPostFailure prefix.
                    classBase.AddFunction(Task.TaskTypes.DocumentPostFailure.ToString() + "_" +
                        task.Name, ((TaskScript)task).Code.Trim(), "true");
                }
            }
            // Pre-document tasks are added after the two post lists. The DocumentPre prefix, not
            // their position, tells them apart.
            foreach (Task task in _map.TasksDocumentBefore)
            {
                if (task.GetType().Name == "TaskScript")
                {
                    // Names take the DocumentPre prefix, an underscore and the task name.
                    classBase.AddFunction(Task.TaskTypes.DocumentPre.ToString() + "_" +
                        task.Name, ((TaskScript)task).Code.Trim(), "true");
                }
            }
            assembly.OptionalCode = FunctionString(option);
            // One compile covers all three lists.
            CompileAssembly(assembly);
        }
        /// <summary>
        /// Instantiate the specified class from the compiled assembly.
        /// </summary>
        /// <returns>An instance of the class as an object</returns>
        public object CreateClassInstance(string ClassName)
        {
            // Builds the full type name from the fixed namespace; PreTaskCode becomes
            // lanleRa.PelroTec.Engine.PreTaskCode, and the lookup is case-sensitive.
            // Assembly.CreateInstance returns null when no such type exists, and this method
            // passes that null on. If _assembly itself is null, the call throws
            // NullReferenceException.
            object instance = _assembly.CreateInstance(@"lanleRa.PelroTec.Engine." + ClassName );
            return instance;
        }
        
        /// <summary>
        /// Calls a method that takes no arguments, by name, on an instance from
        /// CreateClassInstance. The declared return type is object, but the value returned is
        /// always the string form of the method's result or of defaultReturn.
        /// </summary>
        public object ExecuteClassInstanceMethod(object instance, string method,string defaultReturn)
        {
            // Starting from the default means a failed call returns defaultReturn, because the
            // assignment inside try never completes.
            object ans = defaultReturn;
            // An empty argument array, so only a method callable with no arguments can match. A
            // method that needs arguments fails the lookup and ends in the message box with the
            // default.
            object[] parameters = new object[0];
            try
            {
                // Reflection looks up the method by exact name on the instance's runtime type. A
                // null instance throws here, inside the try, so it also ends in the message box
                // and the default.
                ans = instance.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, instance, parameters);
            }
            catch (Exception ex)
            {
                // Any exception is shown in a modal message box and then swallowed, so the caller
                // gets the same return as if the method had produced defaultReturn. This overload
                // shows the outer message; reflection wraps an exception thrown inside the script,
                // so the text shown is the wrapper's rather than the script's own.
                MessageBox.Show(ex.Message);
            }
            // A method that returns null, or a void method, also yields defaultReturn.
            if (ans == null)
                ans = defaultReturn;
            // ToString turns every result into text: a bool true becomes "True" and a decimal
            // becomes digits in the current culture's format, so callers comparing strings must
            // expect those forms. A null defaultReturn together with a null result throws here,
            // outside the try.
            return ans.ToString();
        }
        /// <summary>
        /// Same as the parameterless overload, but passes parameters through to the target. Their
        /// count and types decide whether the binder finds a matching method.
        /// </summary>
        public object ExecuteClassInstanceMethod(object instance, string method, string defaultReturn,object[] parameters)
        {
            // The default is kept when the call fails, as in the overload above.
            object ans = defaultReturn;
            try
            {
                ans = instance.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, instance, parameters);
            }
            catch (Exception ex)
            {
                // Reflection wraps an exception thrown by the invoked method in a
                // TargetInvocationException, so the inner exception carries the script's own
                // message. Lookup errors have no inner exception, so their own message is shown.
                MessageBox.Show((ex.InnerException ?? ex).Message);
            }
            // Null and void results fall back to defaultReturn, and the result comes back as a
            // string.
            if (ans == null)
                ans = defaultReturn;
            return ans.ToString();
        }
        /// <summary>
        /// define additional variables used in the string that you would like to append to the assembly.
        /// </summary>
        /// <returns></returns>
        private List<string> GlobalVariables()
        {
            // Eleven names. Each becomes a string field, initialized to an empty string, on every
            // class built from a map. Renaming or removing one changes what compiled script code
            // can refer to, and scripts that use the old name stop compiling.
            List<string> variables = new List<string>();
            // The order here is the order in which GetGlobalVariables adds the fields.
            variables.AddRange(new string[] { 
                "GlobalFileName",
                "GlobalFilePath",
                "GlobalToAddress",
                "GlobalFromAddress",
                "GlobalCCAddress",
                "GlobalBCCAddress",
                "GlobalMessage",
                "GlobalLastError",
                "GlobalRollingColumn",
                "GlobalCompanyID",
                "GlobalMapID"
            });
            return variables;
        }

        /// <summary>
        /// Each call returns a new list, so the code-only constructor can append to it without
        /// affecting any other build.
        /// </summary>
        private List<string> ReferencedAssemblies()
        {
            List<string> list = new List<string>();
            // These are the fixed references the compiled scripts get; the code-only constructor
            // may add more. Script code can use types from these libraries, from mscorlib, from
            // any added references and from the generated code itself.
            list.AddRange(new string[] {
                        "System.dll",
                        "System.Windows.Forms.dll",
                        "System.Data.dll",
                        "System.Xml.dll"
            });
            return list;
        }
        /// <summary>
        /// List of includes for assembly(requiers using System)
        /// </summary>
        /// <returns>The string of names</returns>
        private static List<string> IncludedNameSpaces()
        {
            // Namespaces imported into the generated source. System supplies Attribute, Math and
            // DateTime for the helper library. System.Data.SqlClient supplies the SqlConnection
            // types the account functions use, which come from the referenced System.Data.dll.
            List<string> list = new List<string>();
            // The engine namespace in this list is the same string NameSpace returns and
            // CreateClassInstance uses as its prefix.
            list.AddRange(new string[] {
                        "System",
                        "System.IO",
                        "System.Windows.Forms",
                        "System.Data",
                        "System.Xml",
                         "lanleRa.PelroTec.Engine",
                        "System.Data.SqlClient"
            });
            return list;
        }


        /// <summary>
        /// Get a list of the system variables and create a global field for each.
        /// </summary>
        /// <param name="classBase"></param>
        private void GetGlobalVariables(ClassBase classBase)
        {
            // Fields follow the order of GlobalVariables. Each is a string whose initializer text
            // assigns an empty string literal, so scripts start with empty text, never null.
            foreach (string variable in GlobalVariables())
            {
                classBase.AddField(variable, "= \"\"", typeof(string));
            }
        }

        /// <summary>
        /// Create the appropriate type of assembly
        /// </summary>
        /// <param name="option">The option.</param>
        /// <returns></returns>
        private AssemblyBase CreateAssembly(Map.ScriptOptions option)
        {
            // Stays null unless the option is VisualBasic or CSharp; all three map-based builders
            // then fail on their first call to it.
            AssemblyBase base_assembly = null;

            // Both wrappers receive the same namespace, imports and references; only the generated
            // language differs.
            if (option == Map.ScriptOptions.VisualBasic)
                base_assembly = new VBAssembly(NameSpace(), IncludedNameSpaces(), ReferencedAssemblies());
            if (option == Map.ScriptOptions.CSharp)
                base_assembly = new CSharpAssembly(NameSpace(), IncludedNameSpaces(), ReferencedAssemblies());
            
            return base_assembly;
        }
        /// <summary>
        /// Compile the assembly.
        /// </summary>
        /// <param name="assemblyBase">Isclass that holds the compiler and appropriate generator</param>
        private void CompileAssembly(AssemblyBase assemblyBase)
        {
            // Compile runs first so that Assembly holds the result when it is read on the next
            // line.
            assemblyBase.Compile();
            // Only CreateClassInstance reads _assembly, to create instances from it.
            _assembly = assemblyBase.Assembly;
            // The wrapper is kept so that Compiled and ErrorString can query it. Every constructor
            // reaches this method exactly once, so an instance holds one compiled assembly.
            _assemblyCompiled = assemblyBase;
        }

        /// <summary>
        /// Converts a column name into an identifier body by replacing every character that is not
        /// a letter, digit or underscore with an underscore. For example, Unit-Price ($) becomes
        /// Unit_Price____. Names that differ only in replaced characters, such as A-B and A B,
        /// produce the same result.
        /// </summary>
        private static string SafeIdentifier(string name)
        {
            // The output is always as long as the input, so the builder's initial capacity is
            // exact.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(name.Length);
            // char.IsLetterOrDigit accepts any Unicode letter or digit, so letters and digits
            // outside ASCII pass through unchanged. A leading digit is kept because the caller
            // puts an underscore in front.
            foreach (char c in name)
                sb.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            return sb.ToString();
        }

        /// <summary>
        /// Return the namespace
        /// </summary>
        /// <returns>Name of the namespace.</returns>
        private string NameSpace()
        {
            // Must stay equal to the prefix in CreateClassInstance, which joins this namespace to
            // the class name when it creates instances.
            return "lanleRa.PelroTec.Engine";
        }


        /// <summary>
        /// Generate the function string from the option defined.
        /// </summary>
        /// <param name="option">The option.</param>
        /// <returns>A string</returns>
        public static string FunctionString(Map.ScriptOptions option)
        {
            // Public and static, so it can be called without an instance, for example to build
            // code for the code-only constructor.
            if (option == Map.ScriptOptions.VisualBasic)
                return VBFunctionString();
            if (option == Map.ScriptOptions.CSharp) 
                return CSharpFunctionString();
            // Any other option returns an empty string, so the generated assembly then gets no
            // helper library.
            return string.Empty;
        }

        /// <summary>
        /// Generate the functions for Visual Basica.
        /// </summary>
        /// <returns>A string</returns>
        private static string VBFunctionString()
        {

            // Visual Basic helper library appended to map-based builds. FunctionAttribute holds a
            // description; fn offers shared functions for math, text, dates, file paths, phone
            // numbers and two SQL account lookups. Date serials count whole days from
            // DateTime(1900, 1, 1): TOSERIAL of the eleventh day gives 10 and TODATE(10) reverses
            // it. FIND returns a zero-based index or -1, while SEARCH and TEXTPART use one-based
            // positions, with SEARCH returning 0 when absent. Math.Round rounds to even by
            // default, so INT(2.5) is 2.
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
            DBCmd.Parameters.AddWithValue(""@ACTNUMST"", AccountNumber & """")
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
            DBCmd.Parameters.AddWithValue(""@INTERID"", Database & """")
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
        /// Generate the functions for C Sharp.
        /// </summary>
        /// <returns>A string</returns>
        private static string CSharpFunctionString()
        {
            // C# version of the library, with the same function names, so fn.ROUND(x, 2) reads the
            // same in either language. Some bodies differ from the VB ones. STRIPPHONENUMBER
            // returns a long, so leading zeros drop before USPHONENUMBERFORMAT slices the digits.
            // ISNA accepts only N/A. PROPER upper-cases the letter after each space.
            // REPLACEB(abcdef, 2, XY) gives abXYef, where VB gives abXY. MOD steps by repeated
            // addition: MOD(17, 5) stops at 20 and returns 2.
            return
           @"
    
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
        public static long STRIPPHONENUMBER(string Phone_Number)
        {
            string newNumber = """";
            for (int i = 0; i < Phone_Number.Length; i++)
            {
                if (char.IsNumber(Convert.ToChar(Phone_Number.Substring(i, 1))))
                {
                    newNumber += Phone_Number.Substring(i, 1);
                }
            }
            return Convert.ToInt64(newNumber);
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

        /// <summary>
        /// Specify the types of assemblies that we would like to support
        /// </summary>
        public enum AssemblyOptions
        {
            /// <summary>
            /// The task constructor does not test for this value, so passing it there builds the
            /// document task class. Calculation assemblies come from the constructor that takes
            /// only a map and a column collection.
            /// </summary>
            Calculations,
            /// <summary>
            /// Selects PreTaskCode, built from TasksMapBefore.
            /// </summary>
            PreTasks,
            /// <summary>
            /// Selects AfterTaskCode, built from the map's success and failure task lists.
            /// </summary>
            PostTasks,
            /// <summary>
            /// Selects DocumentTaskCode; it is also what the task constructor builds for any value
            /// not matched above.
            /// </summary>
            DocumentTasks,
        }
    }
}
