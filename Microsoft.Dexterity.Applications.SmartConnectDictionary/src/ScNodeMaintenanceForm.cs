/*
 * Exposes the SC_Node_Maintenance Dexterity form to .NET code as a tree of typed wrappers: one
 * nested class per window and per scrolling window, plus one class per form procedure and form
 * function that calls the script by name. None of the wrappers keeps a handle to the live form.
 * Every property, method and event accessor looks the form up again through root.Dictionary.Forms
 * by its resource name, then walks down by name to the window, scrolling window, field or script.
 * Callers start from the static Instance singleton, whose window wrappers are created lazily and
 * cached for that instance's lifetime. Dispose removes the form from the Forms collection and
 * clears the singleton, so the next Instance read builds a fresh tree.
 */
using System;
using Microsoft.Dexterity.Bridge;
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
	/// <summary>
	/// The attribute string matches the literal that every member below passes to Forms[...].
	/// Renaming the form resource therefore means changing this attribute and each lookup string,
	/// because nothing derives one from the other.
	/// </summary>
	[OriginalNameAttribute("SC_Node_Maintenance")]
	public class ScNodeMaintenanceForm: IDisposable {
		/// <summary>
		/// Wraps the Node Maintenance window. Every member resolves
		/// Forms["SC_Node_Maintenance"].Windows["Node Maintenance"] afresh, so the class has no
		/// fields and depends only on those two names still resolving in the dictionary.
		/// </summary>
		[OriginalNameAttribute("Node Maintenance")]
		public class NodeMaintenanceWindow {
			/// <summary>
			/// Only code in this assembly or a derived class can construct the wrapper. Other
			/// callers get it from the form's NodeMaintenance property, which caches one object per
			/// form instance.
			/// </summary>
			protected internal NodeMaintenanceWindow() {
			}
			/// <summary>
			/// Forwards to the Dexterity window. The wrapper keeps no open or closed state of its
			/// own, so IsOpen reports the window's state whether it was opened here or elsewhere.
			/// </summary>
			public void Open() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Open();
			}
			/// <summary>
			/// Like Open, this acts on the window resolved at call time. Calling it through a stale
			/// wrapper still targets whatever the Forms collection currently holds under these
			/// names.
			/// </summary>
			public void Close() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Close();
			}
			/// <summary>
			/// Read from the window on every access. There is no cached value, so two reads can
			/// differ if the window is opened or closed between them.
			/// </summary>
			public bool IsOpen {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].IsOpen;
				}
			}
			/// <summary>
			/// Reads and writes the window's own change flag. Assigning false here changes what the
			/// window itself reports, not a copy held by the wrapper.
			/// </summary>
			public bool IsChanged {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].IsChanged;
				}
				// The assigned value goes straight to the underlying window, so later readers of
				// IsChanged see the new value whichever wrapper they use.
				set {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].IsChanged = value;
				}
			}
			/// <summary>
			/// Moves focus by calling the window's PullFocus. It takes no arguments and returns
			/// nothing, so any outcome is visible only on the Dexterity side.
			/// </summary>
			public void PullFocus() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].PullFocus();
			}
			/// <summary>
			/// Before-events use CancelEventHandler, so handlers receive CancelEventArgs and can
			/// set its Cancel flag. The paired after-events use plain EventHandler. The add and
			/// remove accessors keep no delegate list here: each subscription is attached to the
			/// underlying window's event, so the wrapper can be discarded without dropping
			/// handlers.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].OpenBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].OpenBeforeOriginal-=value;
				}
			}
			/// <summary>
			/// Removal looks the window up again and detaches from that object. It reaches the
			/// handler added earlier only while the same window object is still registered under
			/// these names.
			/// </summary>
			public event System.EventHandler OpenAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].OpenAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].OpenAfterOriginal-=value;
				}
			}
			/// <summary>
			/// The cancellable counterpart of CloseAfterOriginal. Both attach to the window's close
			/// events through the same name-based lookup.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].CloseBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].CloseBeforeOriginal-=value;
				}
			}
			/// <summary>
			/// A plain EventHandler, so handlers get no Cancel flag here.
			/// </summary>
			public event System.EventHandler CloseAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].CloseAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].CloseAfterOriginal-=value;
				}
			}
			/// <summary>
			/// The print events follow the same pattern as open and close: a cancellable
			/// before-event and a plain after-event, both stored on the underlying window.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].PrintBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].PrintBeforeOriginal-=value;
				}
			}
			/// <summary>
			/// Like every event accessor in this class, this goes through the name lookup on both
			/// add and remove.
			/// </summary>
			public event System.EventHandler PrintAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].PrintAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].PrintAfterOriginal-=value;
				}
			}
			/// <summary>
			/// The activate events complete the window-level set. Each window wrapper in this form
			/// exposes eight events: before and after for each of open, close, print and activate.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].ActivateBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].ActivateBeforeOriginal-=value;
				}
			}
			/// <summary>
			/// Detaching calls -= on the window resolved at that moment, mirroring the add
			/// accessor.
			/// </summary>
			public event System.EventHandler ActivateAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].ActivateAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].ActivateAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Each field property casts the untyped entry from Fields[...] to the wrapper type
			/// matching the field's data type. If the resource has another type, the explicit cast
			/// throws InvalidCastException at the moment the property is read, not when the window
			/// wrapper is created.
			/// </summary>
			[OriginalNameAttribute("Node Type Tech Name")]
			public FieldWithEvents<string> NodeTypeTechName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Node Type Tech Name"];
				}
			}
			/// <summary>
			/// A string field, read through the same per-call lookup as its tech-name counterpart.
			/// </summary>
			[OriginalNameAttribute("Node Type Display Name")]
			public FieldWithEvents<string> NodeTypeDisplayName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Node Type Display Name"];
				}
			}
			/// <summary>
			/// Drop-down lists are exposed as SingleSelectList&lt;Int16&gt;. The "(L)" prefix is
			/// part of the resource name and must stay verbatim in both the attribute and the
			/// lookup string.
			/// </summary>
			[OriginalNameAttribute("(L) Group DDL")]
			public SingleSelectList<Int16> LocalGroupDdl {
				get {
					return (SingleSelectList<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["(L) Group DDL"];
				}
			}
			/// <summary>
			/// Push buttons are cast to PushButton. Because each read does a fresh lookup, the
			/// object returned on one read may not be the one returned on the next.
			/// </summary>
			[OriginalNameAttribute("(L) Add Node Button")]
			public PushButton LocalAddNodeButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["(L) Add Node Button"];
				}
			}
			/// <summary>
			/// Same lookup pattern as the add button, keyed by its own "(L)" name.
			/// </summary>
			[OriginalNameAttribute("(L) Edit Node Button")]
			public PushButton LocalEditNodeButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["(L) Edit Node Button"];
				}
			}
			/// <summary>
			/// Resolved by the exact string "(L) Remove Node Button", including the prefix and
			/// spaces.
			/// </summary>
			[OriginalNameAttribute("(L) Remove Node Button")]
			public PushButton LocalRemoveNodeButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["(L) Remove Node Button"];
				}
			}
			/// <summary>
			/// A field named "Save Button" is also looked up on the Add Node and Parameter
			/// Maintenance windows. Each wrapper's window name keeps the three apart.
			/// </summary>
			[OriginalNameAttribute("Save Button")]
			public PushButton SaveButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Save Button"];
				}
			}
			/// <summary>
			/// The same name is looked up on the Parameter Maintenance window, but this property
			/// always resolves it within Node Maintenance.
			/// </summary>
			[OriginalNameAttribute("Clear Button")]
			public PushButton ClearButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Clear Button"];
				}
			}
			/// <summary>
			/// Scoped to Node Maintenance by the window lookup in its getter.
			/// </summary>
			[OriginalNameAttribute("Delete Button")]
			public PushButton DeleteButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Delete Button"];
				}
			}
			/// <summary>
			/// The "[1]" suffix is part of the name string passed to Fields, so this property
			/// reaches only the resource with exactly that name.
			/// </summary>
			[OriginalNameAttribute("Lookup Buttons[1]")]
			public PushButton LookupButtons1 {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Lookup Buttons[1]"];
				}
			}
			/// <summary>
			/// A string field. Any change to its value happens through the returned
			/// FieldWithEvents&lt;string&gt;, not through this read-only property.
			/// </summary>
			[OriginalNameAttribute("BrowseBox")]
			public FieldWithEvents<string> BrowseBox {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["BrowseBox"];
				}
			}
			/// <summary>
			/// The four navigation buttons that follow each resolve by their full names, including
			/// the " - Toolbar" suffix.
			/// </summary>
			[OriginalNameAttribute("Top of File Button - Toolbar")]
			public PushButton TopOfFileButtonToolbar {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Top of File Button - Toolbar"];
				}
			}
			/// <summary>
			/// Resolved by name on every read, like the other toolbar buttons.
			/// </summary>
			[OriginalNameAttribute("Previous Button - Toolbar")]
			public PushButton PreviousButtonToolbar {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Previous Button - Toolbar"];
				}
			}
			/// <summary>
			/// Same pattern as the previous button. Only the name string differs.
			/// </summary>
			[OriginalNameAttribute("Next Button - Toolbar")]
			public PushButton NextButtonToolbar {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Next Button - Toolbar"];
				}
			}
			/// <summary>
			/// Last of the four navigation buttons, keyed by its full name.
			/// </summary>
			[OriginalNameAttribute("End of File Button - Toolbar")]
			public PushButton EndOfFileButtonToolbar {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["End of File Button - Toolbar"];
				}
			}
			/// <summary>
			/// Another Int16 single-select list. Its item index type matches the other drop-downs
			/// on this form.
			/// </summary>
			[OriginalNameAttribute("Sort By")]
			public SingleSelectList<Int16> SortBy {
				get {
					return (SingleSelectList<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Sort By"];
				}
			}
			/// <summary>
			/// The two note buttons are separate resources, each looked up by its own name.
			/// </summary>
			[OriginalNameAttribute("Note Absent Button - Toolbar")]
			public PushButton NoteAbsentButtonToolbar {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Note Absent Button - Toolbar"];
				}
			}
			/// <summary>
			/// Resolved independently of the absent-note button above.
			/// </summary>
			[OriginalNameAttribute("Note Present Button - Toolbar")]
			public PushButton NotePresentButtonToolbar {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Note Present Button - Toolbar"];
				}
			}
			/// <summary>
			/// Like Lookup Buttons[1], the index suffix is literal text in the resource name.
			/// </summary>
			[OriginalNameAttribute("Zoom Buttons[1]")]
			public PushButton ZoomButtons1 {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Zoom Buttons[1]"];
				}
			}
			/// <summary>
			/// A bool field. The Add Node, Group Maintenance and Enter List Items windows each look
			/// up a field with this same name on their own window.
			/// </summary>
			[OriginalNameAttribute("Display Existing Record")]
			public FieldWithEvents<bool> DisplayExistingRecord {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Display Existing Record"];
				}
			}
			/// <summary>
			/// A bool field. Add Node looks up a field with the same name, and the window part of
			/// the path keeps the two apart.
			/// </summary>
			[OriginalNameAttribute("Save Record")]
			public FieldWithEvents<bool> SaveRecord {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Save Record"];
				}
			}
			/// <summary>
			/// Typed as Int16, unlike the bool flag fields near it. Reading it as another type
			/// fails at the cast.
			/// </summary>
			[OriginalNameAttribute("Dummy Note Show Hide")]
			public FieldWithEvents<Int16> DummyNoteShowHide {
				get {
					return (FieldWithEvents<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Dummy Note Show Hide"];
				}
			}
			/// <summary>
			/// A string field. The wrapper exposes only its name and type.
			/// </summary>
			[OriginalNameAttribute("(L) Temp Control Number")]
			public FieldWithEvents<string> LocalTempControlNumber {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["(L) Temp Control Number"];
				}
			}
			/// <summary>
			/// Group numbers are Int16 here and in GroupScrollingWindow. That matches the Int16
			/// return of GetNextGroupNumber and the Int16 input of GetGroupName and IsGroupUsed.
			/// </summary>
			[OriginalNameAttribute("SmartConnect Group Number")]
			public FieldWithEvents<Int16> SmartConnectGroupNumber {
				get {
					return (FieldWithEvents<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["SmartConnect Group Number"];
				}
			}
			/// <summary>
			/// Node type numbers are Int16, matching GetNextNodeTypeNumber's return and the inputs
			/// of GetNodeTypeGroup and GetNodeTypeName.
			/// </summary>
			[OriginalNameAttribute("Node Type Number")]
			public FieldWithEvents<Int16> NodeTypeNumber {
				get {
					return (FieldWithEvents<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Node Type Number"];
				}
			}
			/// <summary>
			/// A bool field looked up on this window only.
			/// </summary>
			[OriginalNameAttribute("Handle Changes")]
			public FieldWithEvents<bool> HandleChanges {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["Handle Changes"];
				}
			}
			/// <summary>
			/// This button and LocalMoveDown below are separate resources with no link in this
			/// wrapper. Any pairing of them happens in Dexterity code.
			/// </summary>
			[OriginalNameAttribute("(L) Move Up")]
			public PushButton LocalMoveUp {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["(L) Move Up"];
				}
			}
			/// <summary>
			/// Resolved by its own "(L)" name, independent of LocalMoveUp.
			/// </summary>
			[OriginalNameAttribute("(L) Move Down")]
			public PushButton LocalMoveDown {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Node Maintenance"].Fields["(L) Move Down"];
				}
			}
		}
		/// <summary>
		/// Cache for the window wrapper. It is null until NodeMaintenance is first read and lives
		/// as long as this form instance. Because the wrapper is stateless, caching saves only
		/// repeated allocation.
		/// </summary>
		private NodeMaintenanceWindow _NodeMaintenance;
		[OriginalNameAttribute("Node Maintenance")]
		public NodeMaintenanceWindow NodeMaintenance {
			// Lazily creates the wrapper once and then returns the same object for this form
			// instance. A form instance created after Dispose starts with this field null again.
			get {
				if(_NodeMaintenance==null) {
					_NodeMaintenance=new NodeMaintenanceWindow();
				}
				return _NodeMaintenance;
			}
		}
		/// <summary>
		/// Wraps the Add Node window. Its only state is the lazily created Parameters
		/// scrolling-window wrapper, and every other member resolves the window by name per call.
		/// </summary>
		[OriginalNameAttribute("Add Node")]
		public class AddNodeWindow {
			/// <summary>
			/// Created on first read of Parameters and kept for the life of this window wrapper.
			/// </summary>
			private ParametersScrollingWindow _Parameters;
			protected internal AddNodeWindow() {
			}
			/// <summary>
			/// Opens the Add Node window through the form lookup. The wrapper itself does not track
			/// whether this succeeded.
			/// </summary>
			public void Open() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Open();
			}
			public void Close() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Close();
			}
			/// <summary>
			/// Queried on each read, so it reflects the window's current state rather than calls
			/// made through this wrapper.
			/// </summary>
			public bool IsOpen {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].IsOpen;
				}
			}
			/// <summary>
			/// Reads and writes the Add Node window's own change flag. The Parameters scrolling
			/// window has a separate IsChanged of its own.
			/// </summary>
			public bool IsChanged {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].IsChanged;
				}
				set {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].IsChanged = value;
				}
			}
			/// <summary>
			/// Forwards focus to the Add Node window resolved at call time.
			/// </summary>
			public void PullFocus() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].PullFocus();
			}
			/// <summary>
			/// Same event pattern as the Node Maintenance window. Cancellable before-events and
			/// plain after-events are attached to the Add Node window object, not stored here.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].OpenBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].OpenBeforeOriginal-=value;
				}
			}
			public event System.EventHandler OpenAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].OpenAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].OpenAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].CloseBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].CloseBeforeOriginal-=value;
				}
			}
			public event System.EventHandler CloseAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].CloseAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].CloseAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Print events for Add Node, attached through the same name lookup.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].PrintBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].PrintBeforeOriginal-=value;
				}
			}
			public event System.EventHandler PrintAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].PrintAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].PrintAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Activate events for Add Node. Handlers attach to the resolved window object.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ActivateBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ActivateBeforeOriginal-=value;
				}
			}
			public event System.EventHandler ActivateAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ActivateAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ActivateAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Lazily builds the scrolling-window wrapper. Its field properties repeat the full
			/// lookup path through this same window name.
			/// </summary>
			[OriginalNameAttribute("Parameters")]
			public ParametersScrollingWindow Parameters {
				get {
					if(_Parameters==null) {
						_Parameters=new ParametersScrollingWindow();
					}
					return _Parameters;
				}
			}
			/// <summary>
			/// Node-level name fields. The node type fields with similar names live on Node
			/// Maintenance instead.
			/// </summary>
			[OriginalNameAttribute("Node Tech Name")]
			public FieldWithEvents<string> NodeTechName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Node Tech Name"];
				}
			}
			[OriginalNameAttribute("Node Display Name")]
			public FieldWithEvents<string> NodeDisplayName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Node Display Name"];
				}
			}
			/// <summary>
			/// An Int16 drop-down, while ParentNodeNumber below is Int32. A list selection and a
			/// node number are different types, so one cannot be assigned straight to the other.
			/// </summary>
			[OriginalNameAttribute("(L) Parent Node DDL")]
			public SingleSelectList<Int16> LocalParentNodeDdl {
				get {
					return (SingleSelectList<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["(L) Parent Node DDL"];
				}
			}
			/// <summary>
			/// A field with this name is also looked up inside the Parameters scrolling window and
			/// on Parameter Maintenance. This property resolves the one placed directly on the Add
			/// Node window.
			/// </summary>
			[OriginalNameAttribute("Parameter Tech Name")]
			public FieldWithEvents<string> ParameterTechName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Parameter Tech Name"];
				}
			}
			/// <summary>
			/// Scoped to Add Node. The same resource name on the other windows is a different
			/// field.
			/// </summary>
			[OriginalNameAttribute("Save Button")]
			public PushButton SaveButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Save Button"];
				}
			}
			/// <summary>
			/// Resolved by name on the Add Node window.
			/// </summary>
			[OriginalNameAttribute("Cancel Button")]
			public PushButton CancelButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Cancel Button"];
				}
			}
			/// <summary>
			/// A bool flag field on Add Node, distinct from the Node Maintenance field with the
			/// same name.
			/// </summary>
			[OriginalNameAttribute("Save Record")]
			public FieldWithEvents<bool> SaveRecord {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Save Record"];
				}
			}
			/// <summary>
			/// As on the other windows, the window part of the path makes this a separate resource.
			/// </summary>
			[OriginalNameAttribute("Display Existing Record")]
			public FieldWithEvents<bool> DisplayExistingRecord {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Display Existing Record"];
				}
			}
			/// <summary>
			/// A bool field that only this window looks up.
			/// </summary>
			[OriginalNameAttribute("(L) Init Window")]
			public FieldWithEvents<bool> LocalInitWindow {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["(L) Init Window"];
				}
			}
			/// <summary>
			/// Int16, the same type as NodeTypeNumber on Node Maintenance and as
			/// GetNextNodeTypeNumber's result.
			/// </summary>
			[OriginalNameAttribute("Node Type Number")]
			public FieldWithEvents<Int16> NodeTypeNumber {
				get {
					return (FieldWithEvents<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Node Type Number"];
				}
			}
			/// <summary>
			/// Node numbers are Int32, matching GetNextNodeNumber's Int32 result and the Int32
			/// NodeNumber on Enter List Items.
			/// </summary>
			[OriginalNameAttribute("Node Number")]
			public FieldWithEvents<Int32> NodeNumber {
				get {
					return (FieldWithEvents<Int32>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Node Number"];
				}
			}
			/// <summary>
			/// Int32 like NodeNumber, so values copy between the two without conversion.
			/// </summary>
			[OriginalNameAttribute("Parent Node Number")]
			public FieldWithEvents<Int32> ParentNodeNumber {
				get {
					return (FieldWithEvents<Int32>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Parent Node Number"];
				}
			}
			/// <summary>
			/// A push button, resolved per read.
			/// </summary>
			[OriginalNameAttribute("Expansion Button")]
			public PushButton ExpansionButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Expansion Button"];
				}
			}
			/// <summary>
			/// The two lookup buttons on this window are separate resources, distinguished only by
			/// the trailing digit.
			/// </summary>
			[OriginalNameAttribute("Lookup Button 1")]
			public PushButton LookupButton1 {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Lookup Button 1"];
				}
			}
			/// <summary>
			/// Same pattern as LookupButton1.
			/// </summary>
			[OriginalNameAttribute("Lookup Button 2")]
			public PushButton LookupButton2 {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Lookup Button 2"];
				}
			}
			/// <summary>
			/// NodeOrdering is Int16, while GetNextNodeOrdering returns Int32. Storing that result
			/// here needs a narrowing conversion, and values above Int16.MaxValue (32767) do not
			/// fit.
			/// </summary>
			[OriginalNameAttribute("Node Ordering")]
			public FieldWithEvents<Int16> NodeOrdering {
				get {
					return (FieldWithEvents<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].Fields["Node Ordering"];
				}
			}
		}
		/// <summary>
		/// Cache for the Add Node wrapper. It is null until AddNode is first read.
		/// </summary>
		private AddNodeWindow _AddNode;
		[OriginalNameAttribute("Add Node")]
		public AddNodeWindow AddNode {
			// Same lazy pattern as NodeMaintenance: one wrapper per form instance, rebuilt only
			// after Dispose clears the form singleton.
			get {
				if(_AddNode==null) {
					_AddNode=new AddNodeWindow();
				}
				return _AddNode;
			}
		}
		/// <summary>
		/// Wraps the Parameters scrolling window inside Add Node. Line events and IsChanged go
		/// through the private scroll property, while the field properties spell out the full
		/// lookup path themselves and reach the same resource.
		/// </summary>
		[OriginalNameAttribute("Parameters")]
		public class ParametersScrollingWindow {
			/// <summary>
			/// Constructed only by AddNodeWindow.Parameters or code in this assembly or a derived
			/// class.
			/// </summary>
			protected internal ParametersScrollingWindow() {
			}
			/// <summary>
			/// Resolves the ScrollingWindow on every use, so each event accessor and each IsChanged
			/// access performs a fresh lookup.
			/// </summary>
			private ScrollingWindow scroll {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ScrollingWindows["Parameters"];
				}
			}
			/// <summary>
			/// Line-level events: Change, Delete, Insert, Leave and Enter, each with a cancellable
			/// before-event and a plain after-event. Delegates are attached to the ScrollingWindow
			/// returned by scroll, not to this wrapper.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineChangeBeforeOriginal  {
				add {
					scroll.LineChangeBeforeOriginal+=value;
				}
				remove {
					scroll.LineChangeBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineChangeAfterOriginal  {
				add {
					scroll.LineChangeAfterOriginal+=value;
				}
				remove {
					scroll.LineChangeAfterOriginal-=value;
				}
			}
			/// <summary>
			/// The delete events follow the same pair pattern. Before-handlers receive
			/// CancelEventArgs.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineDeleteBeforeOriginal  {
				add {
					scroll.LineDeleteBeforeOriginal+=value;
				}
				remove {
					scroll.LineDeleteBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineDeleteAfterOriginal  {
				add {
					scroll.LineDeleteAfterOriginal+=value;
				}
				remove {
					scroll.LineDeleteAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Insert events, attached through scroll like the others.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineInsertBeforeOriginal  {
				add {
					scroll.LineInsertBeforeOriginal+=value;
				}
				remove {
					scroll.LineInsertBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineInsertAfterOriginal  {
				add {
					scroll.LineInsertAfterOriginal+=value;
				}
				remove {
					scroll.LineInsertAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Leave events. Both accessors resolve scroll again, so removal targets whatever
			/// object that lookup returns at that moment.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineLeaveBeforeOriginal  {
				add {
					scroll.LineLeaveBeforeOriginal+=value;
				}
				remove {
					scroll.LineLeaveBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineLeaveAfterOriginal  {
				add {
					scroll.LineLeaveAfterOriginal+=value;
				}
				remove {
					scroll.LineLeaveAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Enter events, the last of the five line-event pairs.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineEnterBeforeOriginal  {
				add {
					scroll.LineEnterBeforeOriginal+=value;
				}
				remove {
					scroll.LineEnterBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineEnterAfterOriginal  {
				add {
					scroll.LineEnterAfterOriginal+=value;
				}
				remove {
					scroll.LineEnterAfterOriginal-=value;
				}
			}
			/// <summary>
			/// The scrolling window's change flag is separate from the Add Node window's IsChanged.
			/// Clearing one does not clear the other through this wrapper.
			/// </summary>
			public bool IsChanged {
				get {
					return scroll.IsChanged;
				}
				set {
					scroll.IsChanged = value;
				}
			}
			/// <summary>
			/// Resolved inside the scrolling window, unlike AddNodeWindow.ParameterTechName, which
			/// sits on the window itself.
			/// </summary>
			[OriginalNameAttribute("Parameter Tech Name")]
			public FieldWithEvents<string> ParameterTechName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ScrollingWindows["Parameters"].Fields["Parameter Tech Name"];
				}
			}
			[OriginalNameAttribute("Parameter Display Name")]
			public FieldWithEvents<string> ParameterDisplayName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ScrollingWindows["Parameters"].Fields["Parameter Display Name"];
				}
			}
			/// <summary>
			/// The field-type drop-down is Int16 while FieldType below is Int32. They are different
			/// resources with different types.
			/// </summary>
			[OriginalNameAttribute("(L) Field Type DDL")]
			public SingleSelectList<Int16> LocalFieldTypeDdl {
				get {
					return (SingleSelectList<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ScrollingWindows["Parameters"].Fields["(L) Field Type DDL"];
				}
			}
			[OriginalNameAttribute("Required CB")]
			public FieldWithEvents<bool> RequiredCb {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ScrollingWindows["Parameters"].Fields["Required CB"];
				}
			}
			/// <summary>
			/// The property is named FieldType, like the enum the function wrappers pass to
			/// FTConverter. Inside this class the simple name FieldType binds to this property, so
			/// new code here that needs the enum must qualify it.
			/// </summary>
			[OriginalNameAttribute("Field Type")]
			public FieldWithEvents<Int32> FieldType {
				get {
					return (FieldWithEvents<Int32>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ScrollingWindows["Parameters"].Fields["Field Type"];
				}
			}
			/// <summary>
			/// Int32, matching the Int32 result of GetNextParameterNumber and the Int32 inputs of
			/// RemoveParameter.
			/// </summary>
			[OriginalNameAttribute("Parameter Number")]
			public FieldWithEvents<Int32> ParameterNumber {
				get {
					return (FieldWithEvents<Int32>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Add Node"].ScrollingWindows["Parameters"].Fields["Parameter Number"];
				}
			}
		}
		/// <summary>
		/// Wraps the Group Maintenance window. Its only state is the lazily created Group
		/// scrolling-window wrapper.
		/// </summary>
		[OriginalNameAttribute("Group Maintenance")]
		public class GroupMaintenanceWindow {
			/// <summary>
			/// Created on first read of Group and kept while this window wrapper lives.
			/// </summary>
			private GroupScrollingWindow _Group;
			protected internal GroupMaintenanceWindow() {
			}
			/// <summary>
			/// Opens the window resolved by name at call time.
			/// </summary>
			public void Open() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].Open();
			}
			public void Close() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].Close();
			}
			public bool IsOpen {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].IsOpen;
				}
			}
			/// <summary>
			/// The window's change flag. The Group scrolling window keeps its own.
			/// </summary>
			public bool IsChanged {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].IsChanged;
				}
				set {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].IsChanged = value;
				}
			}
			public void PullFocus() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].PullFocus();
			}
			/// <summary>
			/// Same window-level event set as the other windows, stored on the Dexterity window and
			/// not here.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].OpenBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].OpenBeforeOriginal-=value;
				}
			}
			public event System.EventHandler OpenAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].OpenAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].OpenAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].CloseBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].CloseBeforeOriginal-=value;
				}
			}
			public event System.EventHandler CloseAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].CloseAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].CloseAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].PrintBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].PrintBeforeOriginal-=value;
				}
			}
			public event System.EventHandler PrintAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].PrintAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].PrintAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].ActivateBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].ActivateBeforeOriginal-=value;
				}
			}
			public event System.EventHandler ActivateAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].ActivateAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].ActivateAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Lazily created. Its field properties re-resolve the full path through "Group
			/// Maintenance" and "Group".
			/// </summary>
			[OriginalNameAttribute("Group")]
			public GroupScrollingWindow Group {
				get {
					if(_Group==null) {
						_Group=new GroupScrollingWindow();
					}
					return _Group;
				}
			}
			/// <summary>
			/// A push button looked up on the Group Maintenance window. Enter List Items has its
			/// own field with the same name.
			/// </summary>
			[OriginalNameAttribute("OK Button")]
			public PushButton OkButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].Fields["OK Button"];
				}
			}
			/// <summary>
			/// Flag field with the same name as on the other windows, resolved within this one.
			/// </summary>
			[OriginalNameAttribute("Display Existing Record")]
			public FieldWithEvents<bool> DisplayExistingRecord {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].Fields["Display Existing Record"];
				}
			}
		}
		/// <summary>
		/// Cache for the Group Maintenance wrapper. It is null until first read.
		/// </summary>
		private GroupMaintenanceWindow _GroupMaintenance;
		[OriginalNameAttribute("Group Maintenance")]
		public GroupMaintenanceWindow GroupMaintenance {
			// Lazy creation, one wrapper per form instance.
			get {
				if(_GroupMaintenance==null) {
					_GroupMaintenance=new GroupMaintenanceWindow();
				}
				return _GroupMaintenance;
			}
		}
		/// <summary>
		/// Wraps the Group scrolling window inside Group Maintenance, with the same line-event
		/// surface as the other scrolling-window wrappers.
		/// </summary>
		[OriginalNameAttribute("Group")]
		public class GroupScrollingWindow {
			protected internal GroupScrollingWindow() {
			}
			/// <summary>
			/// Fresh lookup of the scrolling window on every use.
			/// </summary>
			private ScrollingWindow scroll {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].ScrollingWindows["Group"];
				}
			}
			/// <summary>
			/// Five line-event pairs: a cancellable before-event and a plain after-event each, all
			/// attached to the resolved ScrollingWindow.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineChangeBeforeOriginal  {
				add {
					scroll.LineChangeBeforeOriginal+=value;
				}
				remove {
					scroll.LineChangeBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineChangeAfterOriginal  {
				add {
					scroll.LineChangeAfterOriginal+=value;
				}
				remove {
					scroll.LineChangeAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler LineDeleteBeforeOriginal  {
				add {
					scroll.LineDeleteBeforeOriginal+=value;
				}
				remove {
					scroll.LineDeleteBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineDeleteAfterOriginal  {
				add {
					scroll.LineDeleteAfterOriginal+=value;
				}
				remove {
					scroll.LineDeleteAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler LineInsertBeforeOriginal  {
				add {
					scroll.LineInsertBeforeOriginal+=value;
				}
				remove {
					scroll.LineInsertBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineInsertAfterOriginal  {
				add {
					scroll.LineInsertAfterOriginal+=value;
				}
				remove {
					scroll.LineInsertAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler LineLeaveBeforeOriginal  {
				add {
					scroll.LineLeaveBeforeOriginal+=value;
				}
				remove {
					scroll.LineLeaveBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineLeaveAfterOriginal  {
				add {
					scroll.LineLeaveAfterOriginal+=value;
				}
				remove {
					scroll.LineLeaveAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler LineEnterBeforeOriginal  {
				add {
					scroll.LineEnterBeforeOriginal+=value;
				}
				remove {
					scroll.LineEnterBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineEnterAfterOriginal  {
				add {
					scroll.LineEnterAfterOriginal+=value;
				}
				remove {
					scroll.LineEnterAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Change flag of the scrolling window itself, separate from
			/// GroupMaintenanceWindow.IsChanged.
			/// </summary>
			public bool IsChanged {
				get {
					return scroll.IsChanged;
				}
				set {
					scroll.IsChanged = value;
				}
			}
			/// <summary>
			/// Int16 group number, the same type the group functions take. Its value can be wrapped
			/// for GetGroupName or IsGroupUsed without a numeric conversion.
			/// </summary>
			[OriginalNameAttribute("SmartConnect Group Number")]
			public FieldWithEvents<Int16> SmartConnectGroupNumber {
				get {
					return (FieldWithEvents<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].ScrollingWindows["Group"].Fields["SmartConnect Group Number"];
				}
			}
			/// <summary>
			/// A string field that sits beside the group number in the scrolling window.
			/// </summary>
			[OriginalNameAttribute("SmartConnect Group Description")]
			public FieldWithEvents<string> SmartConnectGroupDescription {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Group Maintenance"].ScrollingWindows["Group"].Fields["SmartConnect Group Description"];
				}
			}
		}
		/// <summary>
		/// Wraps the Enter List Items window, which owns the List Items scrolling window. It caches
		/// only that child wrapper.
		/// </summary>
		[OriginalNameAttribute("Enter List Items")]
		public class EnterListItemsWindow {
			/// <summary>
			/// Created on first read of ListItems.
			/// </summary>
			private ListItemsScrollingWindow _ListItems;
			protected internal EnterListItemsWindow() {
			}
			/// <summary>
			/// Opens the window through the name lookup. Nothing here checks that the Int32 number
			/// fields below are set first.
			/// </summary>
			public void Open() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].Open();
			}
			public void Close() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].Close();
			}
			public bool IsOpen {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].IsOpen;
				}
			}
			public bool IsChanged {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].IsChanged;
				}
				set {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].IsChanged = value;
				}
			}
			public void PullFocus() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].PullFocus();
			}
			public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].OpenBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].OpenBeforeOriginal-=value;
				}
			}
			public event System.EventHandler OpenAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].OpenAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].OpenAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].CloseBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].CloseBeforeOriginal-=value;
				}
			}
			public event System.EventHandler CloseAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].CloseAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].CloseAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].PrintBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].PrintBeforeOriginal-=value;
				}
			}
			public event System.EventHandler PrintAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].PrintAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].PrintAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ActivateBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ActivateBeforeOriginal-=value;
				}
			}
			public event System.EventHandler ActivateAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ActivateAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ActivateAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Lazily built child wrapper for the scrolling window.
			/// </summary>
			[OriginalNameAttribute("List Items")]
			public ListItemsScrollingWindow ListItems {
				get {
					if(_ListItems==null) {
						_ListItems=new ListItemsScrollingWindow();
					}
					return _ListItems;
				}
			}
			/// <summary>
			/// The OK button of this window, resolved within "Enter List Items".
			/// </summary>
			[OriginalNameAttribute("OK Button")]
			public PushButton OkButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].Fields["OK Button"];
				}
			}
			[OriginalNameAttribute("Display Existing Record")]
			public FieldWithEvents<bool> DisplayExistingRecord {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].Fields["Display Existing Record"];
				}
			}
			/// <summary>
			/// The two Int32 number fields on this window have the same types as the two Int32
			/// inputs of IsThereADefaultOption.
			/// </summary>
			[OriginalNameAttribute("Node Number")]
			public FieldWithEvents<Int32> NodeNumber {
				get {
					return (FieldWithEvents<Int32>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].Fields["Node Number"];
				}
			}
			/// <summary>
			/// Int32, the same type as the parameter number fields elsewhere on this form.
			/// </summary>
			[OriginalNameAttribute("Parameter Number")]
			public FieldWithEvents<Int32> ParameterNumber {
				get {
					return (FieldWithEvents<Int32>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].Fields["Parameter Number"];
				}
			}
			/// <summary>
			/// A button on the window, not inside the scrolling window.
			/// </summary>
			[OriginalNameAttribute("(L) Delete Row")]
			public PushButton LocalDeleteRow {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].Fields["(L) Delete Row"];
				}
			}
		}
		/// <summary>
		/// Cache for the Enter List Items wrapper. It is null until first read.
		/// </summary>
		private EnterListItemsWindow _EnterListItems;
		[OriginalNameAttribute("Enter List Items")]
		public EnterListItemsWindow EnterListItems {
			// Lazy creation following the same pattern as the other window properties.
			get {
				if(_EnterListItems==null) {
					_EnterListItems=new EnterListItemsWindow();
				}
				return _EnterListItems;
			}
		}
		/// <summary>
		/// Wraps the List Items scrolling window inside Enter List Items.
		/// </summary>
		[OriginalNameAttribute("List Items")]
		public class ListItemsScrollingWindow {
			protected internal ListItemsScrollingWindow() {
			}
			/// <summary>
			/// Re-resolves the scrolling window on every event accessor and IsChanged call.
			/// </summary>
			private ScrollingWindow scroll {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ScrollingWindows["List Items"];
				}
			}
			/// <summary>
			/// Line-event pairs for List Items, attached through scroll in the same way as for
			/// Parameters and Group.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineChangeBeforeOriginal  {
				add {
					scroll.LineChangeBeforeOriginal+=value;
				}
				remove {
					scroll.LineChangeBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineChangeAfterOriginal  {
				add {
					scroll.LineChangeAfterOriginal+=value;
				}
				remove {
					scroll.LineChangeAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler LineDeleteBeforeOriginal  {
				add {
					scroll.LineDeleteBeforeOriginal+=value;
				}
				remove {
					scroll.LineDeleteBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineDeleteAfterOriginal  {
				add {
					scroll.LineDeleteAfterOriginal+=value;
				}
				remove {
					scroll.LineDeleteAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler LineInsertBeforeOriginal  {
				add {
					scroll.LineInsertBeforeOriginal+=value;
				}
				remove {
					scroll.LineInsertBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineInsertAfterOriginal  {
				add {
					scroll.LineInsertAfterOriginal+=value;
				}
				remove {
					scroll.LineInsertAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler LineLeaveBeforeOriginal  {
				add {
					scroll.LineLeaveBeforeOriginal+=value;
				}
				remove {
					scroll.LineLeaveBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineLeaveAfterOriginal  {
				add {
					scroll.LineLeaveAfterOriginal+=value;
				}
				remove {
					scroll.LineLeaveAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler LineEnterBeforeOriginal  {
				add {
					scroll.LineEnterBeforeOriginal+=value;
				}
				remove {
					scroll.LineEnterBeforeOriginal-=value;
				}
			}
			public event System.EventHandler LineEnterAfterOriginal  {
				add {
					scroll.LineEnterAfterOriginal+=value;
				}
				remove {
					scroll.LineEnterAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Change flag of the List Items scrolling window, separate from the window's own flag.
			/// </summary>
			public bool IsChanged {
				get {
					return scroll.IsChanged;
				}
				set {
					scroll.IsChanged = value;
				}
			}
			/// <summary>
			/// An Int32 field in the scrolling window, resolved through the full path.
			/// </summary>
			[OriginalNameAttribute("Line Item Sequence")]
			public FieldWithEvents<Int32> LineItemSequence {
				get {
					return (FieldWithEvents<Int32>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ScrollingWindows["List Items"].Fields["Line Item Sequence"];
				}
			}
			/// <summary>
			/// The two string fields below are separate resources in the same scrolling window.
			/// </summary>
			[OriginalNameAttribute("Display String")]
			public FieldWithEvents<string> DisplayString {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ScrollingWindows["List Items"].Fields["Display String"];
				}
			}
			[OriginalNameAttribute("Value String")]
			public FieldWithEvents<string> ValueString {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ScrollingWindows["List Items"].Fields["Value String"];
				}
			}
			/// <summary>
			/// A bool column. Its name suggests a link to IsThereADefaultOption, but nothing in
			/// this wrapper ties the two together.
			/// </summary>
			[OriginalNameAttribute("Default Option")]
			public FieldWithEvents<bool> DefaultOption {
				get {
					return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Enter List Items"].ScrollingWindows["List Items"].Fields["Default Option"];
				}
			}
		}
		/// <summary>
		/// Wraps the Parameter Maintenance window. It has no scrolling window and no fields, so
		/// every member is a pure name lookup.
		/// </summary>
		[OriginalNameAttribute("Parameter Maintenance")]
		public class ParameterMaintenanceWindow {
			protected internal ParameterMaintenanceWindow() {
			}
			/// <summary>
			/// Opens the window resolved by name at call time.
			/// </summary>
			public void Open() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Open();
			}
			public void Close() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Close();
			}
			public bool IsOpen {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].IsOpen;
				}
			}
			/// <summary>
			/// The window's change flag, read and written through the lookup.
			/// </summary>
			public bool IsChanged {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].IsChanged;
				}
				set {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].IsChanged = value;
				}
			}
			public void PullFocus() {
				root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].PullFocus();
			}
			/// <summary>
			/// Window-level events, attached to the resolved Dexterity window as on the other
			/// windows.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].OpenBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].OpenBeforeOriginal-=value;
				}
			}
			public event System.EventHandler OpenAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].OpenAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].OpenAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].CloseBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].CloseBeforeOriginal-=value;
				}
			}
			public event System.EventHandler CloseAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].CloseAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].CloseAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].PrintBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].PrintBeforeOriginal-=value;
				}
			}
			public event System.EventHandler PrintAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].PrintAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].PrintAfterOriginal-=value;
				}
			}
			public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].ActivateBeforeOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].ActivateBeforeOriginal-=value;
				}
			}
			public event System.EventHandler ActivateAfterOriginal  {
				add {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].ActivateAfterOriginal+=value;
				}
				remove {
					root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].ActivateAfterOriginal-=value;
				}
			}
			/// <summary>
			/// Resolved on Parameter Maintenance. The Add Node window and its Parameters scrolling
			/// window have their own fields with this name.
			/// </summary>
			[OriginalNameAttribute("Parameter Tech Name")]
			public FieldWithEvents<string> ParameterTechName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Fields["Parameter Tech Name"];
				}
			}
			[OriginalNameAttribute("Parameter Display Name")]
			public FieldWithEvents<string> ParameterDisplayName {
				get {
					return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Fields["Parameter Display Name"];
				}
			}
			/// <summary>
			/// Int16 drop-down with the same name as the one in the Parameters scrolling window,
			/// but a different resource.
			/// </summary>
			[OriginalNameAttribute("(L) Field Type DDL")]
			public SingleSelectList<Int16> LocalFieldTypeDdl {
				get {
					return (SingleSelectList<Int16>)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Fields["(L) Field Type DDL"];
				}
			}
			[OriginalNameAttribute("Lookup Button 1")]
			public PushButton LookupButton1 {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Fields["Lookup Button 1"];
				}
			}
			/// <summary>
			/// Save, clear and delete buttons are looked up here by the same names used on Node
			/// Maintenance, scoped by this window name.
			/// </summary>
			[OriginalNameAttribute("Save Button")]
			public PushButton SaveButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Fields["Save Button"];
				}
			}
			[OriginalNameAttribute("Clear Button")]
			public PushButton ClearButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Fields["Clear Button"];
				}
			}
			[OriginalNameAttribute("Delete Button")]
			public PushButton DeleteButton {
				get {
					return (PushButton)root.Dictionary.Forms["SC_Node_Maintenance"].Windows["Parameter Maintenance"].Fields["Delete Button"];
				}
			}
		}
		/// <summary>
		/// Cache for the Parameter Maintenance wrapper. It is null until first read.
		/// </summary>
		private ParameterMaintenanceWindow _ParameterMaintenance;
		[OriginalNameAttribute("Parameter Maintenance")]
		public ParameterMaintenanceWindow ParameterMaintenance {
			// Lazily created once per form instance.
			get {
				if(_ParameterMaintenance==null) {
					_ParameterMaintenance=new ParameterMaintenanceWindow();
				}
				return _ParameterMaintenance;
			}
		}
		/// <summary>
		/// Procedure wrappers share one pattern: a private constructor, a static Instance that
		/// builds a new object on each read, a private Script property that looks the procedure up
		/// by name, and Invoke, which packs inputs into an Argument array in the script's parameter
		/// order and runs it.
		/// </summary>
		public class LoadListViewColumnsProcedure {
			/// <summary>
			/// Private, so Instance is the only way to obtain one.
			/// </summary>
			private LoadListViewColumnsProcedure() {
			}
			/// <summary>
			/// Looked up from the form's Procedures collection on every Invoke. The wrapper holds
			/// no reference to the script between calls.
			/// </summary>
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Procedures["LoadListViewColumns"];
				}
			}
			/// <summary>
			/// Despite the name, not a cached singleton: each read allocates a new stateless
			/// object. FormProcedures forwards to this property.
			/// </summary>
			internal static LoadListViewColumnsProcedure Instance {
				get {
					return new LoadListViewColumnsProcedure();
				}
			}
			/// <summary>
			/// Runs the script with an empty argument array. Any queue that Script.Invoke returns
			/// is ignored.
			/// </summary>
			public void Invoke() {
				Argument[] arguments=new Argument[0];
				Script.Invoke(arguments);
			}
		}
		public class RemoveAllParametersProcedure {
			private RemoveAllParametersProcedure() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Procedures["RemoveAllParameters"];
				}
			}
			internal static RemoveAllParametersProcedure Instance {
				get {
					return new RemoveAllParametersProcedure();
				}
			}
			/// <summary>
			/// The single Int32 input goes into slot 0. The argument array length equals the number
			/// of inputs because procedures have no return slot.
			/// </summary>
			public void Invoke(FieldReadOnly<Int32> inParam1) {
				Argument[] arguments=new Argument[1];
				// The generic type given to PrimitiveToArgument must match the field's type. Here
				// both are Int32.
				arguments[0]=root.PrimitiveToArgument<Int32>(inParam1);
				Script.Invoke(arguments);
			}
		}
		public class RemoveNodeProcedure {
			private RemoveNodeProcedure() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Procedures["RemoveNode"];
				}
			}
			internal static RemoveNodeProcedure Instance {
				get {
					return new RemoveNodeProcedure();
				}
			}
			/// <summary>
			/// Inputs are positional: Int16 in slot 0, string in slot 1. NodeExists takes the same
			/// two types in the same order after its return slot.
			/// </summary>
			public void Invoke(FieldReadOnly<Int16> inParam1, FieldReadOnly<string> inParam2) {
				Argument[] arguments=new Argument[2];
				arguments[0]=root.PrimitiveToArgument<Int16>(inParam1);
				arguments[1]=root.PrimitiveToArgument<string>(inParam2);
				Script.Invoke(arguments);
			}
		}
		public class RemoveNodeTypeProcedure {
			private RemoveNodeTypeProcedure() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Procedures["RemoveNodeType"];
				}
			}
			internal static RemoveNodeTypeProcedure Instance {
				get {
					return new RemoveNodeTypeProcedure();
				}
			}
			/// <summary>
			/// Order is string then Int16, the reverse of RemoveNode. Since slots are positional,
			/// copying argument order from RemoveNode would send each value to the wrong parameter.
			/// </summary>
			public void Invoke(FieldReadOnly<string> inParam1, FieldReadOnly<Int16> inParam2) {
				Argument[] arguments=new Argument[2];
				arguments[0]=root.PrimitiveToArgument<string>(inParam1);
				arguments[1]=root.PrimitiveToArgument<Int16>(inParam2);
				Script.Invoke(arguments);
			}
		}
		public class RemoveParameterProcedure {
			private RemoveParameterProcedure() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Procedures["RemoveParameter"];
				}
			}
			internal static RemoveParameterProcedure Instance {
				get {
					return new RemoveParameterProcedure();
				}
			}
			/// <summary>
			/// Both inputs are Int32 and easy to swap by mistake. The compiler cannot catch that,
			/// because the types match.
			/// </summary>
			public void Invoke(FieldReadOnly<Int32> inParam1, FieldReadOnly<Int32> inParam2) {
				Argument[] arguments=new Argument[2];
				arguments[0]=root.PrimitiveToArgument<Int32>(inParam1);
				arguments[1]=root.PrimitiveToArgument<Int32>(inParam2);
				Script.Invoke(arguments);
			}
		}
		public class SwapOrderProcedure {
			private SwapOrderProcedure() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Procedures["SwapOrder"];
				}
			}
			internal static SwapOrderProcedure Instance {
				get {
					return new SwapOrderProcedure();
				}
			}
			/// <summary>
			/// Three Int16 inputs in slots 0 to 2. As with RemoveParameter, the types give no
			/// protection against swapping them.
			/// </summary>
			public void Invoke(FieldReadOnly<Int16> inParam1, FieldReadOnly<Int16> inParam2, FieldReadOnly<Int16> inParam3) {
				Argument[] arguments=new Argument[3];
				arguments[0]=root.PrimitiveToArgument<Int16>(inParam1);
				arguments[1]=root.PrimitiveToArgument<Int16>(inParam2);
				arguments[2]=root.PrimitiveToArgument<Int16>(inParam3);
				Script.Invoke(arguments);
			}
		}
		/// <summary>
		/// Groups the procedure wrappers for this form. Each property returns a new object from the
		/// corresponding Instance, so the group holds no state of its own.
		/// </summary>
		public class FormProcedures {
			protected internal FormProcedures() {
			}
			/// <summary>
			/// Each property in this group follows the same pattern, so adding a procedure means a
			/// wrapper class plus one forwarding property here.
			/// </summary>
			[OriginalNameAttribute("LoadListViewColumns")]
			public LoadListViewColumnsProcedure LoadListViewColumns {
				get {
					return LoadListViewColumnsProcedure.Instance;
				}
			}
			[OriginalNameAttribute("RemoveAllParameters")]
			public RemoveAllParametersProcedure RemoveAllParameters {
				get {
					return RemoveAllParametersProcedure.Instance;
				}
			}
			[OriginalNameAttribute("RemoveNode")]
			public RemoveNodeProcedure RemoveNode {
				get {
					return RemoveNodeProcedure.Instance;
				}
			}
			[OriginalNameAttribute("RemoveNodeType")]
			public RemoveNodeTypeProcedure RemoveNodeType {
				get {
					return RemoveNodeTypeProcedure.Instance;
				}
			}
			[OriginalNameAttribute("RemoveParameter")]
			public RemoveParameterProcedure RemoveParameter {
				get {
					return RemoveParameterProcedure.Instance;
				}
			}
			[OriginalNameAttribute("SwapOrder")]
			public SwapOrderProcedure SwapOrder {
				get {
					return SwapOrderProcedure.Instance;
				}
			}
		}
		/// <summary>
		/// Function wrappers reserve slot 0 of the argument array for the return value, passed as
		/// an output field, and place the declared inputs from slot 1. After Script.Invoke, the
		/// result is read from the returned queue unless the output field is anchored.
		/// </summary>
		public class GetGroupNameFunction {
			private GetGroupNameFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["GetGroupName"];
				}
			}
			/// <summary>
			/// Returns a new stateless wrapper on each read, like the procedure wrappers.
			/// </summary>
			internal static GetGroupNameFunction Instance {
				get {
					return new GetGroupNameFunction();
				}
			}
			/// <summary>
			/// Returns the group name as a string for an Int16 group number.
			/// </summary>
			public string Invoke(FieldReadOnly<Int16> inParam1) {
				// Length 2: the output string in slot 0 and the Int16 input in slot 1. Every
				// function here uses one more slot than it has inputs.
				Argument[] arguments=new Argument[2];
				// The output field starts from a null string, converted to Field<string>. Its
				// content before the script runs is not used as an input.
				Field<string> outParam1=(Field<string>)(string)null;
				// The output slot goes first. Putting an input here would shift every parameter by
				// one position.
				arguments[0]=root.PrimitiveToArgument<string>(outParam1);
				arguments[1]=root.PrimitiveToArgument<Int16>(inParam1);
				// The queue carries returned values as strings, in order. Only the head is
				// consumed below.
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				// When the output field is not anchored, the result is the first queued string,
				// parsed by FTConverter as FieldType.String. If the queue is empty, Dequeue throws
				// InvalidOperationException.
				if(!outParam1.IsAnchored) {
					outParam1.Value=(string)FTConverter.FromString(FieldType.String,queue.Dequeue());
				}
				// Converts the output field back to a plain string for the caller, whichever
				// branch above ran.
				return (string)outParam1;
			}
		}
		/// <summary>
		/// Takes no inputs, so the argument array holds only the output slot.
		/// </summary>
		public class GetNextGroupNumberFunction {
			private GetNextGroupNumberFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["GetNextGroupNumber"];
				}
			}
			internal static GetNextGroupNumberFunction Instance {
				get {
					return new GetNextGroupNumberFunction();
				}
			}
			/// <summary>
			/// Returns an Int16, the type used for group numbers throughout this form.
			/// </summary>
			public Int16 Invoke() {
				Argument[] arguments=new Argument[1];
				// Field<Int16> is built from (Int16)0 through an implicit conversion. The Int32
				// functions write an explicit (Field<Int32>) cast instead. Either way, the output
				// starts at zero.
				Field<Int16> outParam1=(Int16)0;
				arguments[0]=root.PrimitiveToArgument<Int16>(outParam1);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					// FieldType.Word goes with Int16 results. The (Int16) unboxing cast succeeds
					// only if FTConverter returns a boxed Int16, and a different boxed type throws
					// InvalidCastException. For example, a queue head of "12" would give 12,
					// stored in the field and returned.
					outParam1.Value=(Int16)FTConverter.FromString(FieldType.Word,queue.Dequeue());
				}
				return (Int16)outParam1;
			}
		}
		/// <summary>
		/// Like GetNextGroupNumber it has no inputs, but its result is Int32.
		/// </summary>
		public class GetNextNodeNumberFunction {
			private GetNextNodeNumberFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["GetNextNodeNumber"];
				}
			}
			internal static GetNextNodeNumberFunction Instance {
				get {
					return new GetNextNodeNumberFunction();
				}
			}
			public Int32 Invoke() {
				Argument[] arguments=new Argument[1];
				// Explicit cast from the literal 0 to Field<Int32>, giving a zero starting value.
				Field<Int32> outParam1=(Field<Int32>)0;
				arguments[0]=root.PrimitiveToArgument<Int32>(outParam1);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					// Int32 results use FieldType.Long, and Int16 results use FieldType.Word.
					// Changing a return type here means changing the cast, the FieldType and the
					// output field's type together.
					outParam1.Value=(Int32)FTConverter.FromString(FieldType.Long,queue.Dequeue());
				}
				return (Int32)outParam1;
			}
		}
		/// <summary>
		/// Takes an Int16 and returns an Int32. The result is wider than the Int16 NodeOrdering
		/// field on Add Node.
		/// </summary>
		public class GetNextNodeOrderingFunction {
			private GetNextNodeOrderingFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["GetNextNodeOrdering"];
				}
			}
			internal static GetNextNodeOrderingFunction Instance {
				get {
					return new GetNextNodeOrderingFunction();
				}
			}
			/// <summary>
			/// The Int16 input goes to slot 1 after the Int32 output slot.
			/// </summary>
			public Int32 Invoke(FieldReadOnly<Int16> inParam1) {
				Argument[] arguments=new Argument[2];
				Field<Int32> outParam1=(Field<Int32>)0;
				arguments[0]=root.PrimitiveToArgument<Int32>(outParam1);
				arguments[1]=root.PrimitiveToArgument<Int16>(inParam1);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					// Parsed as FieldType.Long and unboxed to Int32. Assigning the result to an
					// Int16 field needs an explicit narrowing cast.
					outParam1.Value=(Int32)FTConverter.FromString(FieldType.Long,queue.Dequeue());
				}
				return (Int32)outParam1;
			}
		}
		/// <summary>
		/// No inputs. Returns an Int16 node type number via FieldType.Word.
		/// </summary>
		public class GetNextNodeTypeNumberFunction {
			private GetNextNodeTypeNumberFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["GetNextNodeTypeNumber"];
				}
			}
			internal static GetNextNodeTypeNumberFunction Instance {
				get {
					return new GetNextNodeTypeNumberFunction();
				}
			}
			/// <summary>
			/// One slot, for the Int16 output only.
			/// </summary>
			public Int16 Invoke() {
				Argument[] arguments=new Argument[1];
				Field<Int16> outParam1=(Int16)0;
				arguments[0]=root.PrimitiveToArgument<Int16>(outParam1);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					outParam1.Value=(Int16)FTConverter.FromString(FieldType.Word,queue.Dequeue());
				}
				return (Int16)outParam1;
			}
		}
		/// <summary>
		/// Both input and output are Int32.
		/// </summary>
		public class GetNextParameterNumberFunction {
			private GetNextParameterNumberFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["GetNextParameterNumber"];
				}
			}
			internal static GetNextParameterNumberFunction Instance {
				get {
					return new GetNextParameterNumberFunction();
				}
			}
			/// <summary>
			/// The Int32 input sits in slot 1. Passing it in slot 0 would overwrite the output
			/// slot.
			/// </summary>
			public Int32 Invoke(FieldReadOnly<Int32> inParam1) {
				Argument[] arguments=new Argument[2];
				Field<Int32> outParam1=(Field<Int32>)0;
				arguments[0]=root.PrimitiveToArgument<Int32>(outParam1);
				arguments[1]=root.PrimitiveToArgument<Int32>(inParam1);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					outParam1.Value=(Int32)FTConverter.FromString(FieldType.Long,queue.Dequeue());
				}
				return (Int32)outParam1;
			}
		}
		/// <summary>
		/// Int16 in and Int16 out. The result type matches the group number fields, the input type
		/// the node type fields.
		/// </summary>
		public class GetNodeTypeGroupFunction {
			private GetNodeTypeGroupFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["GetNodeTypeGroup"];
				}
			}
			internal static GetNodeTypeGroupFunction Instance {
				get {
					return new GetNodeTypeGroupFunction();
				}
			}
			/// <summary>
			/// Unboxes an Int16 parsed with FieldType.Word, like the other Int16 functions.
			/// </summary>
			public Int16 Invoke(FieldReadOnly<Int16> inParam1) {
				Argument[] arguments=new Argument[2];
				Field<Int16> outParam1=(Int16)0;
				arguments[0]=root.PrimitiveToArgument<Int16>(outParam1);
				arguments[1]=root.PrimitiveToArgument<Int16>(inParam1);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					outParam1.Value=(Int16)FTConverter.FromString(FieldType.Word,queue.Dequeue());
				}
				return (Int16)outParam1;
			}
		}
		/// <summary>
		/// Same shape as GetGroupName: an Int16 input and a string output read from the queue head.
		/// </summary>
		public class GetNodeTypeNameFunction {
			private GetNodeTypeNameFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["GetNodeTypeName"];
				}
			}
			internal static GetNodeTypeNameFunction Instance {
				get {
					return new GetNodeTypeNameFunction();
				}
			}
			/// <summary>
			/// The output slot starts from a null string, exactly as in GetGroupName.
			/// </summary>
			public string Invoke(FieldReadOnly<Int16> inParam1) {
				Argument[] arguments=new Argument[2];
				Field<string> outParam1=(Field<string>)(string)null;
				arguments[0]=root.PrimitiveToArgument<string>(outParam1);
				arguments[1]=root.PrimitiveToArgument<Int16>(inParam1);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					outParam1.Value=(string)FTConverter.FromString(FieldType.String,queue.Dequeue());
				}
				return (string)outParam1;
			}
		}
		/// <summary>
		/// Returns a bool for an Int16 group number.
		/// </summary>
		public class IsGroupUsedFunction {
			private IsGroupUsedFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["IsGroupUsed"];
				}
			}
			internal static IsGroupUsedFunction Instance {
				get {
					return new IsGroupUsedFunction();
				}
			}
			public bool Invoke(FieldReadOnly<Int16> inParam1) {
				Argument[] arguments=new Argument[2];
				// The output starts as false. When the field is not anchored, that value is
				// replaced by the parsed queue head before returning.
				Field<bool> outParam1=(Field<bool>)false;
				arguments[0]=root.PrimitiveToArgument<bool>(outParam1);
				arguments[1]=root.PrimitiveToArgument<Int16>(inParam1);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					// Parsed with FieldType.Bool and unboxed to bool. Any other boxed type would
					// throw InvalidCastException.
					outParam1.Value=(bool)FTConverter.FromString(FieldType.Bool,queue.Dequeue());
				}
				return (bool)outParam1;
			}
		}
		/// <summary>
		/// Three slots: the bool output first, then the two Int32 inputs in their declared order.
		/// </summary>
		public class IsThereADefaultOptionFunction {
			private IsThereADefaultOptionFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["IsThereADefaultOption"];
				}
			}
			internal static IsThereADefaultOptionFunction Instance {
				get {
					return new IsThereADefaultOptionFunction();
				}
			}
			/// <summary>
			/// Both inputs are Int32, so the compiler cannot catch them being swapped.
			/// </summary>
			public bool Invoke(FieldReadOnly<Int32> inParam1, FieldReadOnly<Int32> inParam2) {
				Argument[] arguments=new Argument[3];
				Field<bool> outParam1=(Field<bool>)false;
				arguments[0]=root.PrimitiveToArgument<bool>(outParam1);
				arguments[1]=root.PrimitiveToArgument<Int32>(inParam1);
				arguments[2]=root.PrimitiveToArgument<Int32>(inParam2);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					outParam1.Value=(bool)FTConverter.FromString(FieldType.Bool,queue.Dequeue());
				}
				return (bool)outParam1;
			}
		}
		/// <summary>
		/// Takes an Int16 and a string, the same types and order as RemoveNode's inputs, and
		/// returns a bool.
		/// </summary>
		public class NodeExistsFunction {
			private NodeExistsFunction() {
			}
			private Script Script {
				get {
					return root.Dictionary.Forms["SC_Node_Maintenance"].Functions["NodeExists"];
				}
			}
			internal static NodeExistsFunction Instance {
				get {
					return new NodeExistsFunction();
				}
			}
			/// <summary>
			/// Slot 0 is the bool output, slot 1 the Int16 and slot 2 the string, so the array
			/// length is three.
			/// </summary>
			public bool Invoke(FieldReadOnly<Int16> inParam1, FieldReadOnly<string> inParam2) {
				Argument[] arguments=new Argument[3];
				Field<bool> outParam1=(Field<bool>)false;
				arguments[0]=root.PrimitiveToArgument<bool>(outParam1);
				arguments[1]=root.PrimitiveToArgument<Int16>(inParam1);
				arguments[2]=root.PrimitiveToArgument<string>(inParam2);
				System.Collections.Generic.Queue<string> queue=Script.Invoke(arguments);
				if(!outParam1.IsAnchored) {
					outParam1.Value=(bool)FTConverter.FromString(FieldType.Bool,queue.Dequeue());
				}
				return (bool)outParam1;
			}
		}
		/// <summary>
		/// Groups the function wrappers for this form. Each property returns a new stateless
		/// wrapper from its Instance, so nothing here is cached.
		/// </summary>
		public class FormFunctions {
			protected internal FormFunctions() {
			}
			/// <summary>
			/// As with procedures, a new function needs its wrapper class and one forwarding
			/// property here, with the matching OriginalNameAttribute string.
			/// </summary>
			[OriginalNameAttribute("GetGroupName")]
			public GetGroupNameFunction GetGroupName {
				get {
					return GetGroupNameFunction.Instance;
				}
			}
			[OriginalNameAttribute("GetNextGroupNumber")]
			public GetNextGroupNumberFunction GetNextGroupNumber {
				get {
					return GetNextGroupNumberFunction.Instance;
				}
			}
			[OriginalNameAttribute("GetNextNodeNumber")]
			public GetNextNodeNumberFunction GetNextNodeNumber {
				get {
					return GetNextNodeNumberFunction.Instance;
				}
			}
			[OriginalNameAttribute("GetNextNodeOrdering")]
			public GetNextNodeOrderingFunction GetNextNodeOrdering {
				get {
					return GetNextNodeOrderingFunction.Instance;
				}
			}
			[OriginalNameAttribute("GetNextNodeTypeNumber")]
			public GetNextNodeTypeNumberFunction GetNextNodeTypeNumber {
				get {
					return GetNextNodeTypeNumberFunction.Instance;
				}
			}
			[OriginalNameAttribute("GetNextParameterNumber")]
			public GetNextParameterNumberFunction GetNextParameterNumber {
				get {
					return GetNextParameterNumberFunction.Instance;
				}
			}
			[OriginalNameAttribute("GetNodeTypeGroup")]
			public GetNodeTypeGroupFunction GetNodeTypeGroup {
				get {
					return GetNodeTypeGroupFunction.Instance;
				}
			}
			[OriginalNameAttribute("GetNodeTypeName")]
			public GetNodeTypeNameFunction GetNodeTypeName {
				get {
					return GetNodeTypeNameFunction.Instance;
				}
			}
			[OriginalNameAttribute("IsGroupUsed")]
			public IsGroupUsedFunction IsGroupUsed {
				get {
					return IsGroupUsedFunction.Instance;
				}
			}
			[OriginalNameAttribute("IsThereADefaultOption")]
			public IsThereADefaultOptionFunction IsThereADefaultOption {
				get {
					return IsThereADefaultOptionFunction.Instance;
				}
			}
			[OriginalNameAttribute("NodeExists")]
			public NodeExistsFunction NodeExists {
				get {
					return NodeExistsFunction.Instance;
				}
			}
		}
		/// <summary>
		/// Has no members, so the Commands property exposes an empty group.
		/// </summary>
		public class FormCommands {
			protected internal FormCommands() {
			}
		}
		/// <summary>
		/// The three groups are created with each form instance and never replaced. Since they hold
		/// no state, Dispose leaves them alone.
		/// </summary>
		private FormProcedures procedures=new FormProcedures();
		private FormFunctions functions=new FormFunctions();
		private FormCommands commands=new FormCommands();
		/// <summary>
		/// Returns the same group object for the life of this form instance.
		/// </summary>
		public FormProcedures Procedures {
			get {
				return procedures;
			}
		}
		public FormFunctions Functions {
			get {
				return functions;
			}
		}
		public FormCommands Commands {
			get {
				return commands;
			}
		}
		/// <summary>
		/// Protected, so code outside this class and its subclasses obtains the form wrapper only
		/// through Instance.
		/// </summary>
		protected ScNodeMaintenanceForm() {}
		/// <summary>
		/// Shared by all callers. It is null until the first Instance read and again after Dispose.
		/// </summary>
		private static ScNodeMaintenanceForm instance;
		/// <summary>
		/// Creates the wrapper on first read and returns that object until Dispose clears the
		/// field. The next read after that builds a new wrapper whose window caches start empty.
		/// </summary>
		internal static ScNodeMaintenanceForm Instance {
			get {
				if(instance==null) {
					instance=new ScNodeMaintenanceForm();
				}
				return instance;
			}
		}
		/// <summary>
		/// Opens the whole form, as opposed to the per-window Open methods on the nested wrappers.
		/// </summary>
		public void Open() {
			root.Dictionary.Forms["SC_Node_Maintenance"].Open();
		}
		public void Close() {
			root.Dictionary.Forms["SC_Node_Maintenance"].Close();
		}
		/// <summary>
		/// Form-level open state, read on each access.
		/// </summary>
		public bool IsOpen {
			get {
				return root.Dictionary.Forms["SC_Node_Maintenance"].IsOpen;
			}
		}
		/// <summary>
		/// Form-level change flag, separate from the per-window and per-scrolling-window IsChanged
		/// properties.
		/// </summary>
		public bool IsChanged {
			get {
				return root.Dictionary.Forms["SC_Node_Maintenance"].IsChanged;
			}
			set {
				root.Dictionary.Forms["SC_Node_Maintenance"].IsChanged = value;
			}
		}
		/// <summary>
		/// Forwards all three arguments unchanged to the form's AddMenuHandler.
		/// </summary>
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey) {
			root.Dictionary.Forms["SC_Node_Maintenance"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}
		/// <summary>
		/// Passes an empty string as acceleratorKey and forwards to the three-argument overload.
		/// </summary>
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName) {
			AddMenuHandler(eventHandler, menuItemName, "");
		}
		/// <summary>
		/// Set to true by the first Dispose(true) and never cleared. It guards only this object,
		/// while the static instance field is reset separately.
		/// </summary>
		private bool disposed;
		/// <summary>
		/// The form exposes only open and close events, four in all. Print and activate events
		/// exist only on the window wrappers.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
			add {
				root.Dictionary.Forms["SC_Node_Maintenance"].OpenBeforeOriginal+=value;
			}
			
			remove {
				root.Dictionary.Forms["SC_Node_Maintenance"].OpenBeforeOriginal-=value;
			}
		}
		
		public event System.EventHandler OpenAfterOriginal  {
			add {
				root.Dictionary.Forms["SC_Node_Maintenance"].OpenAfterOriginal+=value;
			}
			
			remove {
				root.Dictionary.Forms["SC_Node_Maintenance"].OpenAfterOriginal-=value;
			}
		}
		
		/// <summary>
		/// Close events on the form, attached to the Dexterity form object resolved at call time.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal  {
			add {
				root.Dictionary.Forms["SC_Node_Maintenance"].CloseBeforeOriginal+=value;
			}
			
			remove {
				root.Dictionary.Forms["SC_Node_Maintenance"].CloseBeforeOriginal-=value;
			}
		}
		
		public event System.EventHandler CloseAfterOriginal  {
			add {
				root.Dictionary.Forms["SC_Node_Maintenance"].CloseAfterOriginal+=value;
			}
			
			remove {
				root.Dictionary.Forms["SC_Node_Maintenance"].CloseAfterOriginal-=value;
			}
		}
		
		/// <summary>
		/// Private accessor over the disposed field. Dispose(bool) reads and writes the flag only
		/// through it.
		/// </summary>
		private bool Disposed_ {
			get {
				return disposed;
			}
			set {
				disposed=value;
			}
		}
		/// <summary>
		/// Runs the managed branch of Dispose(bool). Calling it again on the same object does
		/// nothing, because of the disposed flag.
		/// </summary>
		public void Dispose() {
			Dispose(true);
		}
		/// <summary>
		/// With managedResources false, nothing happens. With true, the first call removes the form
		/// from the Forms collection, marks this object disposed and clears the singleton. Later
		/// calls on the same object skip all three steps.
		/// </summary>
		protected virtual void Dispose(bool managedResources) {
			if(managedResources) {
				if (!Disposed_) {
					// Looks the form up by name and removes that object from the Forms collection.
					// It is the entry every wrapper member on this form resolves by the same name.
					root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Node_Maintenance"]);
					// Set after the removal, so the flag records that the removal has run for this
					// object.
					this.Disposed_=true;
					// Clearing the static field makes the next Instance read construct a new form
					// wrapper. The old object keeps its disposed flag, so disposing it again does
					// not repeat the removal.
					instance=null;
				}
			}
		}
	}
}
