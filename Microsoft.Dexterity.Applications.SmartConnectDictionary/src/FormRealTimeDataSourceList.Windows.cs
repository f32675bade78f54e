using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	public partial class FormRealTimeDataSourceListForm
	{
		#region Fields
		/// <summary>
		/// An instance of <see cref="SmartConnectRealTimeDataSourcesWindow"/> to use for accessing the window in the form.
		/// </summary>
		private FormRealTimeDataSourceListForm.SmartConnectRealTimeDataSourcesWindow _SmartConnectRealTimeDataSources;
		#endregion

		#region Properties
		/// <summary>
		/// Gets a reference to the window: SmartConnect Real-Time Data Sources.
		/// </summary>
		[OriginalName("SmartConnect Real-Time Data Sources")]
		public FormRealTimeDataSourceListForm.SmartConnectRealTimeDataSourcesWindow SmartConnectRealTimeDataSources
		{
			get
			{
				// The wrapper is created on first access and then reused for the life of this form
				// object. It keeps no state of its own; every member below looks up the form and
				// window by name on each call, so a cached wrapper always reflects the current
				// dictionary window.
				if (_SmartConnectRealTimeDataSources == null)
				{
					_SmartConnectRealTimeDataSources = new global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.SmartConnectRealTimeDataSourcesWindow();
				}

				return _SmartConnectRealTimeDataSources;
			}
		}
		#endregion

		#region Windows
		/// <summary>
		/// Represents the methods, properties, and events of the SmartConnect Real-Time Data Sources window.
		/// </summary>
		/// <remarks>To open the window, use the <see cref="SmartConnectRealTimeDataSourcesWindow.Open"/> method.</remarks>
		[OriginalName("SmartConnect Real-Time Data Sources")]
		public class SmartConnectRealTimeDataSourcesWindow
		{
			/// <summary>
			/// This method is internal - it can only be created by other partner assemblies.
			/// </summary>
			protected internal SmartConnectRealTimeDataSourcesWindow()
			{
			}

			#region Properties
			/// <summary>
			/// Gets a value indicating whether the window is open.
			/// </summary>
			/// <returns>True if the window is open, False otherwise.</returns>
			public bool IsOpen
			{
				get
				{
					// The form and window names must match the dictionary names exactly, including
					// spaces and the hyphen. They are repeated in every member and in the
					// OriginalName attribute, so renaming one without the others breaks the
					// lookup.
					return global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].IsOpen;
				}
			}
			/// <summary>
			/// Gets/sets a value indicating whether the window has unsaved changes.
			/// </summary>
			/// <returns>True if the window has unsaved changes, False otherwise.</returns>
			public bool IsChanged
			{
				get
				{
					// This reads the window's own changed flag, which is separate from the
					// form-level IsChanged on the outer class.
					return global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].IsChanged;
				}
				set
				{
					// The value is written straight through to the dictionary window. This wrapper
					// keeps no copy, so a later read returns whatever the window holds at that
					// time.
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].IsChanged = value;
				}
			}
			#endregion

			#region Methods
			/// <summary>
			/// Opens the window.
			/// </summary>
			/// <remarks>If the window is minimized when this method is called, it will be restored, and the window visibility status will be set to Visible.</remarks>
			public void Open()
			{
				// Both Open and Close act on this one window only. Opening or closing the whole
				// form goes through the outer class's Open and Close.
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].Open();
			}
			/// <summary>
			/// Closes the window.
			/// </summary>
			/// <remarks>The methods will raise the <see cref="CloseBeforeOriginal"/> and <see cref="CloseAfterOriginal"/> events before
			/// and after the procedure is run.</remarks>
			public void Close()
			{
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].Close();
			}
			/// <summary>
			/// Pulls focus to a window.
			/// </summary>
			public void PullFocus()
			{
				// This brings focus to the window through the dictionary call and returns nothing
				// to confirm it.
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].PullFocus();
			}
			#endregion

			#region Events
			/// <summary>
			/// Raised before the window opens.
			/// </summary>
			/// <remarks>The example code below demonstrates this event:
			/// <code>
			///public static void SampleEventHandler(object sender, CancelEventArgs e) {
			///    return;
			///}</code></remarks>
			public event global::System.ComponentModel.CancelEventHandler OpenBeforeOriginal
			{
				add
				{
					// Handlers are attached to the dictionary window object, not to this wrapper.
					// A handler stays registered after the wrapper is discarded until it is
					// removed here.
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].OpenBeforeOriginal += value;
				}
				remove
				{
					// Removal works only when given the same delegate that was added. A new
					// delegate for the same method has to compare equal, or the handler stays
					// attached.
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].OpenBeforeOriginal -= value;
				}
			}
			/// <summary>
			/// Raised after the window opens.
			/// </summary>
			/// <remarks>The example code below demonstrates this event:
			/// <code>
			///public static void SampleEventHandler(object sender, EventArgs e) {
			///    return;
			///}</code></remarks>
			public event global::System.EventHandler OpenAfterOriginal
			{
				add
				{
					// After-events use a plain EventHandler, so a handler here has nothing to
					// cancel.
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].OpenAfterOriginal += value;
				}
				remove
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].OpenAfterOriginal -= value;
				}
			}
			/// <summary>
			/// Raised before the window closes.
			/// </summary>
			/// <remarks>The example code below demonstrates this event:
			/// <code>
			///public static void SampleEventHandler(object sender, CancelEventArgs e) {
			///    return;
			///}</code></remarks>
			public event global::System.ComponentModel.CancelEventHandler CloseBeforeOriginal
			{
				add
				{
					// Close handlers are separate from the form-level CloseBeforeOriginal and
					// CloseAfterOriginal on the outer class. A handler attached there does not run
					// for this window alone.
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].CloseBeforeOriginal += value;
				}
				remove
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].CloseBeforeOriginal -= value;
				}
			}
			/// <summary>
			/// Raised after the window closes.
			/// </summary>
			/// <remarks>The example code below demonstrates this event:
			/// <code>
			///public static void SampleEventHandler(object sender, EventArgs e) {
			///    return;
			///}</code></remarks>
			public event global::System.EventHandler CloseAfterOriginal
			{
				add
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].CloseAfterOriginal += value;
				}
				remove
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].CloseAfterOriginal -= value;
				}
			}
			/// <summary>
			/// Raised before the window prints.
			/// </summary>
			/// <remarks>The example code below demonstrates this event:
			/// <code>
			///public static void SampleEventHandler(object sender, CancelEventArgs e) {
			///    return;
			///}</code></remarks>
			public event global::System.ComponentModel.CancelEventHandler PrintBeforeOriginal
			{
				add
				{
					// Print events exist only at window level here; the outer form class exposes
					// no print events.
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].PrintBeforeOriginal += value;
				}
				remove
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].PrintBeforeOriginal -= value;
				}
			}
			/// <summary>
			/// Raised after the window prints.
			/// </summary>
			/// <remarks>The example code below demonstrates this event:
			/// <code>
			///public static void SampleEventHandler(object sender, EventArgs e) {
			///    return;
			///}</code></remarks>
			public event global::System.EventHandler PrintAfterOriginal
			{
				add
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].PrintAfterOriginal += value;
				}
				remove
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].PrintAfterOriginal -= value;
				}
			}
			/// <summary>
			/// Raised before the window activates.
			/// </summary>
			/// <remarks>The example code below demonstrates this event:
			/// <code>
			///public static void SampleEventHandler(object sender, CancelEventArgs e) {
			///    return;
			///}</code></remarks>
			public event global::System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
			{
				add
				{
					// Activate events are likewise window-level only. The before variant passes
					// CancelEventArgs, and its Cancel flag reaches the dictionary unchanged.
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].ActivateBeforeOriginal += value;
				}
				remove
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].ActivateBeforeOriginal -= value;
				}
			}
			/// <summary>
			/// Raised after the window activates.
			/// </summary>
			/// <remarks>The example code below demonstrates this event:
			/// <code>
			///public static void SampleEventHandler(object sender, EventArgs e) {
			///    return;
			///}</code></remarks>
			public event global::System.EventHandler ActivateAfterOriginal
			{
				add
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].ActivateAfterOriginal += value;
				}
				remove
				{
					global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Windows["SmartConnect Real-Time Data Sources"].ActivateAfterOriginal -= value;
				}
			}
			#endregion
		}
		#endregion
	}
}
