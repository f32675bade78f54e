// Stand-in for the dictionary side of Microsoft.Dexterity.Bridge (Dynamics GP .NET interop): the
// dictionary root with its forms, windows, scrolling windows, commands, tables, procedures, functions
// and globals. GP reads resource definitions from the dictionary file; here there is none, so when a
// wrapper assembly checks its version (ValidateVersion) the root learns each field's kind and type
// from the wrapper's own [OriginalName] members. Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Microsoft.Dexterity.Bridge
{
	/// <summary>Resources of one kind, by name; made on first use.</summary>
	public class BaseNamedCollection<T> where T : class
	{
		private readonly Dictionary<string, T> items = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);
		private readonly Func<string, T> create;

		internal BaseNamedCollection(Func<string, T> create) { this.create = create; }

		public T this[string name]
		{
			get
			{
				T item;
				if (!items.TryGetValue(name, out item))
				{
					item = create(name);
					items[name] = item;
				}
				return item;
			}
		}

		public bool Contains(string name) { return items.ContainsKey(name); }
		internal List<string> Names { get { return new List<string>(items.Keys); } }
		public int Count { get { return items.Count; } }

		public void Remove(T item)
		{
			foreach (KeyValuePair<string, T> p in items)
				if (p.Value == item) { items.Remove(p.Key); return; }
		}
	}

	/// <summary>The root of one product's dictionary.</summary>
	public class DictionaryRoot
	{
		private static readonly Dictionary<Assembly, DictionaryRoot> byAssembly = new Dictionary<Assembly, DictionaryRoot>();
		private static readonly Dictionary<short, DictionaryRoot> byProduct = new Dictionary<short, DictionaryRoot>();
		private static readonly object sync = new object();

		internal readonly Dictionary<string, FieldDefinition> definitions = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase);
		internal readonly Dictionary<string, TableData> tableData = new Dictionary<string, TableData>(StringComparer.OrdinalIgnoreCase);

		public DictionaryRoot(short productId, bool isCore)
		{
			ProductId = productId;
			IsCore = isCore;
			Forms = new BaseNamedCollection<DictionaryForm>(n => new DictionaryForm(n, this));
			Tables = new BaseNamedCollection<Table>(n => new Table(n, null, this));
			Procedures = new BaseNamedCollection<Script>(n => new Script(n, false, this));
			Functions = new BaseNamedCollection<Script>(n => new Script(n, true, this));
			Globals = new BaseNamedCollection<FieldBase>(n => CreateField(n, "globals"));
			lock (sync) byProduct[productId] = this;
		}

		public DictionaryRoot(int productId, bool isCore) : this((short)productId, isCore) { }

		public short ProductId { get; private set; }
		public bool IsCore { get; private set; }
		public BaseNamedCollection<DictionaryForm> Forms { get; private set; }
		public BaseNamedCollection<Table> Tables { get; private set; }
		public BaseNamedCollection<Script> Procedures { get; private set; }
		public BaseNamedCollection<Script> Functions { get; private set; }
		public BaseNamedCollection<FieldBase> Globals { get; private set; }

		/// <summary>The dictionary of the calling wrapper assembly.</summary>
		public static DictionaryRoot Dictionary
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ForCaller(Assembly.GetCallingAssembly()); }
		}

		/// <summary>The dictionary a product id names (the host uses this to reach a loaded product).</summary>
		public static DictionaryRoot ForProduct(short productId)
		{
			lock (sync)
			{
				DictionaryRoot root;
				return byProduct.TryGetValue(productId, out root) ? root : null;
			}
		}

		internal static DictionaryRoot ForAssembly(Assembly assembly)
		{
			lock (sync)
			{
				DictionaryRoot root;
				if (byAssembly.TryGetValue(assembly, out root)) return root;
			}
			// The wrapper's own "root" class registers the dictionary in its static constructor.
			Type holder = assembly.GetType("Microsoft.Dexterity.Applications.root");
			if (holder != null) System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(holder.TypeHandle);
			lock (sync)
			{
				DictionaryRoot root;
				if (byAssembly.TryGetValue(assembly, out root)) return root;
			}
			throw new InvalidOperationException("No dictionary is loaded for " + assembly.GetName().Name);
		}

		/// <summary>
		/// The dictionary of a calling wrapper assembly. When the call came through code the JIT
		/// inlined into another assembly, that assembly has no dictionary; then the one product
		/// dictionary loaded is meant.
		/// </summary>
		internal static DictionaryRoot ForCaller(Assembly caller)
		{
			if (caller.GetType("Microsoft.Dexterity.Applications.root") != null) return ForAssembly(caller);
			lock (sync)
			{
				DictionaryRoot root;
				if (byAssembly.TryGetValue(caller, out root)) return root;
				DictionaryRoot only = null;
				foreach (DictionaryRoot r in byAssembly.Values)
				{
					if (only != null && only != r) throw new InvalidOperationException("Several dictionaries are loaded; " + caller.GetName().Name + " names none.");
					only = r;
				}
				if (only == null) throw new InvalidOperationException("No dictionary is loaded.");
				return only;
			}
		}

		/// <summary>Binds the wrapper assembly to this dictionary and reads its field definitions from it.</summary>
		public void ValidateVersion(Assembly assembly)
		{
			lock (sync) byAssembly[assembly] = this;
			Type[] types;
			try { types = assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
			foreach (Type type in types)
				foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
				{
					foreach (OriginalNameAttribute a in p.GetCustomAttributes(typeof(OriginalNameAttribute), false))
						Define(a.OriginalName, p.PropertyType);
				}
		}

		/// <summary>Records what a wrapper member of this type says about the named field.</summary>
		internal void Define(string fieldName, Type declared)
		{
			FieldDefinition def = Describe(declared);
			if (def == null) return;
			FieldDefinition known;
			if (definitions.TryGetValue(fieldName, out known) && known.Kind != FieldKind.Value) return;
			definitions[fieldName] = def;
		}

		private static FieldDefinition Describe(Type declared)
		{
			if (declared == typeof(PushButton)) return new FieldDefinition { Kind = FieldKind.PushButton };
			if (declared.IsGenericType)
			{
				Type g = declared.GetGenericTypeDefinition();
				Type arg = declared.GetGenericArguments()[0];
				if (g == typeof(SingleSelectList<>)) return new FieldDefinition { Kind = FieldKind.List, ValueType = arg };
				// Every array field gets a fixed length of 10 in this stub; in Dynamics GP an
				// array field's size comes from its definition in the dictionary, so indexes from
				// 10 up fail here even where the real field is longer, and shorter real arrays
				// gain extra elements.
				if (g == typeof(FieldArrayReadWrite<>) || g == typeof(FieldArray<>)) return new FieldDefinition { Kind = FieldKind.Array, ValueType = arg, Length = 10 };
				if (g == typeof(Field<>) || g == typeof(FieldWithEvents<>) || g == typeof(FieldReadWrite<>) || g == typeof(FieldReadOnly<>))
					return new FieldDefinition { Kind = FieldKind.Value, ValueType = arg };
				return null;
			}
			// A composite wrapper is built on a CompositeField and reads its value as a data struct.
			if (declared.GetConstructor(new Type[] { typeof(CompositeField) }) != null)
			{
				PropertyInfo value = declared.GetProperty("Value", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) ?? declared.GetProperty("Value");
				if (value != null) return new FieldDefinition { Kind = FieldKind.Composite, ValueType = value.PropertyType };
			}
			return null;
		}

		/// <summary>Defines a field from the host side (for fields no wrapper member names).</summary>
		public void DefineField<T>(string fieldName)
		{
			definitions[fieldName] = new FieldDefinition { Kind = FieldKind.Value, ValueType = typeof(T) };
		}

		internal FieldBase CreateField(string fieldName, string owner)
		{
			FieldDefinition def;
			if (!definitions.TryGetValue(fieldName, out def))
				throw new ArgumentException("Field '" + fieldName + "' is not defined in dictionary " + ProductId + ".");
			FieldBase f = FieldFactory.Create(def);
			f.Anchor(fieldName, owner, this);
			f.ResetValue();
			return f;
		}

		internal TableData DataOf(string tableName)
		{
			lock (tableData)
			{
				TableData d;
				if (!tableData.TryGetValue(tableName, out d)) tableData[tableName] = d = new TableData();
				return d;
			}
		}

		public static Argument PrimitiveToArgument<T>(FieldReadOnly<T> field)
		{
			Argument arg = new Argument();
			if (field == null) return arg;
			arg.Value = field.Value;
			if (field.IsAnchored)
			{
				arg.Handle = field.FullName;
				arg.ProductId = field.Dictionary.ProductId;
				arg.Anchor = field;
			}
			else
			{
				arg.Anchor = field;
			}
			return arg;
		}

		public static Argument ArrayOfPrimitivesToArgument<T>(FieldArray<T> array)
		{
			Argument arg = new Argument();
			Argument[] items = new Argument[array.Length];
			for (int i = 0; i < items.Length; i++) items[i] = PrimitiveToArgument<T>(array[i]);
			arg.Value = items;
			if (array.IsAnchored) { arg.Handle = array.FullName; arg.ProductId = array.Dictionary.ProductId; }
			return arg;
		}
	}

	/// <summary>How a wrapper reaches its dictionary: root.Dictionary and the argument helpers.</summary>
	public class DictionaryAccess
	{
		internal DictionaryAccess(DictionaryRoot dictionary) { Dictionary = dictionary; }
		public DictionaryRoot Dictionary { get; private set; }
		public Argument PrimitiveToArgument<T>(FieldReadOnly<T> field) { return DictionaryRoot.PrimitiveToArgument(field); }
		public Argument ArrayOfPrimitivesToArgument<T>(FieldArray<T> array) { return DictionaryRoot.ArrayOfPrimitivesToArgument(array); }
	}

	/// <summary>A dictionary form: its windows, scripts, commands and form-level tables; opens and closes.</summary>
	public class DictionaryForm
	{
		private readonly List<KeyValuePair<string, EventHandler>> menuHandlers = new List<KeyValuePair<string, EventHandler>>();

		internal DictionaryForm(string name, DictionaryRoot dictionary)
		{
			Name = name;
			Dictionary = dictionary;
			Windows = new BaseNamedCollection<Window>(n => new Window(n, this));
			Procedures = new BaseNamedCollection<Script>(n => new Script(name + "." + n, false, dictionary));
			Functions = new BaseNamedCollection<Script>(n => new Script(name + "." + n, true, dictionary));
			Commands = new BaseNamedCollection<Command>(n => new Command(n, this));
			Tables = new BaseNamedCollection<Table>(n => new Table(n, name, dictionary));
		}

		public string Name { get; private set; }
		public DictionaryRoot Dictionary { get; private set; }
		public BaseNamedCollection<Window> Windows { get; private set; }
		public BaseNamedCollection<Script> Procedures { get; private set; }
		public BaseNamedCollection<Script> Functions { get; private set; }
		public BaseNamedCollection<Command> Commands { get; private set; }
		public BaseNamedCollection<Table> Tables { get; private set; }
		public bool IsOpen { get; private set; }
		public bool IsChanged { get; set; }

		public event CancelEventHandler OpenBeforeOriginal;
		public event EventHandler OpenAfterOriginal;
		public event CancelEventHandler CloseBeforeOriginal;
		public event EventHandler CloseAfterOriginal;

		public void Open()
		{
			if (IsOpen) return;
			if (!Raise(OpenBeforeOriginal)) return;
			IsOpen = true;
			OpenAfterOriginal?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Closes the open windows, then the form.</summary>
		public void Close()
		{
			if (!IsOpen) return;
			if (!Raise(CloseBeforeOriginal)) return;
			closing = true;
			try { foreach (Window w in openWindows.ToArray()) w.Close(); }
			finally { closing = false; }
			IsOpen = false;
			IsChanged = false;
			CloseAfterOriginal?.Invoke(this, EventArgs.Empty);
		}

		internal readonly List<Window> openWindows = new List<Window>();
		internal bool closing;

		public void AddMenuHandler(EventHandler eventHandler, string menuItemName) { AddMenuHandler(eventHandler, menuItemName, null); }
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			menuHandlers.Add(new KeyValuePair<string, EventHandler>(menuItemName, eventHandler));
		}

		/// <summary>Chooses an add-in menu item of this form: runs the handlers added for it.</summary>
		public void ChooseMenuItem(string menuItemName)
		{
			foreach (KeyValuePair<string, EventHandler> h in menuHandlers.ToArray())
				if (h.Key == menuItemName) h.Value(this, EventArgs.Empty);
		}

		internal static bool Raise(CancelEventHandler handler)
		{
			if (handler == null) return true;
			CancelEventArgs e = new CancelEventArgs();
			handler(null, e);
			return !e.Cancel;
		}
	}

	/// <summary>A window of a form: its fields and scrolling windows; opens, closes, activates, prints.</summary>
	public class Window
	{
		internal Window(string name, DictionaryForm form)
		{
			Name = name;
			Form = form;
			Fields = new BaseNamedCollection<FieldBase>(n => form.Dictionary.CreateField(n, "window " + name + " of form " + form.Name));
			ScrollingWindows = new BaseNamedCollection<ScrollingWindow>(n => new ScrollingWindow(n, this));
		}

		public string Name { get; private set; }
		public DictionaryForm Form { get; private set; }
		public BaseNamedCollection<FieldBase> Fields { get; private set; }
		public BaseNamedCollection<ScrollingWindow> ScrollingWindows { get; private set; }
		public bool IsOpen { get; private set; }
		public bool IsChanged { get; set; }

		public event CancelEventHandler OpenBeforeOriginal;
		public event EventHandler OpenAfterOriginal;
		public event CancelEventHandler CloseBeforeOriginal;
		public event EventHandler CloseAfterOriginal;
		public event CancelEventHandler ActivateBeforeOriginal;
		public event EventHandler ActivateAfterOriginal;
		public event CancelEventHandler PrintBeforeOriginal;
		public event EventHandler PrintAfterOriginal;

		/// <summary>Opens the window (and its form, when closed).</summary>
		public void Open()
		{
			if (IsOpen) return;
			Form.Open();
			if (!Form.IsOpen) return;
			if (!DictionaryForm.Raise(OpenBeforeOriginal)) return;
			IsOpen = true;
			Form.openWindows.Add(this);
			OpenAfterOriginal?.Invoke(this, EventArgs.Empty);
			Activate();
		}

		public void Close()
		{
			if (!IsOpen) return;
			if (!DictionaryForm.Raise(CloseBeforeOriginal)) return;
			IsOpen = false;
			IsChanged = false;
			Form.openWindows.Remove(this);
			CloseAfterOriginal?.Invoke(this, EventArgs.Empty);
			// Closing the last open window closes its form, as closing a form's main window does in GP.
			if (Form.openWindows.Count == 0 && !Form.closing) Form.Close();
		}

		/// <summary>Brings the window to the front: raises its activate events.</summary>
		public void Activate()
		{
			if (DictionaryForm.Raise(ActivateBeforeOriginal)) ActivateAfterOriginal?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Prints the window: raises its print events.</summary>
		public void Print()
		{
			if (DictionaryForm.Raise(PrintBeforeOriginal)) PrintAfterOriginal?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Takes the focus off the window's fields, so a pending field change is validated.</summary>
		public void PullFocus() { }
	}

	/// <summary>A scrolling window: one line buffer of fields and its line events.</summary>
	public class ScrollingWindow
	{
		internal ScrollingWindow(string name, Window window)
		{
			Name = name;
			Window = window;
			Fields = new BaseNamedCollection<FieldBase>(n => window.Form.Dictionary.CreateField(n, "scrolling window " + name + " of form " + window.Form.Name));
		}

		public string Name { get; private set; }
		public Window Window { get; private set; }
		public BaseNamedCollection<FieldBase> Fields { get; private set; }

		public event CancelEventHandler LineEnterBeforeOriginal;
		public event EventHandler LineEnterAfterOriginal;
		public event CancelEventHandler LineChangeBeforeOriginal;
		public event EventHandler LineChangeAfterOriginal;
		public event CancelEventHandler LineLeaveBeforeOriginal;
		public event EventHandler LineLeaveAfterOriginal;
		public event CancelEventHandler LineInsertBeforeOriginal;
		public event EventHandler LineInsertAfterOriginal;
		public event CancelEventHandler LineDeleteBeforeOriginal;
		public event EventHandler LineDeleteAfterOriginal;
		public event CancelEventHandler LineFillBeforeOriginal;
		public event EventHandler LineFillAfterOriginal;

		public bool IsChanged { get; set; }

		public void EnterLine() { if (DictionaryForm.Raise(LineEnterBeforeOriginal)) LineEnterAfterOriginal?.Invoke(this, EventArgs.Empty); }
		public void ChangeLine() { if (DictionaryForm.Raise(LineChangeBeforeOriginal)) LineChangeAfterOriginal?.Invoke(this, EventArgs.Empty); }
		public void LeaveLine() { if (DictionaryForm.Raise(LineLeaveBeforeOriginal)) LineLeaveAfterOriginal?.Invoke(this, EventArgs.Empty); }
		public void InsertLine() { if (DictionaryForm.Raise(LineInsertBeforeOriginal)) LineInsertAfterOriginal?.Invoke(this, EventArgs.Empty); }
		public void DeleteLine() { if (DictionaryForm.Raise(LineDeleteBeforeOriginal)) LineDeleteAfterOriginal?.Invoke(this, EventArgs.Empty); }
		public void FillLine() { if (DictionaryForm.Raise(LineFillBeforeOriginal)) LineFillAfterOriginal?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>A command of a form; Run raises its events.</summary>
	public class Command
	{
		internal Command(string name, DictionaryForm form) { Name = name; Form = form; }

		public string Name { get; private set; }
		public DictionaryForm Form { get; private set; }

		public event CancelEventHandler ExecuteBeforeOriginal;
		public event EventHandler ExecuteAfterOriginal;

		public void Run()
		{
			if (DictionaryForm.Raise(ExecuteBeforeOriginal)) ExecuteAfterOriginal?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>The forms, tables and scripts of the calling wrapper assembly's dictionary.</summary>
	public static class Dictionary
	{
		public static BaseNamedCollection<DictionaryForm> Forms
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return DictionaryRoot.ForCaller(Assembly.GetCallingAssembly()).Forms; }
		}
	}

	/// <summary>Base of generated form wrappers.</summary>
	public class FormProxy
	{
		private readonly DictionaryForm form;

		protected FormProxy(DictionaryForm form) { this.form = form; }

		public BaseNamedCollection<Script> Procedures { get { return form.Procedures; } }
		public BaseNamedCollection<Script> Functions { get { return form.Functions; } }

		public static explicit operator FormProxy(DictionaryForm form) { return new FormProxy(form); }

		public bool IsOpen { get { return form.IsOpen; } }
		public bool IsChanged { get { return form.IsChanged; } }
		public void Open() { form.Open(); }
		public void Close() { form.Close(); }
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName) { form.AddMenuHandler(eventHandler, menuItemName); }
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey) { form.AddMenuHandler(eventHandler, menuItemName, acceleratorKey); }

		public event CancelEventHandler OpenBeforeOriginal { add { form.OpenBeforeOriginal += value; } remove { form.OpenBeforeOriginal -= value; } }
		public event EventHandler OpenAfterOriginal { add { form.OpenAfterOriginal += value; } remove { form.OpenAfterOriginal -= value; } }
		public event CancelEventHandler CloseBeforeOriginal { add { form.CloseBeforeOriginal += value; } remove { form.CloseBeforeOriginal -= value; } }
		public event EventHandler CloseAfterOriginal { add { form.CloseAfterOriginal += value; } remove { form.CloseAfterOriginal -= value; } }
	}

	/// <summary>Base of generated window wrappers.</summary>
	public class WindowProxy
	{
		private readonly Window window;

		protected WindowProxy(Window window) { this.window = window; }

		public bool IsOpen { get { return window.IsOpen; } }
		public bool IsChanged { get { return window.IsChanged; } }
		public void Open() { window.Open(); }
		public void Close() { window.Close(); }
		/// <summary>
		/// In this stub Window.PullFocus has an empty body, so calling it through the proxy neither
		/// moves focus nor commits a pending field change; in Dynamics GP it takes the focus off
		/// the window so that pending changes are processed.
		/// </summary>
		public void PullFocus() { window.PullFocus(); }

		public event CancelEventHandler OpenBeforeOriginal { add { window.OpenBeforeOriginal += value; } remove { window.OpenBeforeOriginal -= value; } }
		public event EventHandler OpenAfterOriginal { add { window.OpenAfterOriginal += value; } remove { window.OpenAfterOriginal -= value; } }
		public event CancelEventHandler CloseBeforeOriginal { add { window.CloseBeforeOriginal += value; } remove { window.CloseBeforeOriginal -= value; } }
		public event EventHandler CloseAfterOriginal { add { window.CloseAfterOriginal += value; } remove { window.CloseAfterOriginal -= value; } }
		public event CancelEventHandler ActivateBeforeOriginal { add { window.ActivateBeforeOriginal += value; } remove { window.ActivateBeforeOriginal -= value; } }
		public event EventHandler ActivateAfterOriginal { add { window.ActivateAfterOriginal += value; } remove { window.ActivateAfterOriginal -= value; } }
	}
}
