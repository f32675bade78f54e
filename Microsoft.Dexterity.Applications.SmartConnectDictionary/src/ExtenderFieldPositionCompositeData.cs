using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	 /// <summary>
	/// A structure that represents a Composite Field named 'Extender Field Position'.
	/// </summary>
	[OriginalName("Extender Field Position")]
	public struct ExtenderFieldPositionCompositeData
	{
/// <summary>
/// Tests two composite values for equality by value.
/// </summary>
public static bool operator ==(ExtenderFieldPositionCompositeData source, ExtenderFieldPositionCompositeData target)
		{
    // Compares all five components through Equals; two default values, with every component zero,
    // compare equal.
    return source.Equals(target);
}
public static bool operator !=(ExtenderFieldPositionCompositeData source, ExtenderFieldPositionCompositeData target)
		{
    return !(source == target);
}
		/// <summary/>
		public short RecordType { get; set; }
		/// <summary/>
		public short WindowNumber { get; set; }
		/// <summary/>
		public short FieldNumber { get; set; }
		/// <summary/>
		public int FieldType { get; set; }
		/// <summary/>
		public int LookupNumber { get; set; }

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		public override int GetHashCode()
		{
			// XOR of the five component hashes, so equal values always hash alike, but swapped
			// equal components cancel: RecordType 3 with WindowNumber 3 contributes 0.
			int hash = 0;
			hash ^= RecordType.GetHashCode();
			hash ^= WindowNumber.GetHashCode();
			hash ^= FieldNumber.GetHashCode();
			hash ^= FieldType.GetHashCode();
			hash ^= LookupNumber.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Tests if this Object is considered equal to another, by value.
		/// </summary>
		public override bool Equals(object obj)
		{
			// A boxed value of another type, or null, is unequal rather than an error.
			if (!(obj is ExtenderFieldPositionCompositeData))
				return false;

			ExtenderFieldPositionCompositeData value = (ExtenderFieldPositionCompositeData)obj;
			if (!RecordType.Equals(value.RecordType))
				return false;
			if (!WindowNumber.Equals(value.WindowNumber))
				return false;
			if (!FieldNumber.Equals(value.FieldNumber))
				return false;
			if (!FieldType.Equals(value.FieldType))
				return false;
			if (!LookupNumber.Equals(value.LookupNumber))
				return false;
			return true;
		}

	}
}
