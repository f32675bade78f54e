/*
 * Runs the dictionary procedure "Run_Map" with two input strings and two in-out values, a boolean
 * and a string. The field-based Invoke packs all four into bridge arguments, runs the script, and
 * copies the queued return strings back into the in-out fields. The plain-value overload wraps
 * ordinary variables in fields, delegates to the field-based Invoke, and then copies the results
 * back.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Applications.SmartConnectDictionary;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	// Script Name: Run_Map
	public class RunMapProcedure
	{
		private RunMapProcedure() { }

		private Script Script
		{
			get { return DictionaryRoot.Dictionary.Procedures["Run_Map"]; }
		}
		
		internal static RunMapProcedure Instance
		{
			get { return new RunMapProcedure(); }
		}

		public void Invoke(FieldReadOnly<System.String> inParam1, FieldReadOnly<System.String> inParam2, ref Field<System.Boolean> inoutParam3, ref Field<System.String> inoutParam4)
		{
			Argument[] arguments = new Argument[4];
			arguments[0] = DictionaryRoot.PrimitiveToArgument(inParam1);
			arguments[1] = DictionaryRoot.PrimitiveToArgument(inParam2);
			arguments[2] = DictionaryRoot.PrimitiveToArgument(inoutParam3);
			arguments[3] = DictionaryRoot.PrimitiveToArgument(inoutParam4);

			Queue<string> result = Script.Invoke(arguments);
			// Queue strings come back in parameter order, so the boolean's entry is dequeued first
			// even when that field is anchored, which keeps the string's entry next in line.
			string param3 = result.Dequeue();
			if (!inoutParam3.IsAnchored) inoutParam3.Value = (Boolean) FTConverter.FromString(20, param3);
			if (!inoutParam4.IsAnchored) inoutParam4.Value = (String) FTConverter.FromString(5, result.Dequeue());
		}


		public void Invoke(String inParam1, String inParam2, ref Boolean inoutParam3, ref String inoutParam4)
		{
			FieldReadOnly<System.String> iParam1 = inParam1;
			FieldReadOnly<System.String> iParam2 = inParam2;
			Field<System.Boolean> ioParam3 = inoutParam3;
			Field<System.String>  ioParam4 = inoutParam4;
			Invoke(iParam1, iParam2, ref ioParam3, ref ioParam4);
			// Copies the values back through implicit conversion, so the caller's variables see
			// any value the script wrote.
			inoutParam3 = ioParam3;
			inoutParam4 = ioParam4;
		}
	}
}
