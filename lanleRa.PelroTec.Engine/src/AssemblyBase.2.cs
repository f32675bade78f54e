using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Reflection;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Base class used to create an exectutable program file assembly, including external references.
    /// </summary>
    public abstract class AssemblyBase
    {
        /// <summary>List of inherited ClassBase objects, including fields and functions</summary>
        private List<ClassBase> _classes;
        /// <summary>The namespace of the resulting assembly</summary>
        private string _nameSpace;
        /// <summary>List of namespaces required to run functions</summary>
        private List<string> _includedNameSpaces;
        /// <summary>List of assemblies required to run functions</summary>
        private List<string> _referencedAssemblies;
        /// <summary>Compiled status</summary>
        private bool _compiled;
        /// <summary>Contains the error returned during a failed compile attempt</summary>
        private string _errorString;
        /// <summary>The going to be the compiled version once compile is successful</summary>
        private Assembly _assembly;
        /// <summary> Optional code to be added to the end of the wrapper code for the map code.  Used to add in base classes. </summary>
        private string _optionalCode;

        /// <summary>Adds another class to the mapping of current assembly class objects</summary>
        /// <param name="name">Class name</param>
        /// <returns>Newly added ClassBase object</returns>
        public abstract ClassBase AddClass(string name);
        /// <summary>Used by abclass compiler, creates first few lines of assembly string, include first lines of actual code, if any.</summary>
        /// <returns>[Abstract] Formatted string</returns>
        public abstract string NameSpaceStart();
        /// <summary>Used by abclass compiler, creates ending lines of assembly string.</summary>
        /// <returns>[Abstract] Formatted string</returns>
        public abstract string NameSpaceEnd();
        /// <summary>Used by abclass compiler, creates statements used to include particular code base namespaces, such as system.io</summary>
        /// <returns>[Abstract] Formatted string</returns>
        public abstract string IncludeStatement();
        /// <summary>Called by compiler, this function (declared by child abClasses) will prepare the subsequent compilation process.</summary>
        /// <returns>[Abstract] Prepared code compiler, including reference to the proper CodeDom compiler</returns>
        public abstract ICodeCompiler HandleCreateCompiler();




        /// <summary>Class objects in assembly</summary>
        public List<ClassBase> Classes { get { return _classes; } }
        /// <summary>State of compiled assembly</summary>
        public Assembly Assembly { get { return _assembly; } } 
        /// <summary>Sets string of optional code</summary>
        public string OptionalCode
        {
            get { return _optionalCode; }
            set { _optionalCode = value; }
        }
        /// <summary>Boolean value, true if code was successfully compiled</summary>
        public bool Compiled { get { return _compiled; } }
        /// <summary>Set or reset list of 'included' namespaces</summary>
        public List<string> IncludedNameSpaces { get { return _includedNameSpaces; } set { _includedNameSpaces = value; } }
        /// <summary>Set or reset list of 'included' assemblies</summary>
        public List<string> ReferencedAssemblies { get { return _referencedAssemblies; } set { _referencedAssemblies = value; } }
        /// <summary>Naemspace of code compile, i.e: MapCompiledCode</summary>
        public string NameSpace { get { return _nameSpace; } }
        /// <summary>Error concatenated string returned during unsuccessful compile</summary>
        public string ErrorString { get { return _errorString; } }
        /// <summary>Class object by name</summary>
        /// <param name="className">Target class name (case-sensitive)</param>
        /// <returns>ClassBase object of target class name</returns>
        public ClassBase this[string className]
        {
            get
            {
                foreach (ClassBase item in _classes)
                {
                    if (item.Name == className)
                        return item;
                }
                return null;
            }
        }

        /// <summary>Abstract constructor, init with raw stuff</summary>
        /// <param name="nameSpace">differntiates this assembly</param>
        /// <param name="includedNameSpaces">Namespaces required to build and run functions</param>
        /// <param name="includedAssemblies">assemblies that need to be referenced</param>
        public AssemblyBase(string nameSpace, List<string> includedNameSpaces, List<string> includedAssemblies)
        {
            _nameSpace = nameSpace;
            _includedNameSpaces = includedNameSpaces;
            _classes = new List<ClassBase>();
            _referencedAssemblies = includedAssemblies;
            _optionalCode = string.Empty;
        }

        /// <summary>Compiles class, functions and code into dll</summary>
        /// <returns>bool true if compile successful</returns>
        public bool Compile()
        {
            ICodeCompiler cCompiler = HandleCreateCompiler();
            CompilerParameters cParams = new CompilerParameters();

            foreach (string item in _referencedAssemblies)
            {
                cParams.ReferencedAssemblies.Add(item);
            }

            //Memory instead of actual file
            cParams.GenerateInMemory = true;
            CompilerResults cResult = cCompiler.CompileAssemblyFromSource(cParams, BuildAssemblyString());
            if (cResult.Errors.HasErrors)
            {
                _errorString = string.Empty;
                _errorString = " Error count : " + cResult.Errors.Count.ToString();
                foreach (CompilerError item in cResult.Errors)
                {
                    _errorString += " - " + item.ErrorText + "\r\n";
                }
                _compiled = false;
                return _compiled;
            }

            _errorString = string.Empty;
            _assembly = cResult.CompiledAssembly;
            _compiled = true;
            return _compiled;
        }

        /// <summary>Build assembly string for code comile</summary>
        /// <returns>String of entire formatted assembly</returns>
        private string BuildAssemblyString()
        {
            //Get includes first
            string classString = string.Empty;
            string includeString = string.Empty;
            foreach (string item in _includedNameSpaces)
            {
                includeString += string.Format(IncludeStatement(), item);
            }
            foreach (ClassBase item in _classes)
            {
                //always resets after a function, to a new, empty variable
                string classHolder = string.Empty;
                classHolder += item.ClassStart().Replace("{0}", item.Name);

                foreach (FieldBase fld in item.Fields)
                {
                    classHolder += fld.FieldDeclaration().Replace("{0}", fld.FieldName).Replace("{1}", fld.FormatReturnFieldType()).Replace("{2}", fld.Value);
                }

                foreach (FunctionBase func in item.Functions)
                {
                    string functionHolder = string.Empty;

                    functionHolder += func.FunctionStart().Replace("{0}", func.FunctionName);

                    functionHolder += func.Code;

                    functionHolder += func.DefaultReturn().Replace("{0}", func.DefaultReturnValue);

                    functionHolder += func.FunctionEnd();

                    //add to class holder string
                    classHolder += functionHolder;
                }
                classHolder += item.ClassEnd();
                classString += classHolder;
            }
            string returnString = includeString + NameSpaceStart().Replace("{0}", _nameSpace) + classString + _optionalCode + NameSpaceEnd();
            classString = returnString;
            return returnString;
        }
    }
}
