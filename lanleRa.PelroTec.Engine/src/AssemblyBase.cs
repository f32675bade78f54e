/*
 * Base for a script assembly that is built from a model of classes, fields and functions and
 * compiled in memory. A language-specific subclass supplies the source templates and the CodeDOM
 * compiler. Callers add classes and then call Compile. Compile builds the whole source text,
 * compiles it against the referenced assemblies and on success keeps the loaded Assembly. On
 * failure it fills ErrorString with messages traced back to the user task or calculation column
 * where each error occurred. Compiled, Assembly and ErrorString mean something only after Compile,
 * and a failed Compile leaves any Assembly from an earlier successful Compile in place.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace lanleRa.PelroTec.Engine
{
    public abstract class AssemblyBase
    {
        #region Definitions

        /// <summary>
        /// Classes in the order they were added; that order is the order they appear in the
        /// generated source.
        /// </summary>
        private List<ClassBase> _classes;

        private string _nameSpace;
        private List<string> _includedNameSpaces;
        private List<string> _referencedAssemblies;

        /// <summary>
        /// stores whether the assembly compiled successfully
        /// </summary>
        private bool _compiled;
        /// <summary>
        /// if not compiled successfully stores the errors
        /// </summary>
        private string _errorString;

        private Assembly _assembly;
        /// <summary>
        /// Extra source appended after all classes but inside the namespace; empty by default.
        /// </summary>
        private string _optionalCode;

        #endregion

        #region Abstract Functions

        /// <summary>
        /// abstract function that adds a class to the collection
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public abstract ClassBase AddClass(string name);
        /// <summary>
        /// NameSpaceStart and NameSpaceEnd wrap the whole output, with {0} in the start replaced by
        /// the namespace. IncludeStatement is a format string whose {0} receives one imported
        /// namespace.
        /// </summary>
        public abstract string NameSpaceStart();
        public abstract string NameSpaceEnd();
        public abstract string IncludeStatement();

        #endregion

        #region Properties

        /// <summary>
        /// returns all current classes
        /// </summary>
        public List<ClassBase> Classes
        {
            get { return _classes; }
        }

        /// <summary>
        /// returns the compiled assembly.
        /// Must be compiled before this is called.
        /// </summary>
        public Assembly Assembly
        {
            get { return _assembly; }
        }

        public string OptionalCode
        {
            get { return _optionalCode; }
            set { _optionalCode = value; }
        }

        public bool Compiled
        {
            get { return _compiled; }
        }

        public List<string> IncludedNameSpaces
        {
            get { return _includedNameSpaces; }
            set { _includedNameSpaces = value; }
        }

        public List<string> ReferencedAssemblies
        {
            get { return _referencedAssemblies; }
            set { _referencedAssemblies = value; }
        }

        public string NameSpace
        {
            get { return _nameSpace; }
        }

        /// <summary>
        /// return the errors from compiling the class
        /// </summary>
        public string ErrorString
        {
            get { return _errorString; }
        }

        /// <summary>
        /// returns an instance of the class from the collection.
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public ClassBase this[string className]
        {
            get
            {
                // Linear search by exact, case-sensitive name; the first match wins, and null
                // means no class of that name.
                foreach (ClassBase classBase in _classes)
                {
                    if (classBase.Name == className)
                    {
                        return classBase;
                    }
                }

                return null;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Both lists are kept by reference, not copied, so later changes by the caller show up in
        /// the next Compile. A null list makes Compile throw when it walks that list.
        /// </summary>
        public AssemblyBase(string nameSpace, List<string> includedNameSpaces, List<string> includedAssemblies)
        {
            _nameSpace = nameSpace;
            _includedNameSpaces = includedNameSpaces;
            _classes = new List<ClassBase>();
            _referencedAssemblies = includedAssemblies;
            _optionalCode = string.Empty;
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// handles the creation of the compiler to be used
        /// </summary>
        /// <returns></returns>
        public abstract ICodeCompiler HandleCreateCompiler();

        #endregion

        #region Public Functions

        /// <summary>
        /// invokes the CodeDOM provider to compile the assembly in memory
        /// </summary>
        /// <returns></returns>
        public bool Compile()
        {
            ICodeCompiler compiler = HandleCreateCompiler();
            var compilerParams = new CompilerParameters();
            // Options start empty and are set only when some reference is a full path.
            compilerParams.CompilerOptions = string.Empty;
            var pathList = new List<string>();
            // Every reference is added as given. Those that contain a backslash are full paths and
            // are also turned into /libpath and /reference options below.
            foreach (string path in _referencedAssemblies)
            {
                if (path.Contains(@"\"))
                {
                    pathList.Add(path);
                }
                compilerParams.ReferencedAssemblies.Add(path);
            }
            if (pathList.Count > 0)
            {
                string options = string.Empty;
                string paths = string.Empty;
                foreach (string path in pathList)
                {
                    // For C:\Libs\A.dll and D:\X\B.dll this builds /libpath:"C:\Libs";"D:\X"
                    // /reference:A.dll;B.dll, with folders quoted so spaces in them survive.
                    options += (options.Length == 0 ? @"/reference:" : @";") + path.Substring((path.LastIndexOf(@"\"))+1);
                    paths += (paths.Length == 0 ? @"/libpath:" : @";") + @"""" + path.Substring(0, (path.LastIndexOf(@"\"))) + @"""";
                }
                compilerParams.CompilerOptions = paths + " " + options;
            }
            // Compiled in memory, so the result is loaded straight into this process rather than
            // left as a file for the caller.
            compilerParams.GenerateInMemory = true;

            string assemblyString = BuildAssemblyString();
            CompilerResults results = compiler.CompileAssemblyFromSource(compilerParams, assemblyString);
            if (results.Errors.HasErrors)
            {
                var separators = new[] { "\r\n", "\n\r", "\n", "\r" };
                // The source is split into lines, accepting every line-break style, so each
                // error's line number can be traced back to the generated member that contains it.
                string[] assemblyStringLines = assemblyString.Split(separators, StringSplitOptions.None);
                _errorString = string.Empty;
                // The error text always starts with the count line, and each compiler error then
                // adds one line.
                _errorString = " Error count : " + results.Errors.Count.ToString() + Environment.NewLine;
                foreach (CompilerError error in results.Errors)
                {                
                    // Walks up from the error line (1-based, hence minus one) to the nearest line
                    // containing " Public ", the generated member heading; the match is
                    // case-sensitive. Reaching the first line means no heading was found, and the
                    // raw compiler text is used.
                    int errorLineCount = Math.Max(error.Line - 1, 0);
                    while (errorLineCount > 0 && !assemblyStringLines[errorLineCount].Contains(" Public "))
                    {
                        errorLineCount--;
                        if (errorLineCount == 0)
                        {
                            break;
                        }
                    }
                    if (errorLineCount == 0)
                    {
                        _errorString = _errorString + error.ErrorText + Environment.NewLine;
                    }
                    else
                    {
                        // The name is the text after the heading's first underscore, up to the
                        // next space. For a heading containing " Function MapPre_Load (" this
                        // gives "Load".
                        string name = assemblyStringLines[errorLineCount].Substring(assemblyStringLines[errorLineCount].IndexOf("_") + 1);
                        name = name.Substring(0, name.IndexOf(" "));
                        // The heading pattern chooses the message: destination definition,
                        // restriction, map pre or post task, or document pre or post task. A
                        // heading that matches none of these is reported as a calculation column.
                        if (assemblyStringLines[errorLineCount].Contains(" Function DestinationDefinition "))
                        {
                            _errorString = _errorString + "Error in defined destination: " + error.ErrorText + Environment.NewLine;
                        }
                        else if (assemblyStringLines[errorLineCount].Contains("_Restrictions (ParamArray"))
                        {
                            _errorString = string.Format("{0}Error in restriction: {1}{2}", _errorString, error.ErrorText, Environment.NewLine);
                        }
                        else if (assemblyStringLines[errorLineCount].Contains(" Function MapPre_"))
                        {
                            _errorString = _errorString + "Error in map pre task '" + name + "' : " + error.ErrorText + Environment.NewLine;
                        }
                        else if (assemblyStringLines[errorLineCount].Contains(" Function MapPostSuccess_"))
                        {
                            _errorString = _errorString + "Error in map post success task '" + name + "' : " + error.ErrorText + Environment.NewLine;
                        }
                        else if (assemblyStringLines[errorLineCount].Contains(" Function MapPostFailure_"))
                        {
                            _errorString = _errorString + "Error in map post failure task '" + name + "' : " + error.ErrorText + Environment.NewLine;
                        }
                        else if (assemblyStringLines[errorLineCount].Contains(" Function DocumentPostSuccess_"))
                        {
                            _errorString = _errorString + "Error in document post success task '" + name + "' : " + error.ErrorText + Environment.NewLine;
                        }
                        else if (assemblyStringLines[errorLineCount].Contains(" Function DocumentPostFailure_"))
                        {
                            _errorString = _errorString + "Error in document post failure task '" + name + "' : " + error.ErrorText + Environment.NewLine;
                        }
                        else if (assemblyStringLines[errorLineCount].Contains(" Function DocumentPre_"))
                        {
                            _errorString = _errorString + "Error in document pre task '" + name + "' : " + error.ErrorText + Environment.NewLine;
                        }
                        else
                        {
                            _errorString = _errorString + "Error in calculation column '" + name + "' : " + error.ErrorText + Environment.NewLine;
                        }
                        name = null;
                    }
                }
                assemblyStringLines = null;
                assemblyString = null;
                // Failure returns false without touching _assembly, so Assembly may still hold an
                // earlier successful result.
                _compiled = false;
                return _compiled;
            }

            try
            {
                // If reading CompiledAssembly throws, the exception is ignored and Assembly keeps
                // its previous value, possibly null, while Compiled still becomes true.
                _assembly = results.CompiledAssembly;
            }
            catch { }
            _errorString = string.Empty;
            _compiled = true;

            return _compiled;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// generates the complete text string from the currently defined class model
        /// </summary>
        /// <returns></returns>
        private string BuildAssemblyString()
        {
            // Builds the source as the include statements, then the namespace start, each class
            // with its fields and then its functions, the optional code and finally the namespace
            // end. Template placeholders are filled by plain string replacement in a fixed order.
            string output = string.Empty;
            string nameSpaces = string.Empty;

            foreach (string str in _includedNameSpaces)
            {
                nameSpaces = nameSpaces + string.Format(this.IncludeStatement(), str);
            }

            foreach (ClassBase classBase in _classes)
            {
                string classOut = string.Empty;

                // {0} in the class start template becomes the class name.
                classOut = classOut + classBase.ClassStart().Replace("{0}", classBase.Name);
                foreach (FieldBase field in classBase.Fields)
                {
                    // Checked by the full type name, and only for the C# class type. A value with
                    // a backslash but no doubled backslash gets every backslash doubled so it
                    // stays valid inside a C# string literal: C:\Temp becomes C:\\Temp, while
                    // C:\\Temp is left as is.
                    if (classBase.GetType().ToString() == "lanleRa.PelroTec.Engine.CSharpClass")
                    {
                        if ((field.Value.IndexOf(@"\") != -1) && (field.Value.IndexOf(@"\\") == -1))
                        {
                            // {0} becomes the field name, {1} its formatted type and {2} its
                            // value.
                            classOut = classOut + field.FieldDeclaration()
                                .Replace("{0}", field.FieldName).Replace("{1}", field.FormatReturnFieldType()).Replace("{2}", field.Value.Replace(@"\", @"\\"));
                        }
                        else
                        {
                            classOut = classOut + field.FieldDeclaration()
                                .Replace("{0}", field.FieldName).Replace("{1}", field.FormatReturnFieldType()).Replace("{2}", field.Value);
                        }
                    }
                    else
                    {
                        classOut = classOut + field.FieldDeclaration()
                            .Replace("{0}", field.FieldName).Replace("{1}", field.FormatReturnFieldType()).Replace("{2}", field.Value);
                    }
                }
                foreach (FunctionBase functionBase in classBase.Functions)
                {
                    string functionOut = string.Empty;
                    // Each function is built from its start template with the name, the user code
                    // copied verbatim, the default return filled with DefaultReturnValue, and the
                    // end template.
                    functionOut = functionOut + functionBase.FunctionStart().Replace("{0}", functionBase.FunctionName);
                    functionOut = functionOut + functionBase.Code;
                    functionOut = functionOut + functionBase.DefaultReturn().Replace("{0}", functionBase.DefaultReturnValue);
                    functionOut = functionOut + functionBase.FunctionEnd();
                    classOut = classOut + functionOut;
                }
                classOut += classBase.ClassEnd();

                output = output + classOut;
            }
           
            // The namespace start gets its {0} replaced by _nameSpace, and the includes sit
            // outside the namespace block.
            return output = nameSpaces + this.NameSpaceStart().Replace("{0}", _nameSpace) + output + _optionalCode + this.NameSpaceEnd();
        }

        #endregion
    }
}
