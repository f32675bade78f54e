namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	/// <summary>
	/// Represents the methods, properties, and events of the FormRealTimeDataSourceList form.
	/// </summary>
	/// <remarks>To open the form, use the <see cref="FormRealTimeDataSourceListForm.Open"/> method.</remarks>
	[global::Microsoft.Dexterity.Bridge.OriginalName("FormRealTimeDataSourceList")]
	public partial class FormRealTimeDataSourceListForm : global::System.IDisposable
	{
		#region Fields
		/// <summary>
		/// Contains a reference to the current instance of the form.
		/// </summary>
		private static FormRealTimeDataSourceListForm instance;
		/// <summary>
		/// An instance of <see cref="Procedures"/> to use for accessing compiled procedures within the form.
		/// </summary>
		private global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormProcedures procedures = new global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormProcedures();
		/// <summary>
		/// An instance of <see cref="Functions"/> to use for accessing compiled function libraries within the form.
		/// </summary>
		private global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormFunctions functions = new global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormFunctions();
		/// <summary>
		/// An instance of <see cref="Commands"/> to use for accessing dictionary command sequences within the form.
		/// </summary>
		private global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormCommands commands = new global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormCommands();
		/// <summary>
		/// Contains a reference to the "Disposed?" variable.
		/// </summary>
		private bool disposed;
		#endregion

		#region Constructors
		/// <summary>
		/// This method is protected, and can't be created externally.
		/// </summary>
		protected FormRealTimeDataSourceListForm()
		{
		}
		#endregion

		#region Properties
		internal static global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm();
				}

				return instance;
			}
		}
		/// <summary>
		/// Gets the procedures defined in the form.
		/// </summary>
		public global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormProcedures Procedures
		{
			get
			{
				return procedures;
			}
		}
		/// <summary>
		/// Gets the functions defined in the form.
		/// </summary>
		public global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormFunctions Functions
		{
			get
			{
				return functions;
			}
		}
		/// <summary>
		/// Gets the command sequences defined in the form.
		/// </summary>
		public global::Microsoft.Dexterity.Applications.SmartConnectDictionary.FormRealTimeDataSourceListForm.FormCommands Commands
		{
			get
			{
				return commands;
			}
		}
		/// <summary>
		/// Determines if the form is open.
		/// </summary>
		/// <returns>True if the form is open, False otherwise.</returns>
		public bool IsOpen
		{
			get
			{
				return global::root.Dictionary.Forms["FormRealTimeDataSourceList"].IsOpen;
			}
		}
		/// <summary>
		/// Determines whether the form is changed.
		/// </summary>
		/// <returns>True if the form is changed, False otherwise.</returns>
		public bool IsChanged
		{
			get
			{
				return global::root.Dictionary.Forms["FormRealTimeDataSourceList"].IsChanged;
			}
			set
			{
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].IsChanged = value;
			}
		}
		/// <summary>
		/// Represents the "Disposed" variable.
		/// </summary>
		private bool Disposed_
		{
			get
			{
				return disposed;
			}

			set
			{
				disposed = value;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised before the form opens.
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
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].OpenBeforeOriginal += value;
			}
			remove
			{
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].OpenBeforeOriginal -= value;
			}
		}
		/// <summary>
		/// Raised after the form opens.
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
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].OpenAfterOriginal += value;
			}
			remove
			{
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].OpenAfterOriginal -= value;
			}
		}
		/// <summary>
		/// Raised before the form closes.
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
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].CloseBeforeOriginal += value;
			}
			remove
			{
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].CloseBeforeOriginal -= value;
			}
		}
		/// <summary>
		/// Raised after the form closes.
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
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].CloseAfterOriginal += value;
			}
			remove
			{
				global::root.Dictionary.Forms["FormRealTimeDataSourceList"].CloseAfterOriginal -= value;
			}
		}
		#endregion

		#region Destructors
		/// <summary>
		/// Disposes of the form.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		/// <summary>
		/// Disposes the form if not previously disposed.
		/// </summary>
		/// <param name="managedResources">Indicates whether or not managed resources are being disposed.</param>
		protected virtual void Dispose(bool managedResources)
		{
			if (!managedResources)
			{
				return;
			}

			if (!Disposed_)
			{
				global::root.Dictionary.Forms.Remove(global::root.Dictionary.Forms["FormRealTimeDataSourceList"]);
				Disposed_ = true;
				instance = null;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Opens the form.
		/// </summary>
		/// <remarks>This procedure initializes and opens the form.</remarks>
		public void Open()
		{
			global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Open();
		}
		/// <summary>
		/// Closes the form.
		/// </summary>
		/// <remarks>No implicit calls to other form methods are performed.</remarks>
		public void Close()
		{
			global::root.Dictionary.Forms["FormRealTimeDataSourceList"].Close();
		}
		/// <summary>
		/// Adds a menu handler routine.
		/// </summary>
		/// <param name="eventHandler">A method with the <see cref="global::System.EventHandler"/> signature to call when the specified menu item is activated.</param>
		/// <param name="menuItemName">The name of the menu item that, when activated, calls the specified method.</param>
		/// <param name="acceleratorKey">The key combination to be assigned as the accelerator key for the specified menu item.
		///
		///For a list of accelerator keys, refer to the base language topic in the Dynamics GP help file.</param>
		/// <remarks>This method registers a menu item defined in the form to a C# (.Net) method.</remarks>
		public void AddMenuHandler(global::System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			global::root.Dictionary.Forms["FormRealTimeDataSourceList"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}
		/// <summary>
		/// Adds a menu handler routine.
		/// </summary>
		/// <param name="eventHandler">A method with the <see cref="global::System.EventHandler"/> signature to call when the specified menu item is activated.</param>
		/// <param name="menuItemName">The name of the menu item that, when activated, calls the specified method.</param>
		/// <remarks>This method registers a menu item defined in the form to a C# (.Net) method.</remarks>
		public void AddMenuHandler(global::System.EventHandler eventHandler, string menuItemName)
		{
			global::root.Dictionary.Forms["FormRealTimeDataSourceList"].AddMenuHandler(eventHandler, menuItemName, "");
		}
		#endregion
	}
}
