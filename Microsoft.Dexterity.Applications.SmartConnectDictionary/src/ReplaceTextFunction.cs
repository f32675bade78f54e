/*
 * Calls the dictionary function "ReplaceText" with three strings and returns its string result.
 * The result comes back in a queue of strings, which Invoke converts into the returned field.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	// Script Name: ReplaceText
	public class ReplaceTextFunction
	{
		private ReplaceTextFunction() { }

		private Script Script
		{
			get { return DictionaryRoot.Dictionary.Functions["ReplaceText"]; }
		}
		
		internal static ReplaceTextFunction Instance
		{
			get { return new ReplaceTextFunction(); }
		}

		public System.String Invoke(FieldReadOnly<System.String> inParam1, FieldReadOnly<System.String> inParam2, FieldReadOnly<System.String> inParam3)
		{
			Argument[] arguments = new Argument[4];
			// Slot 0 holds the function's return value, so the three inputs follow in slots 1 to
			// 3; this order must match the script's parameters.
			Field<System.String> resultField = (System.String) null;
			arguments[0] = DictionaryRoot.PrimitiveToArgument(resultField);
			arguments[1] = DictionaryRoot.PrimitiveToArgument(inParam1);
			arguments[2] = DictionaryRoot.PrimitiveToArgument(inParam2);
			arguments[3] = DictionaryRoot.PrimitiveToArgument(inParam3);

			Queue<string> result = Script.Invoke(arguments);
			if (!resultField.IsAnchored) resultField.Value = (String) FTConverter.FromString(5, result.Dequeue());
			return resultField;
		}
	}
}
