/*
 * Exposes procedures of the SC_Install form to .NET code through one nested wrapper class per
 * procedure, and each wrapper follows the same pattern. A caller reads the class's static
 * _Instance, which builds the wrapper on first use and returns that same object afterwards.
 * Handlers added to InvokeBeforeOriginal or InvokeAfterOriginal are passed to ProcedureBase with a
 * Before or After attach type. FireInvokeEvent is the override that receives a stored handler and
 * its arguments. Invoke looks up the procedure by name through WrappedScript at call time and runs
 * it with an empty argument list, while UserProperties and Documentation are created lazily on
 * first read.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
	[OriginalNameAttribute("SC_Install")]
	public partial class ScInstallForm : FormProxy, IDisposable {
		public partial class SaveParameterMaster16Procedure : ProcedureBase {
			/// <summary>
			/// Each wrapper declares its own delegate and event-args types, so a handler written
			/// for one procedure's events cannot be attached to another's. The cast in
			/// FireInvokeEvent relies on this.
			/// </summary>
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			/// <summary>
			/// Subscribing passes the handler to AddEventHandler with AttachType.Before, which ties
			/// it to the point before the original procedure.
			/// </summary>
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				// Removal takes no attach type, so the same RemoveEventHandler call serves both
				// the before and the after event.
				remove {
					RemoveEventHandler(value);
				}
			}
			/// <summary>
			/// This event is identical to InvokeBeforeOriginal except that it registers with
			/// AttachType.After.
			/// </summary>
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			/// <summary>
			/// The constructor is private, so objects of this type are created only inside this
			/// class, through _Instance.
			/// </summary>
			private SaveParameterMaster16Procedure() {
			}
			/// <summary>
			/// The script is looked up by form name and procedure name on every read rather than
			/// cached. Both strings must match the names in the loaded dictionary.
			/// </summary>
			protected override Script WrappedScript {
				get {
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster16"];
				}
			}
			/// <summary>
			/// The first read finds instance null and constructs the wrapper, and every later read
			/// returns that same object, so all callers share one wrapper per procedure.
			/// </summary>
			[CLSCompliant(false)]
			public static SaveParameterMaster16Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster16Procedure();
					}
					return instance;
				}
			}
			/// <summary>
			/// The dictionary is created empty on the first read and kept, so entries a caller adds
			/// remain visible on later reads of the same wrapper.
			/// </summary>
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			/// <summary>
			/// Null is replaced by an empty string on first read. No setter exists, so this getter
			/// is the only code here that assigns documentation.
			/// </summary>
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			/// <summary>
			/// The handler arrives typed as Delegate and is cast back to this class's
			/// InvokeEventHandler. The raw arguments are then wrapped in a new InvokeEventArgs,
			/// with this wrapper passed as sender.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			/// <summary>
			/// The argument array is built empty, so the procedure receives no parameters from this
			/// call.
			/// </summary>
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			/// <summary>
			/// The constructor is internal, so only this assembly creates these arguments, and
			/// subscribers read them through the ProcedureEventArgs base.
			/// </summary>
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster17 with the same singleton, event and invoke pattern as the
		/// other wrappers.
		/// </summary>
		public class SaveParameterMaster17Procedure : ProcedureBase {
			/// <summary>
			/// This static field is shared by every caller in the process and stays null until
			/// _Instance is first read.
			/// </summary>
			private static SaveParameterMaster17Procedure instance;
			/// <summary>
			/// Stays null until UserProperties is read, so a wrapper whose properties are never
			/// used holds no dictionary.
			/// </summary>
			private Dictionary<string, string> userProperties;
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			private SaveParameterMaster17Procedure() {
			}
			protected override Script WrappedScript {
				get {
					// The procedure name in this lookup is the only thing that distinguishes this
					// wrapper's behaviour from its siblings.
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster17"];
				}
			}
			[CLSCompliant(false)]
			public static SaveParameterMaster17Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster17Procedure();
					}
					return instance;
				}
			}
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			/// <summary>
			/// The same downcast as in every wrapper: a handler of another wrapper's delegate type
			/// would fail here, which is why subscription is limited to this class's events.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster2.
		/// </summary>
		public class SaveParameterMaster2Procedure : ProcedureBase {
			private static SaveParameterMaster2Procedure instance;
			private Dictionary<string, string> userProperties;
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			/// <summary>
			/// Before handlers attach here, and the AttachType value is the only difference from
			/// the add accessor of InvokeAfterOriginal.
			/// </summary>
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			/// <summary>
			/// There is no public constructor, so reading _Instance is how code obtains this
			/// wrapper.
			/// </summary>
			private SaveParameterMaster2Procedure() {
			}
			protected override Script WrappedScript {
				get {
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster2"];
				}
			}
			/// <summary>
			/// Example: two callers each read _Instance and get one object, because the second read
			/// finds instance already set and skips construction.
			/// </summary>
			[CLSCompliant(false)]
			public static SaveParameterMaster2Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster2Procedure();
					}
					return instance;
				}
			}
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			/// <summary>
			/// Passes zero arguments together with InvokeOptions.None to the script that
			/// WrappedScript resolves at this moment.
			/// </summary>
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster3.
		/// </summary>
		public class SaveParameterMaster3Procedure : ProcedureBase {
			private static SaveParameterMaster3Procedure instance;
			private Dictionary<string, string> userProperties;
			/// <summary>
			/// Holds the text returned by Documentation. It starts null and becomes an empty string
			/// on the first read.
			/// </summary>
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			private SaveParameterMaster3Procedure() {
			}
			protected override Script WrappedScript {
				get {
					// A wrong form or procedure name here would only surface when WrappedScript is
					// read, for example on the first call to Invoke.
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster3"];
				}
			}
			[CLSCompliant(false)]
			public static SaveParameterMaster3Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster3Procedure();
					}
					return instance;
				}
			}
			/// <summary>
			/// The returned dictionary is mutable, so callers change the stored contents directly
			/// rather than working on a copy.
			/// </summary>
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			/// <summary>
			/// The sender given to subscribers is this wrapper, so a handler can reach back to it,
			/// for example to read UserProperties.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster4.
		/// </summary>
		public class SaveParameterMaster4Procedure : ProcedureBase {
			private static SaveParameterMaster4Procedure instance;
			private Dictionary<string, string> userProperties;
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			/// <summary>
			/// An after handler is registered through the same AddEventHandler call as a before
			/// handler, differing only in AttachType.After.
			/// </summary>
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			private SaveParameterMaster4Procedure() {
			}
			protected override Script WrappedScript {
				get {
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster4"];
				}
			}
			/// <summary>
			/// Lazy construction means the wrapper is not built when the enclosing form wrapper is,
			/// only on the first read of this property.
			/// </summary>
			[CLSCompliant(false)]
			public static SaveParameterMaster4Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster4Procedure();
					}
					return instance;
				}
			}
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			/// <summary>
			/// Callers may rely on a non-null result, because null is turned into an empty string
			/// before it is returned.
			/// </summary>
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			/// <summary>
			/// Because no arguments are passed, this wrapper suits a procedure whose parameter list
			/// is empty.
			/// </summary>
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster5.
		/// </summary>
		public class SaveParameterMaster5Procedure : ProcedureBase {
			private static SaveParameterMaster5Procedure instance;
			private Dictionary<string, string> userProperties;
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			private SaveParameterMaster5Procedure() {
			}
			protected override Script WrappedScript {
				get {
					// The form name SC_Install here matches the name given in the
					// OriginalNameAttribute on the enclosing form class.
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster5"];
				}
			}
			[CLSCompliant(false)]
			public static SaveParameterMaster5Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster5Procedure();
					}
					return instance;
				}
			}
			/// <summary>
			/// Each wrapper owns a separate dictionary, so properties set on this procedure's
			/// wrapper are not visible through another wrapper.
			/// </summary>
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			/// <summary>
			/// A new InvokeEventArgs is built for each handler call, so handlers do not share an
			/// args object.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			/// <summary>
			/// This is a distinct nested type per wrapper, which keeps the event signatures of
			/// different procedures apart at compile time.
			/// </summary>
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster6.
		/// </summary>
		public class SaveParameterMaster6Procedure : ProcedureBase {
			private static SaveParameterMaster6Procedure instance;
			private Dictionary<string, string> userProperties;
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			/// <summary>
			/// Adding the same handler to both this event and InvokeAfterOriginal registers it
			/// twice, once with each attach type.
			/// </summary>
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			private SaveParameterMaster6Procedure() {
			}
			/// <summary>
			/// Reading this property performs two indexer lookups, the form first and then the
			/// procedure within it.
			/// </summary>
			protected override Script WrappedScript {
				get {
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster6"];
				}
			}
			[CLSCompliant(false)]
			public static SaveParameterMaster6Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster6Procedure();
					}
					return instance;
				}
			}
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			/// <summary>
			/// Repeated reads return the same cached string once the first read has stored the
			/// empty value.
			/// </summary>
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			/// <summary>
			/// The options value None is passed unchanged to Script.Invoke.
			/// </summary>
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster7.
		/// </summary>
		public class SaveParameterMaster7Procedure : ProcedureBase {
			private static SaveParameterMaster7Procedure instance;
			private Dictionary<string, string> userProperties;
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			/// <summary>
			/// Keeping the constructor private is what makes _Instance the single source of this
			/// wrapper.
			/// </summary>
			private SaveParameterMaster7Procedure() {
			}
			protected override Script WrappedScript {
				get {
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster7"];
				}
			}
			/// <summary>
			/// The CLSCompliant(false) attribute marks this member as outside the Common Language
			/// Specification.
			/// </summary>
			[CLSCompliant(false)]
			public static SaveParameterMaster7Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster7Procedure();
					}
					return instance;
				}
			}
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			/// <summary>
			/// The cast and the call happen together, so an exception thrown by a subscriber
			/// propagates out of this method.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster8.
		/// </summary>
		public class SaveParameterMaster8Procedure : ProcedureBase {
			private static SaveParameterMaster8Procedure instance;
			private Dictionary<string, string> userProperties;
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			private SaveParameterMaster8Procedure() {
			}
			/// <summary>
			/// The procedure name string must match exactly for the indexer to find the script.
			/// </summary>
			protected override Script WrappedScript {
				get {
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster8"];
				}
			}
			[CLSCompliant(false)]
			public static SaveParameterMaster8Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster8Procedure();
					}
					return instance;
				}
			}
			/// <summary>
			/// Example: after a caller adds one key, a later read of UserProperties returns the
			/// same dictionary with Count 1, not a fresh empty one.
			/// </summary>
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			/// <summary>
			/// Invocation goes through WrappedScript, so the lookup by name runs again on every
			/// call.
			/// </summary>
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		/// <summary>
		/// Wraps SaveParameterMaster9, the last wrapper with this exact layout here.
		/// </summary>
		public class SaveParameterMaster9Procedure : ProcedureBase {
			private static SaveParameterMaster9Procedure instance;
			private Dictionary<string, string> userProperties;
			private string documentation;
			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
			public event InvokeEventHandler InvokeBeforeOriginal {
				add {
					AddEventHandler(value, AttachType.Before);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			/// <summary>
			/// Handlers on this event are tied to the After attach point, so they follow the
			/// original procedure instead of preceding it.
			/// </summary>
			public event InvokeEventHandler InvokeAfterOriginal {
				add {
					AddEventHandler(value, AttachType.After);
				}
				remove {
					RemoveEventHandler(value);
				}
			}
			private SaveParameterMaster9Procedure() {
			}
			protected override Script WrappedScript {
				get {
					return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster9"];
				}
			}
			/// <summary>
			/// When instance is set, the getter returns the stored object without constructing
			/// another.
			/// </summary>
			[CLSCompliant(false)]
			public static SaveParameterMaster9Procedure _Instance {
				get {
					if (instance == null) {
						instance = new SaveParameterMaster9Procedure();
					}
					return instance;
				}
			}
			public Dictionary<string, string> UserProperties {
				get {
					if (userProperties == null) {
						userProperties = new Dictionary<string, string>();
					}
					return userProperties;
				}
			}
			public string Documentation {
				get {
					if (documentation == null) {
						documentation = "";
					}
					return documentation;
				}
			}
			/// <summary>
			/// Subscribers always receive this wrapper as sender together with the event args built
			/// from the incoming array.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
				InvokeEventHandler tHandler = (InvokeEventHandler)handler;
				tHandler(this, new InvokeEventArgs(args));
			}
			public void Invoke() {
				Argument[] args = new Argument[] {
				};
				WrappedScript.Invoke(args, InvokeOptions.None);
			}
			public class InvokeEventArgs : ProcedureEventArgs {
				internal InvokeEventArgs(Argument[] args) : base(args) {
				}
			}
		}
		public partial class UpgradeTablesProcedure : ProcedureBase {
			/// <summary>
			/// This static field is shared across the process and starts null, like the instance
			/// fields of the wrappers above.
			/// </summary>
			private static UpgradeTablesProcedure instance;
			/// <summary>
			/// Starts null, like the userProperties fields in the wrappers above.
			/// </summary>
			private Dictionary<string, string> userProperties;
			/// <summary>
			/// Starts null, like the documentation fields in the wrappers above.
			/// </summary>
			private string documentation;
		}
	}
}
