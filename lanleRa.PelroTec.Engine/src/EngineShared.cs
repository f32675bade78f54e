using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("20.18.1.11")]
