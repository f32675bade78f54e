/*
 * Runs the parameterless dictionary procedure "CloseCommandForm". Instance hands out a fresh
 * wrapper each time, and Invoke passes an empty argument array to the script, which is looked up
 * by name.
 */
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	// Script Name: CloseCommandForm
	public class CloseCommandFormProcedure
	{
		private CloseCommandFormProcedure() { }

		private Script Script
		{
			get { return DictionaryRoot.Dictionary.Procedures["CloseCommandForm"]; }
		}
		
		internal static CloseCommandFormProcedure Instance
		{
			get { return new CloseCommandFormProcedure(); }
		}

		public void Invoke()
		{
			Argument[] arguments = new Argument[0];

			Script.Invoke(arguments);
		}
	}
}
