/*
 * Wraps script code compiled at run time so a host can drive it through a remoting proxy.
 * CompileAssembly compiles an AssemblyBase and keeps either the loaded assembly or the error text.
 * GetCompiled and GetErrorString then report that outcome, so they only mean something after a
 * compile. Invoke calls a method of the concrete subclass by name. The constructor stores the
 * lists it is given as they are.
 */
namespace lanleRa.PelroTec.Scripting
{
	// Usings
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Windows.Forms;

	// PelroTec Usings
	using lanleRa.PelroTec.Engine;

	/// <summary>
	/// Base class for Dynamic Assembly
	/// </summary>
	public abstract class DynamicAssemblyBase : MarshalByRefObject, RemoteLoader.IRemoteInterface
	{
		#region Fields

		/// <summary>
		/// Set only when a compile yields an assembly, and cleared by a failed compile.
		/// </summary>
		private AssemblyBase _assemblyCompiled;
		private List<string> _includedNamespaces;
		private List<string> _referencedAssemblies;
		private List<GlobalVariable> _globalVariables;
		private string _errorString;

		#endregion Fields

		#region Properties

		private Assembly _assembly;
		public Assembly Assembly
		{
			get
			{
				return _assembly;
			}
			set
			{
				_assembly = value;
			}
		}

		/// <summary>
		/// List of namespaces to include to allow compilation of code string
		/// </summary>
		public List<string> IncludeNameSpaces
		{
			get
			{
				return _includedNamespaces;
			}
			set
			{
				_includedNamespaces = value;
			}
		}
		
		/// <summary>
		/// Lists of assemblies to include when compiling the code string
		/// </summary>
		public List<string> ReferencedAssemblies
		{
			get
			{
				return _referencedAssemblies;
			}
			set
			{
				_referencedAssemblies = value;
			}
		}

		#endregion Properties

		#region Constructors

		public DynamicAssemblyBase(List<GlobalVariable> variables, List<string> namespaces, List<string> references)
		{
			_globalVariables = variables;
			_includedNamespaces = namespaces;
			_referencedAssemblies = references;
		}

		#endregion

		#region Methods

		public object Invoke(string lcMethod, Object[] parameters)
		{
			// The method is looked up on the runtime subclass type, so lcMethod must name a method
			// that subclass declares or inherits. Exceptions thrown inside it arrive wrapped in
			// TargetInvocationException.
			return this.GetType().InvokeMember(lcMethod, BindingFlags.InvokeMethod, null, this, parameters);
		}
		
		public override object InitializeLifetimeService()
		{
			var result = base.InitializeLifetimeService() as System.Runtime.Remoting.Lifetime.ILease;
			// A lease can only be changed while still Initial. A zero initial lease time makes the
			// remoted object's lease infinite, so it stays alive while the host holds the proxy.
			if (result.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
			{
				result.InitialLeaseTime = TimeSpan.Zero;
			}
			return result;

		}

		public bool GetCompiled()
		{
			try
			{
				// False before any successful compile, because the field stays null.
				return (_assemblyCompiled != null && _assemblyCompiled.Compiled);
			}
			catch(Exception ex)
			{
				throw new DynamicAssemblyException(ex.Message, ex.InnerException) { PelroTecMessage = "Could not retrieve compilation status."};
			}
		}

		public void CompileAssembly(AssemblyBase assembly)
		{
			assembly.Compile();
			// A null Assembly is taken as failure, and only then is the error text captured.
			if(assembly.Assembly != null)
			{
				_assembly = assembly.Assembly;
				_assemblyCompiled = assembly;
			}
			else
			{
				_errorString = assembly.ErrorString;
				_assemblyCompiled = null;
			}
		}

		public string GetErrorString()
		{
			try
			{
				if(_assemblyCompiled != null)
				{
					// Returns an empty string when the kept compile reports Compiled, and the
					// stored error text otherwise.
					return _assemblyCompiled.Compiled ? string.Empty : _errorString;
				}
				else
				{
					// Null if CompileAssembly has never been called.
					return _errorString;
				}
			}
			catch (Exception ex)
			{
				throw new DynamicAssemblyException(ex.Message, ex.InnerException) { PelroTecMessage = "Failed to retrieve compilation error message."};
			}
		}

		#endregion Methods
	}
}
