// Stand-in for the attributes and small enums of Microsoft.Dexterity.Bridge (Dynamics GP .NET
// interop) that generated dictionary wrappers put on their members. Written from the callers in
// this repository; no behaviour beyond carrying values.
using System;
using System.Security.Permissions;

namespace Microsoft.Dexterity.Bridge
{
	/// <summary>Names the dictionary resource (form, window, field, table, script) a member wraps.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class OriginalNameAttribute : Attribute
	{
		public OriginalNameAttribute(string originalName) { OriginalName = originalName; }
		public string OriginalName { get; private set; }
	}

	/// <summary>Which resources a code access request covers.</summary>
	public enum ResourceGroup
	{
		FullyTrustedResources = 0,
		PartiallyTrustedResources = 1
	}

	/// <summary>Marks a member that reaches dictionary resources under a security action. Carries the values only.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class CodeAccessSecurityAttribute : Attribute
	{
		public CodeAccessSecurityAttribute(SecurityAction action) { Action = action; }
		public SecurityAction Action { get; private set; }
		public ResourceGroup ResourceGroup { get; set; }
	}

	/// <summary>When an attached handler runs relative to the original script.</summary>
	public enum AttachType
	{
		Before = 0,
		BeforeOriginal = 0,
		InvokeBeforeOriginal = 0,
		Pre = 0,
		After = 1,
		AfterOriginal = 1,
		InvokeAfterOriginal = 1,
		Post = 1
	}

	public enum InvokeOptions
	{
		None = 0,
		Default = 0,
		Standard = 0
	}

	/// <summary>Result of a table operation; NoError is 0.</summary>
	public enum TableError
	{
		NoError = 0,
		NotFound = 6,
		Duplicate = 2,
		EndOfTable = 31,
		NotSupported = 22
	}

	/// <summary>Entry point the host calls on every add-in class it loads.</summary>
	public interface IDexterityAddIn
	{
		void Initialize();
	}

	public interface IValue<T>
	{
		T Value { get; }
	}

	/// <summary>Formats messages of the bridge.</summary>
	public static class Localizer
	{
		public static string GetFormattedString(string format, params object[] args)
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, format, args);
		}
	}
}
