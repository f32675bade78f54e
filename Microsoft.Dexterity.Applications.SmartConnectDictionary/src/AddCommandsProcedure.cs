/*
 * Wraps the dictionary procedure "AddCommands" so .NET code can run it. Invoke packs a short field
 * and a boolean field into bridge arguments, in the script's parameter order, and runs the script
 * with no return value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	// Script Name: AddCommands
	public class AddCommandsProcedure
	{
		private AddCommandsProcedure() { }

		private Script Script
		{
			get { return DictionaryRoot.Dictionary.Procedures["AddCommands"]; }
		}
		
		internal static AddCommandsProcedure Instance
		{
			get { return new AddCommandsProcedure(); }
		}

		public void Invoke(FieldReadOnly<System.Int16> inParam1, FieldReadOnly<System.Boolean> inOptionalParam2)
		{
			Argument[] arguments = new Argument[2];
			arguments[0] = DictionaryRoot.PrimitiveToArgument(inParam1);
			arguments[1] = DictionaryRoot.PrimitiveToArgument(inOptionalParam2);

			Script.Invoke(arguments);
		}
	}
}
