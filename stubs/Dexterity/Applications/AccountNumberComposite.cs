// Stand-in for the "Account Number" composite of the Dynamics GP core dictionary wrapper
// (Microsoft.Dexterity.Applications.DynamicsDictionary): a GL account number made of segments.
// Written from the callers (a product dictionary's account functions and GL tables).
using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.DynamicsDictionary
{
	/// <summary>The segment values of an account number, by segment position.</summary>
	[OriginalName("Account Number")]
	public struct AccountNumberCompositeData
	{
		public string[] Segments { get; set; }
	}

	[OriginalName("Account Number")]
	public class AccountNumberCompositeReadOnly : IValue<AccountNumberCompositeData>
	{
		internal CompositeField _CompositeField;
		internal ComponentValueCollection _Components = new ComponentValueCollection();

		public AccountNumberCompositeReadOnly(CompositeField compositeField)
		{
			if (compositeField == null) throw new ArgumentNullException("compositeField");
			_CompositeField = compositeField;
		}

		public AccountNumberCompositeReadOnly(AccountNumberCompositeData data)
		{
			string[] segments = data.Segments ?? new string[0];
			for (int i = 0; i < segments.Length; i++) _Components["Segment " + (i + 1)] = segments[i];
		}

		public AccountNumberCompositeReadOnly(ComponentValueCollection components)
		{
			if (components != null) foreach (var p in components) _Components[p.Key] = p.Value;
		}

		public bool IsAnchored { get { return _CompositeField != null; } }

		private ComponentValueCollection Components
		{
			get { return IsAnchored ? _CompositeField.ComponentValues() : _Components; }
		}

		public AccountNumberCompositeData Value
		{
			get
			{
				ComponentValueCollection c = Components;
				string[] segments = new string[c.Count];
				for (int i = 0; i < segments.Length; i++)
				{
					object v;
					segments[i] = c.TryGetValue("Segment " + (i + 1), out v) ? Convert.ToString(v) : string.Empty;
				}
				return new AccountNumberCompositeData { Segments = segments };
			}
		}

		public virtual Argument ToArgument()
		{
			Argument arg = new Argument();
			if (IsAnchored)
			{
				arg.Handle = _CompositeField.FullName;
				arg.ProductId = _CompositeField.Dictionary.ProductId;
			}
			ComponentValueCollection copy = new ComponentValueCollection();
			foreach (var p in Components) copy[p.Key] = p.Value;
			arg.Value = copy;
			return arg;
		}

		public static explicit operator AccountNumberCompositeData(AccountNumberCompositeReadOnly composite) { return composite.Value; }
	}

	[OriginalName("Account Number")]
	public class AccountNumberComposite : AccountNumberCompositeReadOnly
	{
		public AccountNumberComposite(CompositeField compositeField) : base(compositeField) { }
		public AccountNumberComposite(AccountNumberCompositeData data) : base(data) { }
		public AccountNumberComposite(ComponentValueCollection components) : base(components) { }

		/// <summary>Takes the segment values a script handed back.</summary>
		public void FromResult(ComponentValueCollection result)
		{
			_Components.Clear();
			if (result != null) foreach (var p in result) _Components[p.Key] = p.Value;
		}

		public static explicit operator AccountNumberComposite(AccountNumberCompositeData data) { return new AccountNumberComposite(data); }
		public static explicit operator AccountNumberCompositeData(AccountNumberComposite composite) { return composite.Value; }
	}
}
