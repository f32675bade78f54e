using System;

namespace lanleRa.PelroTec.Engine
{
	/// <summary>
	/// Serialisable class to represent a Visual Basic class.
	/// </summary>
	public class VBClass : ClassBase
	{
		/// <summary>
		/// Base constructor.
		/// </summary>
		/// <param name="parentAssembly">The Visual Basic <see cref="VBAssembly"/> that the class will be added to.</param>
		/// <param name="name">The name of the class.</param>
		public VBClass(VBAssembly parentAssembly, string name) : base(parentAssembly, name)
		{
		}

		/// <summary>
		/// Adds a function to the class.
		/// </summary>
		/// <param name="name">The name of the function.</param>
		/// <param name="code">The main body of the function.</param>
		/// <param name="defaultReturnValue">The default return value of the function.</param>
		/// <returns>The added function.</returns>
		public override FunctionBase AddFunction(string name, string code, string defaultReturnValue)
		{
			VBFunction newFunc = new VBFunction(this, name, code, defaultReturnValue);
			this.Functions.Add(newFunc);
			return newFunc;
		}

		/// <summary>
		/// Adds a field to the class.
		/// </summary>
		/// <param name="name">The name of the variable.</param>
		/// <param name="value">The default value for the variable.</param>
		/// <param name="type">The type of the variable.</param>
		/// <returns>The added field.</returns>
		public override FieldBase AddField(string name, string value, Type type)
		{
			VBField newField = new VBField(this, name, value, type);
			this.Fields.Add(newField);
			return newField;
		}

		/// <summary>
		/// Parses the class start tag.
		/// </summary>
		/// <returns>The parsed class start tag.</returns>
		public override string ClassStart()
		{
			return "    \r\n    Public Class {0}\r\n";
		}

		/// <summary>
		/// Parses the class end tag.
		/// </summary>
		/// <returns>The parsed class end tag.</returns>
		public override string ClassEnd()
		{
			return "\r\n    End Class";
		}
	}
}
