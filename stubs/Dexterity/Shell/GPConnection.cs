// Stand-in for Microsoft.Dexterity.GPConnection (the library that opens a SQL connection with a GP
// user's login). Its Init takes the add-in maker's registration key; no key exists for this stand-in,
// so Init refuses every key and Connect leaves the connection closed.
using System.Data;

namespace Microsoft.Dexterity
{
	public class GPConnection
	{
		/// <summary>Set by Init and Connect: 0 when the call worked, else the reason it did not.</summary>
		public int ReturnCode { get; private set; }

		public const int NotRegistered = 1;
		public const int NotStarted = 2;

		private static int started;

		public static void Startup() { started++; }
		public static void Shutdown() { if (started > 0) started--; }

		/// <summary>Registers the caller. There is no valid key here, so every key is refused.</summary>
		public int Init(string companyName, string registrationKey)
		{
			ReturnCode = NotRegistered;
			return ReturnCode;
		}

		/// <summary>Would open the connection with the GP login; no caller is registered, so it stays closed.</summary>
		public void Connect(IDbConnection connection, string dataSourceName, string userId, string password)
		{
			ReturnCode = started == 0 ? NotStarted : NotRegistered;
		}
	}
}
