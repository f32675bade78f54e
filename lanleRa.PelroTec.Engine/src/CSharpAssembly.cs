/*
 * Supplies the C#-specific pieces of a generated source file: text templates for opening and
 * closing the namespace, one using line per included namespace, a factory for the CodeDom C#
 * compiler, and creation of C# class builders. Those builders are kept in the inherited Classes
 * list. The constructor only passes the namespace, included namespaces and referenced assemblies
 * on to AssemblyBase. Every class made through AddClass gets this assembly as its parent.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A class to help with creating C# assembly code
    /// </summary>
    public class CSharpAssembly : AssemblyBase
    {
        /// <summary>
        /// Creates a new instance of a C# Assembly
        /// </summary>
        /// <param name="nameSpace">The .NET namespace to compile the code under</param>
        /// <param name="includedNameSpaces">The .NET namespaces to include in this code</param>
        /// <param name="referencedAssemblies">The .NET assemblies to include for compiling this code</param>
        public CSharpAssembly(string nameSpace, List<string> includedNameSpaces, List<string> referencedAssemblies)
            : base(nameSpace, includedNameSpaces, referencedAssemblies)
        {

        }

        /// <summary>
        /// Adds a C# class to compile in
        /// </summary>
        /// <param name="name">the name of the C# class</param>
        /// <returns>The new C# class object</returns>
        public override ClassBase AddClass(string name)
        {
            // Each call builds and appends a new class, so calling twice with one name gives two
            // entries; this method does no duplicate check.
            var newClass = new CSharpClass(this, name);
            Classes.Add(newClass);
            return newClass;
        }

        /// <summary>
        /// returns the start portion of namespace declaration
        /// </summary>
        /// <returns></returns>
        public override string NameSpaceStart()
        {
            // The {0} slot takes the namespace name. The opening brace written here stays open
            // until NameSpaceEnd supplies the matching closing brace.
            return "\r\n\r\nnamespace {0}\r\n" +
                   "{            \r\n";
        }

        /// <summary>
        /// Returns the end of the NameSpace section
        /// </summary>
        /// <returns></returns>
        public override string NameSpaceEnd()
        {
            return "\r\n\r\n}";
        }

        /// <summary>
        /// returns the include statement section
        /// </summary>
        /// <returns></returns>
        public override string IncludeStatement()
        {
            return "\r\nusing {0};";
        }

        /// <summary>
        /// Handles creating the C# compiler for this language class
        /// </summary>
        /// <returns>The new C# compiler</returns>
        public override System.CodeDom.Compiler.ICodeCompiler HandleCreateCompiler()
        {
            return new Microsoft.CSharp.CSharpCodeProvider().CreateCompiler();
        }
    }
}
