/*
 * Runs the parameterless dictionary procedure "OpenCommandForm" by looking the script up by name
 * on each call and invoking it with an empty argument array.
 */
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	// Script Name: OpenCommandForm
	public class OpenCommandFormProcedure
	{
		private OpenCommandFormProcedure() { }

		private Script Script
		{
			get { return DictionaryRoot.Dictionary.Procedures["OpenCommandForm"]; }
		}
		
		internal static OpenCommandFormProcedure Instance
		{
			get { return new OpenCommandFormProcedure(); }
		}

		public void Invoke()
		{
			Argument[] arguments = new Argument[0];

			Script.Invoke(arguments);
		}
	}
}
