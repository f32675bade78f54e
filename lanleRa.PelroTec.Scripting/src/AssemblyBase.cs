/*
 * Holds a language-neutral model of an in-memory assembly (its classes, imported namespaces and
 * references), turns it into one source text and compiles it with CodeDOM. Subclasses supply the
 * language pieces: the class factory, namespace start and end, import statement and compiler.
 * Compile builds the reference options and calls BuildAssemblyString. On failure it maps each
 * compiler error back to the task or calculated column whose generated member holds it and
 * collects the text in ErrorString. Classes, fields and functions must be added before Compile,
 * because the model is read only then.
 */
namespace lanleRa.PelroTec.Scripting
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Reflection;

    public abstract class AssemblyBase
    {
        private List<ClassBase> _classes;
        private string _nameSpace;
        private List<string> _includedNameSpaces;
        private List<string> _referencedAssemblies;
        /// <summary>
        /// Reflects only the latest Compile call; false before any call and after a failed one.
        /// </summary>
        private bool _compiled;
        private string _errorString;
        private Assembly _assembly;
        /// <summary>
        /// Extra source that goes inside the namespace after all classes; starts empty.
        /// </summary>
        private string _optionalCode;


        public List<ClassBase> Classes
        {
            get { return _classes; }
        }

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

        public string ErrorString
        {
            get { return _errorString; }
        }

        public ClassBase this[string className]
        {
            // Returns the first class with that exact name, or null when none matches.
            get { return _classes.FirstOrDefault(dynClass => dynClass.Name == className); }
        }

        /// <summary>
        /// The lists are kept by reference, not copied, so later changes made through the caller's
        /// lists show up in the next Compile.
        /// </summary>
        public AssemblyBase(string nameSpace, List<string> includedNameSpaces, List<string> includedAssemblies)
        {
            _nameSpace = nameSpace;
            _includedNameSpaces = includedNameSpaces;

            _classes = new List<ClassBase>();
            _referencedAssemblies = includedAssemblies;
            _optionalCode = string.Empty;
        }

        /// <summary>
        /// Returns true when the source compiles; otherwise returns false with ErrorString filled
        /// and Assembly left unchanged.
        /// </summary>
        public bool Compile()
        {
            ICodeCompiler codeCompiler = this.HandleCreateCompiler();

            CompilerParameters compilerParameters = new CompilerParameters()
            {
                CompilerOptions = string.Empty,
            };


            List<string> paths = new List<string>();

            // A reference with a backslash is taken as a full path and also collected for the
            // options below. A name containing pelrotec in any case is placed under the
            // application's base directory. Any other name, such as System.dll, is passed as is.
            foreach (string s in _referencedAssemblies)
            {
                if (s.Contains(@"\"))
                {
                    paths.Add(s);
                    compilerParameters.ReferencedAssemblies.Add(s);
                }
                else if (s.ToLower().Contains("pelrotec"))
                    compilerParameters.ReferencedAssemblies.Add(AppDomain.CurrentDomain.BaseDirectory + "\\" + s);
                else
                    compilerParameters.ReferencedAssemblies.Add(s);
            }
            // For C:\libs\A.dll and D:\x\B.dll in a C# model, the options become
            // /lib:"C:\libs";"D:\x" /reference:A.dll;B.dll. A VB model gets /libpath: instead,
            // chosen by the type name of the first class.
            if (paths.Count > 0)
            {
                var reference = string.Empty;
                var lib = string.Empty;
                foreach (string p in paths)
                {
                    // The first path opens each list with its switch; later paths add a semicolon
                    // separator.
                    reference += reference.Length == 0 ? "/reference:" : ";";
                    lib += lib.Length == 0
                        ? (_classes != null && _classes.Count > 0
                            ? (_classes[0].GetType().ToString() ==
                               "lanleRa.PelroTec.Scripting.CSharpClass"
                                 ? "/lib:"
                                 : "/libpath:")
                            : "/libpath:")
                        : ";";
                    reference = reference + p.Substring(p.LastIndexOf(@"\") + 1);
                    lib = lib + "\"" + p.Substring(0, p.LastIndexOf(@"\")) + "\"";
                }
                compilerParameters.CompilerOptions = lib + " " + reference;
            }

            // The output stays in memory and is reached through CompiledAssembly below.
            compilerParameters.GenerateInMemory = true;
            string source = BuildAssemblyString();

            CompilerResults cr = codeCompiler.CompileAssemblyFromSource(compilerParameters, source);

            if (cr.Errors.HasErrors)
            {
                // Splits on every line-break style so that a 1-based compiler line number, minus
                // one, indexes these lines.
                string[] lines = source.Split(new[] { "\r\n", "\n\r", "\n", "\r" }, StringSplitOptions.None);
                _errorString = string.Empty;
                _errorString = String.Format(" Error count : {0}{1}", cr.Errors.Count, Environment.NewLine);
                foreach (CompilerError ce in cr.Errors)
                {
                    int lineNumber = ce.Line - 1;


                    if (lineNumber == -1)
                        lineNumber = 0;
                    // Walks up to the nearest line holding " Public " to find the enclosing
                    // generated member. The match is case-sensitive, so it finds the capitalised
                    // Public lines of VB output, while generated C# members use lowercase public.
                    // Reaching the top means no member was found.
                    while (!lines[lineNumber].Contains(@" Public "))
                    {
                        lineNumber--;
                        if (lineNumber <= 0)
                        {
                            lineNumber = 0;
                            break;
                        }
                    }
                    // An error outside any member is reported with the compiler text alone.
                    if (lineNumber == 0)
                    {
                        _errorString = _errorString + ce.ErrorText + Environment.NewLine;
                    }
                    else
                    {
                        // Takes the text after the first underscore up to the next space, so
                        // Public Function MapPre_Load (ParamArray ... gives Load.
                        var fun = lines[lineNumber].Substring(lines[lineNumber].IndexOf("_") + 1);
                        fun = fun.Substring(0, fun.IndexOf(" "));

                        // Checked in this order, the member line picks the message; a line
                        // matching no task pattern is reported as a calculation column.
                        if (lines[lineNumber].Contains(" Function DestinationDefinition "))
                        {
                            _errorString = String.Format("{0}Error in defined destination: {1}{2}",
                                _errorString, ce.ErrorText, Environment.NewLine);}
                        else if (lines[lineNumber].Contains(@"_Restrictions (ParamArray"))
                        {
                            _errorString = String.Format("{0}Error in restriction: {1}{2}",
                                _errorString, ce.ErrorText, Environment.NewLine);
                        }
                        else if (lines[lineNumber].Contains(@" Function MapPre_"))
                        {
                            _errorString = String.Format("{0}Error in map pre task '{1}' : {2}{3}",
                                _errorString, fun, ce.ErrorText, Environment.NewLine);
                        }
                        else if (lines[lineNumber].Contains(" Function MapPostSuccess_"))
                        {
                            _errorString = String.Format("{0}Error in map post success task '{1}' : {2}{3}",
                                _errorString, fun, ce.ErrorText, Environment.NewLine);
                        }
                        else if (lines[lineNumber].Contains(" Function MapPostFailure_"))
                        {
                            _errorString = String.Format("{0}Error in map post failure task '{1}' : {2}{3}",
                                _errorString, fun, ce.ErrorText, Environment.NewLine);
                        }
                        else if (lines[lineNumber].Contains(" Function DocumentPostSuccess_"))
                        {
                            _errorString = String.Format("{0}Error in document post success task '{1}' : {2}{3}",
                                _errorString, fun, ce.ErrorText, Environment.NewLine);
                        }
                        else if (lines[lineNumber].Contains(" Function DocumentPostFailure_"))
                        {
                            _errorString = String.Format("{0}Error in document post failure task '{1}' : {2}{3}",
                                _errorString, fun, ce.ErrorText, Environment.NewLine);
                        }
                        else if (lines[lineNumber].Contains(" Function DocumentPre_"))
                        {
                            _errorString = String.Format("{0}Error in document pre task '{1}' : {2}{3}",
                                _errorString, fun, ce.ErrorText, Environment.NewLine);
                        }
                        else
                        {
                            _errorString = String.Format("{0}Error in calculation column '{1}' : {2}{3}",
                                _errorString, fun, ce.ErrorText, Environment.NewLine);
                        }
                        fun = null;
                    }
                }
                lines = null;
                source = null;
                _compiled = false;
                return _compiled;
            }
            try
            {
                _assembly = cr.CompiledAssembly;
            }
            catch
            {
            }

            _errorString = string.Empty;
            _compiled = true;

            return _compiled;
        }

        /// <summary>
        /// Assembles import lines, namespace start, each class (fields first, then functions),
        /// optional code and namespace end. Templates are filled with Replace rather than
        /// string.Format because the C# templates contain literal braces that Format would reject.
        /// </summary>
        private string BuildAssemblyString()
        {
            string source = string.Empty;
            string header = string.Empty;

            header = _includedNameSpaces.Aggregate(header, (current, nameSpace) => current +
                                                                                   string.Format(IncludeStatement(),
                                                                                       nameSpace));
            // Always imported because the Invoke member added by each ClassEnd uses BindingFlags.
            header += string.Format(IncludeStatement(), "System.Reflection");
            

            foreach (var dynamicClass in _classes)
            {
                string classSource = string.Empty;
                classSource += dynamicClass.ClassStart().Replace("{0}", dynamicClass.Name);

                foreach (var field in dynamicClass.Fields)
                {
                    var fieldType = dynamicClass.GetType();
                    // Only C# fields get backslash handling, chosen by the class's type name. VB
                    // values go in unchanged because VB string literals do not treat backslash as
                    // an escape.
                    if (fieldType.ToString() == "lanleRa.PelroTec.Scripting.CSharpClass")
                    {
                        // A value with single backslashes, e.g. = "C:\temp", has them doubled to =
                        // "C:\\temp"; an escaped quote \" keeps its one backslash.
                        if (field.Value.IndexOf(@"\") != -1 && field.Value.IndexOf(@"\\") == -1)
                            classSource += field.FieldDeclaration()
                            .Replace("{0}", field.FieldName)
                            .Replace("{1}", field.FormatReturnFieldType())
                            .Replace("{2}", field.Value.Replace(@"\", @"\\").Replace(@"\\""", @"\"""));

                        else if (field.Value.Contains(@"\"))
                        {
                            // A value that already holds a double backslash is instead made
                            // verbatim by turning "= " into "= @", so = "C:\\temp" becomes =
                            // @"C:\\temp".
                            classSource += field.FieldDeclaration()
                                .Replace("{0}", field.FieldName)
                                .Replace("{1}", field.FormatReturnFieldType())
                                .Replace("{2}", field.Value.Replace(@"= ", @"= @"));
                        }
                        else
                        {
                            classSource += field.FieldDeclaration().Replace("{0}", field.FieldName).Replace("{1}",
                            field.FormatReturnFieldType()).Replace("{2}", field.Value);
                        }
                    }
                    else
                    {
                        classSource += field.FieldDeclaration().Replace("{0}", field.FieldName).Replace("{1}",
                        field.FormatReturnFieldType()).Replace("{2}", field.Value);
                    }
                    
                }

                // Each function is the start template, the user's code, the default return and the
                // end template, in that order, so the default return runs only when the code falls
                // through.
                foreach (var function in dynamicClass.Functions)
                {
                    string functionSource = string.Empty;
                    functionSource += function.FunctionStart().Replace("{0}", function.FunctionName);
                    functionSource += function.Code;
                    functionSource += function.DefaultReturn().Replace("{0}", function.DefaultReturnValue);
                    functionSource += function.FunctionEnd();
                    classSource += functionSource;
                }
                classSource += dynamicClass.ClassEnd();
                source += classSource;
            }
            // Optional code lands inside the namespace after the classes, so it can declare more
            // types beside them.
            return header + NameSpaceStart().Replace("{0}", _nameSpace) + source + _optionalCode + NameSpaceEnd();
        }

        /// <summary>
        /// Override to handle class
        /// </summary>
        public abstract ClassBase AddClass(string name);

        /// <summary>
        /// Override to handle namespace start
        /// </summary>
        public abstract string NameSpaceStart();

        /// <summary>
        /// Override to handle namespace end
        /// </summary>
        public abstract string NameSpaceEnd();

        /// <summary>
        /// Override to handle importing a namespaces
        /// </summary>
        public abstract string IncludeStatement();

        /// <summary>
        /// Returns the compiler that Compile uses; each subclass picks the provider matching its
        /// own templates.
        /// </summary>
        public abstract ICodeCompiler HandleCreateCompiler();
    }
}
