using System;

namespace lanleRa.PelroTec.Engine
{
	/// <summary>
	/// Serialisable class to represent a C# variable.
	/// </summary>
	public class CSharpField : FieldBase
	{
		/// <summary>
		/// Base constructor.
		/// </summary>
		/// <param name="parentClass">The <see cref="CSharpClass"/> in which to add the field.</param>
		/// <param name="name">The name of the variable.</param>
		/// <param name="value">The default value of the variable.</param>
		/// <param name="type">The type of the variable.</param>
		public CSharpField(CSharpClass parentClass, string name, string value, Type type) : base(parentClass, name, value, type)
		{
		}

		/// <summary>
		/// Parses the field declaration.
		/// </summary>
		/// <returns>The parsed field declaration.</returns>
		public override string FieldDeclaration()
		{
			return " public {1} {0} {2};\r\n";
		}

		/// <summary>
		/// Returns the type of the field.
		/// </summary>
		/// <returns>The type of the field.</returns>
		public override string FormatReturnFieldType()
		{
			return Type.FullName;
		}
	}
}
