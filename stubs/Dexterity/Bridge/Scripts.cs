// Stand-in for the script side of Microsoft.Dexterity.Bridge (Dynamics GP .NET interop): procedures
// and functions of a dictionary, their arguments, and the before/after handlers that add-ins attach.
// A script runs its before-handlers, then the body the host registered for it (Script.Body), then its
// after-handlers. Written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Dexterity.Bridge
{
	/// <summary>One argument of a script call: a value, or the handle of an anchored field.</summary>
	public class Argument
	{
		public object Value { get; set; }
		public string Handle { get; set; }
		public short ProductId { get; set; }
		internal FieldBase Anchor;
	}

	/// <summary>A dictionary procedure or function.</summary>
	public class Script
	{
		private readonly List<KeyValuePair<AttachType, KeyValuePair<ScriptBase, Delegate>>> handlers = new List<KeyValuePair<AttachType, KeyValuePair<ScriptBase, Delegate>>>();

		internal Script(string name, bool isFunction, DictionaryRoot dictionary)
		{
			Name = name;
			IsFunction = isFunction;
			Dictionary = dictionary;
		}

		public string Name { get; private set; }
		public bool IsFunction { get; private set; }
		public DictionaryRoot Dictionary { get; private set; }

		/// <summary>What the script does, as the host registers it. A function writes its result to args[0].</summary>
		public Action<Argument[]> Body { get; set; }

		public Queue<string> Invoke(Argument[] args)
		{
			return Invoke(args, InvokeOptions.None);
		}

		/// <summary>Runs the script and returns the argument values afterwards, in argument order, as text.</summary>
		public Queue<string> Invoke(Argument[] args, InvokeOptions options)
		{
			if (args == null) args = new Argument[0];
			foreach (Argument a in args)
				if (a != null && a.Anchor != null) a.Value = a.Anchor.BoxedValue;
			Fire(AttachType.Before, args);
			if (Body != null) Body(args);
			Fire(AttachType.After, args);
			Queue<string> result = new Queue<string>();
			foreach (Argument a in args)
			{
				if (a == null) { result.Enqueue(string.Empty); continue; }
				if (a.Anchor != null) a.Anchor.BoxedValue = a.Value;
				result.Enqueue(FTConverter.ToString(a.Value));
			}
			return result;
		}

		private void Fire(AttachType when, Argument[] args)
		{
			foreach (KeyValuePair<AttachType, KeyValuePair<ScriptBase, Delegate>> h in handlers.ToArray())
				if (h.Key == when) h.Value.Key.Fire(args, h.Value.Value);
		}

		internal void Attach(ScriptBase proxy, Delegate handler, AttachType when)
		{
			handlers.Add(new KeyValuePair<AttachType, KeyValuePair<ScriptBase, Delegate>>(when, new KeyValuePair<ScriptBase, Delegate>(proxy, handler)));
		}

		internal void Detach(Delegate handler)
		{
			handlers.RemoveAll(h => h.Value.Value == handler);
		}
	}

	/// <summary>What procedure and function wrappers share: their script, handlers and argument helpers.</summary>
	public abstract class ScriptBase
	{
		private DictionaryAccess access;

		protected abstract Script WrappedScript { get; }

		/// <summary>The dictionary of the wrapper's own assembly.</summary>
		protected DictionaryAccess root
		{
			get
			{
				if (access == null) access = new DictionaryAccess(DictionaryRoot.ForAssembly(GetType().Assembly));
				return access;
			}
		}

		protected void AddEventHandler(Delegate handler, AttachType attachType)
		{
			WrappedScript.Attach(this, handler, attachType);
		}

		protected void RemoveEventHandler(Delegate handler)
		{
			WrappedScript.Detach(handler);
		}

		internal abstract void Fire(Argument[] args, Delegate handler);

		protected Argument PrimitiveToArgument<T>(FieldReadOnly<T> field)
		{
			return DictionaryRoot.PrimitiveToArgument(field);
		}
	}

	public abstract class ProcedureBase : ScriptBase
	{
		protected abstract void FireInvokeEvent(Argument[] args, Delegate handler);
		internal override void Fire(Argument[] args, Delegate handler) { FireInvokeEvent(args, handler); }
	}

	/// <summary>A function's result travels in args[0]; handlers see it apart from the parameters.</summary>
	public abstract class FunctionBase : ScriptBase
	{
		protected abstract void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler);

		internal override void Fire(Argument[] args, Delegate handler)
		{
			Argument[] parameters = new Argument[Math.Max(0, args.Length - 1)];
			Array.Copy(args, 1, parameters, 0, parameters.Length);
			FireInvokeEvent(parameters, args.Length > 0 ? args[0] : new Argument(), handler);
		}
	}

	public class ProcedureEventArgs : EventArgs
	{
		protected Argument[] _arguments;
		public ProcedureEventArgs(Argument[] args) { _arguments = args; }
	}

	public class FunctionEventArgs : ProcedureEventArgs
	{
		protected Argument _returnValue;
		public FunctionEventArgs(Argument[] args, Argument returnValue) : base(args) { _returnValue = returnValue; }
	}

	/// <summary>Dictionary storage types, by their type code.</summary>
	public enum FieldType
	{
		Word = 1,
		Long = 2,
		String = 4,
		Text = 5,
		Bool = 20
	}

	/// <summary>Text form of argument values and back, by dictionary type code.</summary>
	public static class FTConverter
	{
		public static object FromString(FieldType type, string text)
		{
			return FromString((int)type, text);
		}

		public static object FromString(int typeCode, string text)
		{
			switch ((FieldType)typeCode)
			{
				case FieldType.Bool: return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
				case FieldType.Word: return string.IsNullOrEmpty(text) ? (short)0 : short.Parse(text, CultureInfo.InvariantCulture);
				case FieldType.Long: return string.IsNullOrEmpty(text) ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
				default: return text;
			}
		}

		public static string ToString(object value)
		{
			if (value == null) return string.Empty;
			if (value is bool) return (bool)value ? "1" : "0";
			IFormattable f = value as IFormattable;
			return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}
	}
}
