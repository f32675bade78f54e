namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	/// <content>
	/// Contains nested classes representing procedures, functions, and command sequences defined in the form.
	/// </content>
	public partial class FormRealTimeDataSourceListForm
	{
		/// <summary>
		/// Allow access to procedures defined in the form.
		/// </summary>
		/// <remarks>This class is accessed by calling <see cref="Procedures"/>.</remarks>
		public class FormProcedures
		{
			/// <summary>
			/// This method is internal - it can only be created by other partner assemblies.
			/// </summary>
			protected internal FormProcedures()
			{
			}
		}

		/// <summary>
		/// Allow access to functions and variables defined in a form's script functions.
		/// </summary>
		/// <remarks>This class is accessed by calling <see cref="Functions"/>.</remarks>
		public class FormFunctions
		{
			/// <summary>
			/// This method is internal - it can only be created by other partner assemblies.
			/// </summary>
			protected internal FormFunctions()
			{
			}
		}

		/// <summary>
		/// Allow access to command sequences defined in the form.
		/// </summary>
		/// <remarks>This class is accessed by calling <see cref="Commands"/>.</remarks>
		public class FormCommands
		{
			/// <summary>
			/// This method is internal - it can only be created by other partner assemblies.
			/// </summary>
			protected internal FormCommands()
			{
			}
		}
	}
}
