/*
 * Wraps two dictionary forms, SC_TEST and SC_Install_Dummy, as lazily created singleton proxies.
 * Each form class builds its proxy from the form looked up by name in root.Dictionary.Forms. The
 * procedure, function, table and command holders are created along with the instance, while the
 * window proxy is created on first access. Dispose removes the form entry from the dictionary and
 * clears the static instance, so the next Instance read constructs a fresh proxy. The SC_TEST
 * window exposes three local fields, and its tables holder lazily creates an item-master table
 * bound to "SC_TEST".
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
	namespace PelroTecDictionary {
		[OriginalName("SC_TEST")]
		public class ScTestForm : FormProxy, IDisposable {
			private static ScTestForm instance;
			private bool disposed;
			
			/// <summary>
			/// The constructor is protected, so outside callers go through Instance; the form is
			/// looked up by name at the moment of construction.
			/// </summary>
			protected ScTestForm() : base(root.Dictionary.Forms["SC_TEST"]) { }
			/// <summary>
			/// Built on the first read and reused afterwards; after Dispose clears the field, the
			/// next read builds a new proxy over whatever the dictionary then returns for
			/// "SC_TEST".
			/// </summary>
			internal static ScTestForm Instance {
				get {
					if (instance == null) {
						instance = new ScTestForm();
					}
					return instance;
				}
			}
			
			private bool Disposed_ {
				get { return this.disposed; }
				set { this.disposed = value; }
			}
			
			public void Dispose() {
				this.Dispose(true);
			}
			
			/// <remarks>
			/// <para>Dispose of resources being used by this form.</para>
			/// </remarks>
			/// <param name="managedResources">
			/// True to release both managed and unmanaged resources;
			/// false to release only unmanaged resources.
			/// </param>
			protected virtual void Dispose(bool managedResources) {
				// Called with false, nothing is released; only the true path, which the public
				// Dispose uses, does any work.
				if (!managedResources) return;
				// The flag makes every Dispose after the first a no-op, so the form entry is
				// removed from the collection only once.
				if (!Disposed_) {
					root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_TEST"]);
					Disposed_ = true;
					// Clearing the static lets Instance create a new proxy later; code still
					// holding the old reference keeps an object whose disposed flag is set.
					instance = null;
				}
			}
			
			private ScTestForm.FormProcedures procedures = new ScTestForm.FormProcedures();
			public ScTestForm.FormProcedures Procedures {
				get { return procedures; }
			}
			
			private ScTestForm.FormFunctions functions = new ScTestForm.FormFunctions();
			public ScTestForm.FormFunctions Functions {
				get { return functions; }
			}
			
			private ScTestForm.ScTestWindow _ScTest;
			[OriginalName("SC_TEST")]
			public ScTestForm.ScTestWindow ScTest {
				get {
					// Created on first access and then reused for the life of this form instance;
					// a new instance after Dispose starts with no window proxy.
					if (_ScTest == null) _ScTest = new ScTestWindow();
					return _ScTest;
				}
			}
			
			private ScTestForm.FormTables tables = new ScTestForm.FormTables();
			public ScTestForm.FormTables Tables {
				get { return tables; }
			}
			
			private ScTestForm.FormCommands commands = new ScTestForm.FormCommands();
			public ScTestForm.FormCommands Commands {
				get { return commands; }
			}
			
			[OriginalName("SC_TEST")]
			public class ScTestWindow : WindowProxy {
				protected internal ScTestWindow() : base(root.Dictionary.Forms["SC_TEST"].Windows["SC_TEST"]) { }
				
				[OriginalName("(L) PushButton0")]
				public PushButton LocalPushButton0 {
					get {
						// Every read repeats the form, window and field lookup rather than
						// caching; the cast through object throws InvalidCastException if the
						// returned field is not a PushButton.
						return (PushButton)(object)root.Dictionary.Forms["SC_TEST"].Windows["SC_TEST"].Fields["(L) PushButton0"];
					}
				}
				
				[OriginalName("(L) String1")]
				public FieldWithEvents<string> LocalString1 {
					get {
						// Same fresh lookup as the button; the cast fails with
						// InvalidCastException unless the field object is a
						// FieldWithEvents<string>.
						return (FieldWithEvents<string>)(object)root.Dictionary.Forms["SC_TEST"].Windows["SC_TEST"].Fields["(L) String1"];
					}
				}
				
				[OriginalName("(L) String2")]
				public FieldWithEvents<string> LocalString2 {
					get {
						return (FieldWithEvents<string>)(object)root.Dictionary.Forms["SC_TEST"].Windows["SC_TEST"].Fields["(L) String2"];
					}
				}
			}
			
			public class FormProcedures {
				protected internal FormProcedures() {
				}
			}
			
			public class FormFunctions {
				protected internal FormFunctions() {
				}
			}
			
			public class FormTables {
				protected internal FormTables() {
				}
				
				private IvItemMstrTable _IvItemMstr;
				[OriginalName("IV_Item_MSTR")]
				public IvItemMstrTable IvItemMstr {
					get {
						// Created once per tables holder and bound to the "SC_TEST" form name, so
						// later reads return the same table object.
						if (_IvItemMstr == null) _IvItemMstr = new IvItemMstrTable("SC_TEST");
						return _IvItemMstr;
					}
				}
			}
			
			public class FormCommands {
				protected internal FormCommands() {
				}
			}
		}
		
		[OriginalName("SC_Install_Dummy")]
		public class ScInstallDummyForm : FormProxy, IDisposable {
			private static ScInstallDummyForm instance;
			private bool disposed;
			
			/// <summary>
			/// Follows the same singleton pattern as ScTestForm: a protected constructor, lookup by
			/// form name, and lazy creation in Instance.
			/// </summary>
			protected ScInstallDummyForm() : base(root.Dictionary.Forms["SC_Install_Dummy"]) { }
			internal static ScInstallDummyForm Instance {
				get {
					if (instance == null) {
						instance = new ScInstallDummyForm();
					}
					return instance;
				}
			}
			
			private bool Disposed_ {
				get { return this.disposed; }
				set { this.disposed = value; }
			}
			
			public void Dispose() {
				this.Dispose(true);
			}
			
			/// <remarks>
			/// <para>Dispose of resources being used by this form.</para>
			/// </remarks>
			/// <param name="managedResources">
			/// True to release both managed and unmanaged resources;
			/// false to release only unmanaged resources.
			/// </param>
			protected virtual void Dispose(bool managedResources) {
				if (!managedResources) return;
				// As in ScTestForm, the guard limits removal to the first call, and clearing the
				// static lets Instance rebuild the proxy.
				if (!Disposed_) {
					root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Install_Dummy"]);
					Disposed_ = true;
					instance = null;
				}
			}
			
			private ScInstallDummyForm.FormProcedures procedures = new ScInstallDummyForm.FormProcedures();
			public ScInstallDummyForm.FormProcedures Procedures {
				get { return procedures; }
			}
			
			private ScInstallDummyForm.FormFunctions functions = new ScInstallDummyForm.FormFunctions();
			public ScInstallDummyForm.FormFunctions Functions {
				get { return functions; }
			}
			
			private ScInstallDummyForm.ScInstallDummyWindow _ScInstallDummy;
			[OriginalName("SC_Install_Dummy")]
			public ScInstallDummyForm.ScInstallDummyWindow ScInstallDummy {
				get {
					if (_ScInstallDummy == null) _ScInstallDummy = new ScInstallDummyWindow();
					return _ScInstallDummy;
				}
			}
			
			private ScInstallDummyForm.FormTables tables = new ScInstallDummyForm.FormTables();
			public ScInstallDummyForm.FormTables Tables {
				get { return tables; }
			}
			
			private ScInstallDummyForm.FormCommands commands = new ScInstallDummyForm.FormCommands();
			public ScInstallDummyForm.FormCommands Commands {
				get { return commands; }
			}
			
			[OriginalName("SC_Install_Dummy")]
			public class ScInstallDummyWindow : WindowProxy {
				/// <summary>
				/// The window is bound by name to the form's single window of the same name and
				/// exposes no field accessors.
				/// </summary>
				protected internal ScInstallDummyWindow() : base(root.Dictionary.Forms["SC_Install_Dummy"].Windows["SC_Install_Dummy"]) { }
			}
			
			public class FormProcedures {
				protected internal FormProcedures() {
				}
			}
			
			public class FormFunctions {
				protected internal FormFunctions() {
				}
			}
			
			public class FormTables {
				protected internal FormTables() {
				}
			}
			
			public class FormCommands {
				protected internal FormCommands() {
				}
			}
		}
	}
}
