// Stand-in for the field types of Microsoft.Dexterity.Bridge (Dynamics GP .NET interop): fields that
// hold a value, raise their change/validate/enter/leave events, push buttons that raise click events,
// lists, field arrays and composite fields. A field the dictionary hands out is "anchored" (owned by a
// window, table or the globals); one made from a plain value is not. Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.Dexterity.Bridge
{
	/// <summary>What every dictionary field shares: name, owner, screen state and events.</summary>
	public abstract class FieldBase
	{
		internal string name;
		internal string fullName;
		internal DictionaryRoot dictionary;
		// -1 after Clear (sorts below any value), +1 after Fill (sorts above any value), 0 when set.
		internal int bound;
		private bool enabled = true, visible = true, locked;

		public string Name { get { return name; } }
		public string FullName { get { return fullName ?? name; } }
		public DictionaryRoot Dictionary { get { return dictionary; } }
		public virtual bool IsAnchored { get { return dictionary != null; } }
		public bool IsEnabled { get { return enabled; } }
		public bool IsVisible { get { return visible; } }
		public bool IsLocked { get { return locked; } }
		public bool IsEmpty { get { return bound < 0 || IsDefault(); } }
		public bool IsFilled { get { return bound > 0; } }

		public event EventHandler Change;
		public event CancelEventHandler ValidateBeforeOriginal;
		public event EventHandler ValidateAfterOriginal;
		public event CancelEventHandler EnterBeforeOriginal;
		public event EventHandler EnterAfterOriginal;
		public event CancelEventHandler LeaveBeforeOriginal;
		public event EventHandler LeaveAfterOriginal;

		public void Enable() { enabled = true; }
		public void Disable() { enabled = false; }
		public void Show() { visible = true; }
		public void Hide() { visible = false; }
		public void Lock() { locked = true; }
		public void Unlock() { locked = false; }

		/// <summary>Sets the field to its empty value (the low end of a range).</summary>
		public virtual void Clear() { ResetValue(); bound = -1; }
		/// <summary>Sets the field to its largest value (the high end of a range).</summary>
		public virtual void Fill() { ResetValue(); bound = 1; }

		/// <summary>Moves the focus to the field: raises its enter events.</summary>
		public void Focus()
		{
			if (Raise(EnterBeforeOriginal)) EnterAfterOriginal?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Leaves the field: raises its leave events.</summary>
		public void Leave()
		{
			if (Raise(LeaveBeforeOriginal)) LeaveAfterOriginal?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Runs the field's validation: before-handlers (which may cancel), the change script, after-handlers.</summary>
		public void RunValidate()
		{
			if (!Raise(ValidateBeforeOriginal)) return;
			Change?.Invoke(this, EventArgs.Empty);
			ValidateAfterOriginal?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Validates when forced, as RunValidate does.</summary>
		public void ForceValidate(bool force)
		{
			if (force) RunValidate();
		}

		/// <summary>Raises the change event only, as a script changing the field does.</summary>
		public void RunChange()
		{
			Change?.Invoke(this, EventArgs.Empty);
		}

		internal bool Raise(CancelEventHandler handler)
		{
			if (handler == null) return true;
			CancelEventArgs e = new CancelEventArgs();
			handler(this, e);
			return !e.Cancel;
		}

		internal abstract object BoxedValue { get; set; }
		internal abstract void ResetValue();
		internal abstract bool IsDefault();

		internal void Anchor(string fieldName, string owner, DictionaryRoot root)
		{
			name = fieldName;
			fullName = owner == null ? fieldName : "'" + fieldName + "' of " + owner;
			dictionary = root;
		}
	}

	/// <summary>Calls back into a composite value when one of its component fields is set.</summary>
	public delegate void SynchronizeHandler<T>(T value, object synchKey);

	public class ValueSynchronizer<T>
	{
		private readonly SynchronizeHandler<T> handler;
		private readonly object key;

		public ValueSynchronizer(SynchronizeHandler<T> handler, object synchKey)
		{
			this.handler = handler;
			key = synchKey;
		}

		public void Synchronize(T value)
		{
			if (handler != null) handler(value, key);
		}
	}

	/// <summary>A field whose value can be read.</summary>
	public class FieldReadOnly<T> : FieldBase, IValue<T>
	{
		internal T value;
		internal ValueSynchronizer<T> synchronizer;

		public FieldReadOnly(T value) { this.value = value; }
		internal FieldReadOnly() { }

		public T Value { get { return value; } }

		internal void SetValue(T newValue)
		{
			value = newValue;
			bound = 0;
			if (synchronizer != null) synchronizer.Synchronize(newValue);
		}

		internal override object BoxedValue
		{
			get { return value; }
			set { SetValue(value == null ? default(T) : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), System.Globalization.CultureInfo.InvariantCulture)); }
		}

		internal override void ResetValue()
		{
			value = typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
		}

		internal override bool IsDefault()
		{
			if (value == null) return true;
			if (value is string) return ((string)(object)value).Trim().Length == 0;
			return EqualityComparer<T>.Default.Equals(value, default(T));
		}

		public override string ToString() { return value == null ? string.Empty : value.ToString(); }

		public static implicit operator T(FieldReadOnly<T> field) { return field == null ? default(T) : field.value; }
		public static implicit operator FieldReadOnly<T>(T value) { return new FieldReadOnly<T>(value); }
	}

	/// <summary>A field whose value can be read and set.</summary>
	public class FieldReadWrite<T> : FieldReadOnly<T>
	{
		public FieldReadWrite(T value) : base(value) { }
		public FieldReadWrite(T value, ValueSynchronizer<T> synchronizer) : base(value) { this.synchronizer = synchronizer; }
		internal FieldReadWrite() { }

		public new T Value
		{
			get { return value; }
			set { SetValue(value); }
		}

		public static implicit operator FieldReadWrite<T>(T value) { return new FieldReadWrite<T>(value); }
	}

	/// <summary>A window field: read, set and its events.</summary>
	public class FieldWithEvents<T> : FieldReadWrite<T>
	{
		public FieldWithEvents(T value) : base(value) { }
		public FieldWithEvents(T value, ValueSynchronizer<T> synchronizer) : base(value, synchronizer) { }
		internal FieldWithEvents() { }

		public static implicit operator FieldWithEvents<T>(T value) { return new FieldWithEvents<T>(value); }
	}

	/// <summary>The full field; every field the dictionary hands out is one, so any of the narrower casts holds.</summary>
	public class Field<T> : FieldWithEvents<T>
	{
		public Field(T value) : base(value) { }
		public Field(T value, ValueSynchronizer<T> synchronizer) : base(value, synchronizer) { }
		internal Field() { }

		public static implicit operator Field<T>(T value) { return new Field<T>(value); }
	}

	/// <summary>A drop-down list field; its value is the selected item's position.</summary>
	public class SingleSelectList<T> : Field<T>
	{
		private readonly List<string> items = new List<string>();
		internal SingleSelectList() { }

		public IList<string> Items { get { return items; } }
		public void AddItem(string item) { items.Add(item); }
		public void ClearItems() { items.Clear(); }
	}

	/// <summary>A push button; Click raises its click events.</summary>
	public class PushButton : FieldBase
	{
		internal PushButton() { }

		public event CancelEventHandler ClickBeforeOriginal;
		public event EventHandler ClickAfterOriginal;

		/// <summary>Presses the button: before-handlers (which may cancel), then after-handlers.</summary>
		public void Click()
		{
			if (!Raise(ClickBeforeOriginal)) return;
			ClickAfterOriginal?.Invoke(this, EventArgs.Empty);
		}

		internal override object BoxedValue { get { return null; } set { } }
		internal override void ResetValue() { }
		internal override bool IsDefault() { return true; }
	}

	/// <summary>A dictionary array field: a fixed number of elements of one type.</summary>
	public class ArrayField : FieldBase
	{
		internal FieldBase[] elements;
		internal Type elementType;

		internal ArrayField(Type elementType, int length)
		{
			this.elementType = elementType;
			elements = new FieldBase[length];
			for (int i = 0; i < length; i++) elements[i] = FieldFactory.CreateValueField(elementType);
		}

		public int Length { get { return elements.Length; } }
		public FieldBase this[int index] { get { return elements[index]; } }

		internal override object BoxedValue
		{
			get { object[] a = new object[elements.Length]; for (int i = 0; i < a.Length; i++) a[i] = elements[i].BoxedValue; return a; }
			set { object[] a = (object[])value; for (int i = 0; i < a.Length && i < elements.Length; i++) elements[i].BoxedValue = a[i]; }
		}
		internal override void ResetValue() { foreach (FieldBase f in elements) f.ResetValue(); }
		internal override bool IsDefault() { foreach (FieldBase f in elements) if (!f.IsDefault()) return false; return true; }
		public override void Clear() { foreach (FieldBase f in elements) f.Clear(); bound = -1; }
		public override void Fill() { foreach (FieldBase f in elements) f.Fill(); bound = 1; }
	}

	/// <summary>A field array read and written element by element; wraps a dictionary array field or plain values.</summary>
	public class FieldArray<T>
	{
		internal readonly ArrayField array;
		private readonly Field<T>[] loose;

		public FieldArray(ArrayField array) { this.array = array; }
		public FieldArray(T[] values)
		{
			loose = new Field<T>[values.Length];
			for (int i = 0; i < values.Length; i++) loose[i] = new Field<T>(values[i]);
		}

		public bool IsAnchored { get { return array != null; } }
		public string FullName { get { return array == null ? null : array.FullName; } }
		public DictionaryRoot Dictionary { get { return array == null ? null : array.Dictionary; } }
		public int Length { get { return array != null ? array.Length : loose.Length; } }
		public Field<T> this[int index] { get { return array != null ? (Field<T>)array[index] : loose[index]; } }

		internal T[] ToArray()
		{
			T[] result = new T[Length];
			for (int i = 0; i < result.Length; i++) result[i] = this[i].Value;
			return result;
		}

		public static implicit operator FieldArray<T>(T[] values) { return new FieldArray<T>(values); }
		public static explicit operator T[](FieldArray<T> array) { return array.ToArray(); }
	}

	public class FieldArrayReadWrite<T> : FieldArray<T>
	{
		public FieldArrayReadWrite(ArrayField array) : base(array) { }
		public FieldArrayReadWrite(T[] values) : base(values) { }
	}

	/// <summary>Values of a script array argument handed to procedure event handlers.</summary>
	public class SanScriptArray<T>
	{
		private readonly T[] values;

		public SanScriptArray(Argument[] args)
		{
			values = new T[args == null ? 0 : args.Length];
			for (int i = 0; i < values.Length; i++) values[i] = args[i] == null || args[i].Value == null ? default(T) : (T)args[i].Value;
		}

		public int Length { get { return values.Length; } }
		public T this[int index] { get { return values[index]; } }
	}

	/// <summary>Component values of a composite passed as a script argument, by component name.</summary>
	public class ComponentValueCollection : Dictionary<string, object>
	{
		public ComponentValueCollection() : base(StringComparer.OrdinalIgnoreCase) { }
	}

	/// <summary>The component fields of a composite, by component name.</summary>
	public class CompositeComponents
	{
		internal readonly Dictionary<string, FieldBase> fields = new Dictionary<string, FieldBase>(StringComparer.OrdinalIgnoreCase);
		private readonly CompositeField owner;

		internal CompositeComponents(CompositeField owner) { this.owner = owner; }

		public FieldBase this[string name]
		{
			get
			{
				FieldBase f;
				if (!fields.TryGetValue(name, out f))
				{
					Type t = owner.ComponentType(name);
					if (t == null) throw new ArgumentException("Composite " + owner.Name + " has no component " + name);
					f = FieldFactory.CreateValueField(t);
					f.Anchor(name, owner.FullName, owner.dictionary);
					fields[name] = f;
				}
				return f;
			}
		}
	}

	/// <summary>A composite dictionary field (for example an account number) made of component fields.</summary>
	public class CompositeField : FieldBase
	{
		private readonly CompositeComponents components;
		internal Type dataType;

		internal CompositeField(Type dataType)
		{
			this.dataType = dataType;
			components = new CompositeComponents(this);
		}

		public CompositeComponents Value { get { return components; } }

		/// <summary>The current component values, by component name.</summary>
		public ComponentValueCollection ComponentValues() { return (ComponentValueCollection)BoxedValue; }

		/// <summary>The component's type: the data struct's property of the same name without spaces.</summary>
		internal Type ComponentType(string componentName)
		{
			if (dataType == null) return null;
			string key = componentName.Replace(" ", "").Replace("_", "");
			foreach (System.Reflection.PropertyInfo p in dataType.GetProperties())
				if (string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase)) return p.PropertyType;
			return null;
		}

		internal override object BoxedValue
		{
			get { ComponentValueCollection c = new ComponentValueCollection(); foreach (KeyValuePair<string, FieldBase> p in components.fields) c[p.Key] = p.Value.BoxedValue; return c; }
			set { ComponentValueCollection c = (ComponentValueCollection)value; foreach (KeyValuePair<string, object> p in c) components[p.Key].BoxedValue = p.Value; }
		}
		internal override void ResetValue() { foreach (FieldBase f in components.fields.Values) f.ResetValue(); }
		internal override bool IsDefault() { foreach (FieldBase f in components.fields.Values) if (!f.IsDefault()) return false; return true; }
	}

	/// <summary>An array of composite values (for example the account number segments of several lines).</summary>
	public class CompositeFieldArray<TComposite, TData>
	{
		private readonly TComposite[] items;

		public CompositeFieldArray(TComposite[] items) { this.items = items; }

		public bool IsAnchored { get { return false; } }
		public string FullName { get { return null; } }
		public DictionaryRoot Dictionary { get { return null; } }
		public int Length { get { return items.Length; } }
		public TComposite this[int index] { get { return items[index]; } }
	}

	/// <summary>Builds the field object the dictionary hands out for a wrapper's declared type.</summary>
	internal static class FieldFactory
	{
		internal static FieldBase CreateValueField(Type valueType)
		{
			return (FieldBase)Activator.CreateInstance(typeof(Field<>).MakeGenericType(valueType), true);
		}

		/// <summary>Makes a fresh field of the kind a definition names (value, list, button, array, composite).</summary>
		internal static FieldBase Create(FieldDefinition def)
		{
			switch (def.Kind)
			{
				case FieldKind.PushButton: return new PushButton();
				case FieldKind.List: return (FieldBase)Activator.CreateInstance(typeof(SingleSelectList<>).MakeGenericType(def.ValueType), true);
				case FieldKind.Array: return new ArrayField(def.ValueType, def.Length);
				case FieldKind.Composite: return new CompositeField(def.ValueType);
				default: return CreateValueField(def.ValueType);
			}
		}
	}

	internal enum FieldKind { Value, List, PushButton, Array, Composite }

	/// <summary>What the dictionary knows about a field name: its kind and value type.</summary>
	internal sealed class FieldDefinition
	{
		internal FieldKind Kind;
		internal Type ValueType;
		internal int Length;
	}
}
