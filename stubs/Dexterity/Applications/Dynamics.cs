// Stand-in for the Dynamics GP core dictionary wrapper (Application.Dynamics): the class
// Microsoft.Dexterity.Applications.Dynamics with the session globals the add-in reads (user, company,
// intercompany id, SQL data source and password, user date, language). GP sets these when a user
// logs in; here the host that loads the add-in sets them, e.g.
// ((Field<string>)Dynamics.Globals.UserId).Value = "sa". Written from the callers.
using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
	public sealed class Dynamics
	{
		private static readonly DictionaryRoot dictionary = CreateDictionary();

		private Dynamics() { }

		/// <summary>The core dictionary (product 0).</summary>
		public static DictionaryRoot Dictionary { get { return dictionary; } }

		private static DictionaryRoot CreateDictionary()
		{
			DictionaryRoot root = new DictionaryRoot(0, true);
			root.DefineField<string>("User ID");
			root.DefineField<short>("Company ID");
			root.DefineField<string>("Intercompany ID");
			root.DefineField<string>("SQL Data Source Name");
			root.DefineField<string>("SQL Password");
			root.DefineField<DateTime>("User Date");
			root.DefineField<short>("Language ID");
			return root;
		}

		/// <summary>The session globals of the running GP client.</summary>
		public static class Globals
		{
			public static FieldReadOnly<string> UserId { get { return (FieldReadOnly<string>)dictionary.Globals["User ID"]; } }
			public static FieldReadOnly<short> CompanyId { get { return (FieldReadOnly<short>)dictionary.Globals["Company ID"]; } }
			public static FieldReadOnly<string> IntercompanyId { get { return (FieldReadOnly<string>)dictionary.Globals["Intercompany ID"]; } }
			public static FieldReadOnly<string> SqlDataSourceName { get { return (FieldReadOnly<string>)dictionary.Globals["SQL Data Source Name"]; } }
			public static FieldReadOnly<string> SqlPassword { get { return (FieldReadOnly<string>)dictionary.Globals["SQL Password"]; } }
			public static FieldReadOnly<DateTime> UserDate { get { return (FieldReadOnly<DateTime>)dictionary.Globals["User Date"]; } }
			public static FieldReadOnly<short> LanguageId { get { return (FieldReadOnly<short>)dictionary.Globals["Language ID"]; } }
		}
	}
}
