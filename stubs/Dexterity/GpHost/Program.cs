// Plays the Dynamics GP client for an add-in, in place of GP: sets the session globals, loads the
// add-in assembly, creates each IDexterityAddIn class and calls Initialize, then opens/closes
// windows, sets and validates fields and clicks buttons of a product dictionary, which raises the
// events the add-in attached to. Usage:
//   mono GpHost.exe <addin.dll> [--global "Name=value"]... [--open P:Form/Window] [--close P:Form/Window]
//                   [--set "P:Form/Window/Field=value"] [--click P:Form/Window/Button]
// P is the dictionary's product id (e.g. 3835); globals are those of the core dictionary (User ID,
// Company ID, Intercompany ID, SQL Data Source Name, SQL Password, User Date, Language ID).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.GpHost
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length == 0) { Console.Error.WriteLine("usage: GpHost <addin.dll> [--global N=V] [--open|--close P:Form/Window] [--set P:Form/Window/Field=V] [--click P:Form/Window/Button]"); return 2; }
			Assembly addIn = Assembly.LoadFrom(Path.GetFullPath(args[0]));
			// GP probes its AddIns folder for the assemblies an add-in references; here that is the add-in's folder.
			string addInFolder = Path.GetDirectoryName(addIn.Location);
			AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
			{
				string file = Path.Combine(addInFolder, new AssemblyName(e.Name).Name + ".dll");
				return File.Exists(file) ? Assembly.LoadFrom(file) : null;
			};
			for (int i = 1; i + 1 < args.Length; i += 2)
				if (args[i] == "--global") SetValue(Dynamics.Dictionary.Globals[Name(args[i + 1])], Value(args[i + 1]));

			foreach (Type t in addIn.GetTypes())
				if (typeof(IDexterityAddIn).IsAssignableFrom(t) && !t.IsAbstract)
				{
					Console.WriteLine("Initialize " + t.FullName);
					((IDexterityAddIn)Activator.CreateInstance(t)).Initialize();
				}
			LoadDictionaries(addIn);

			for (int i = 1; i + 1 < args.Length; i += 2)
			{
				string what = args[i], target = args[i + 1];
				if (what == "--global") continue;
				string[] path = Name(target).Substring(target.IndexOf(':') + 1).Split('/');
				DictionaryRoot dictionary = DictionaryRoot.ForProduct(short.Parse(target.Substring(0, target.IndexOf(':')), CultureInfo.InvariantCulture));
				if (dictionary == null) throw new InvalidOperationException("No dictionary for " + target);
				Window window = dictionary.Forms[path[0]].Windows[path[1]];
				Console.WriteLine(what + " " + target);
				try
				{
					switch (what)
					{
						case "--open": window.Open(); break;
						case "--close": window.Close(); break;
						case "--click": ((PushButton)window.Fields[path[2]]).Click(); break;
						case "--set":
							FieldBase field = window.Fields[path[2]];
							SetValue(field, Value(target));
							field.RunValidate();
							break;
						default: throw new ArgumentException("unknown option " + what);
					}
				}
				catch (Exception e) when (e.GetType() != typeof(ArgumentException))
				{
					// GP reports an exception an add-in's event handler throws and goes on running; the
					// host's own usage errors (plain ArgumentException) end it.
					Console.WriteLine("Unhandled exception in the add-in: " + e.GetType().FullName + ": " + e.Message);
					Console.Error.WriteLine(e);
				}
			}
			// Screens the add-in opened stay up until the user closes them.
			while (Application.OpenForms.Count > 0) { Application.DoEvents(); Thread.Sleep(50); }
			return 0;
		}

		private static string Name(string assignment) { int e = assignment.IndexOf('='); return e < 0 ? assignment : assignment.Substring(0, e); }
		private static string Value(string assignment) { int e = assignment.IndexOf('='); return e < 0 ? string.Empty : assignment.Substring(e + 1); }

		/// <summary>The wrapper assemblies the add-in uses register their dictionaries when their root class starts.</summary>
		private static void LoadDictionaries(Assembly addIn)
		{
			string folder = Path.GetDirectoryName(addIn.Location);
			foreach (AssemblyName reference in addIn.GetReferencedAssemblies())
			{
				string file = Path.Combine(folder, reference.Name + ".dll");
				Assembly a = File.Exists(file) ? Assembly.LoadFrom(file) : null;
				Type root = a == null ? null : a.GetType("Microsoft.Dexterity.Applications.root");
				if (root != null) RuntimeHelpers.RunClassConstructor(root.TypeHandle);
			}
		}

		/// <summary>Types the text into the field, as a user does.</summary>
		private static void SetValue(FieldBase field, string text)
		{
			for (Type t = field.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty("Value", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (p == null || !p.CanWrite) continue;
				Type type = p.PropertyType;
				p.SetValue(field, type == typeof(DateTime) ? DateTime.Parse(text, CultureInfo.InvariantCulture) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture), null);
				return;
			}
			throw new ArgumentException(field.Name + " takes no value");
		}
	}
}
