/*
 * Holds the storage for the form's single, lazily created instance.
 */
using Microsoft.Dexterity.Bridge;
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	public partial class ScRegistrationForm
	{
		#region Static Declarations
		/// <summary>
		/// Instance creates this on first read, and Dispose resets it to null.
		/// </summary>
		private static ScRegistrationForm instance;
		#endregion
	}
}
