/*
 * Extends the composite with events so that each of the five components is returned as a
 * FieldWithEvents. Constructors and conversions hand off to the base classes. A detached instance
 * builds each component wrapper with a ValueSynchronizer bound to the inherited synchronize_
 * methods. Those methods write the new component value into the shared struct and into any stored
 * component collection, then pass the whole struct to the synchronizer given at construction. An
 * anchored instance instead casts the component object found in the live field.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	/// <summary>
	/// A class that represents a Composite Field named 'Extender Field Position'.
	/// </summary>
	[OriginalName("Extender Field Position")]
	public class ExtenderFieldPositionCompositeWithFullEvents : ExtenderFieldPositionCompositeWithEvents
	{

/// <summary>
/// The given synchronizer receives the whole struct after any component change made through this
/// detached instance.
/// </summary>
public ExtenderFieldPositionCompositeWithFullEvents(ExtenderFieldPositionCompositeData compositeStruct, ValueSynchronizer<ExtenderFieldPositionCompositeData> s) : base(compositeStruct, s)
{
}

public static implicit operator ExtenderFieldPositionCompositeData(ExtenderFieldPositionCompositeWithFullEvents composite)
		{
    if (composite == null)
        throw new ArgumentNullException("composite");
    return composite.Value;
}
/// <summary>
/// The new instance has no synchronizer, so component edits made through it reach no outer holder.
/// </summary>
public static implicit operator ExtenderFieldPositionCompositeWithFullEvents(ExtenderFieldPositionCompositeData composite)
		{
    return new ExtenderFieldPositionCompositeWithFullEvents(composite);
}
/// <summary>
/// Matches the base versions, but is typed for arrays of this class.
/// </summary>
public static Argument ArrayToArgument(CompositeFieldArray<ExtenderFieldPositionCompositeWithFullEvents, ExtenderFieldPositionCompositeData> array)
		{
    Argument arg = new Argument();
    if (array.IsAnchored)
    {
        arg.Handle = array.FullName;
        arg.ProductId = array.Dictionary.ProductId;
    }
    else
    {
        Argument[] args = new Argument[array.Length];
        for (int i = 0; i < array.Length; i++)
        {   
            args[i] = new Argument();
            args[i].Value = array[i].ToArgument().Value as ComponentValueCollection;
        }
        arg.Value = args;
    }
    return arg;
}

		/// <summary>
		/// Construct an instance of a composite from a field that is known (passed by ref only).
		/// </summary>
		public ExtenderFieldPositionCompositeWithFullEvents(CompositeField compositeField) : base(compositeField)
		{
		}

		/// <summary>
		/// Construct an instance of a composite.
		/// </summary>
		public ExtenderFieldPositionCompositeWithFullEvents(ExtenderFieldPositionCompositeData compositeStruct) : base(compositeStruct)
		{
		}

	/// <summary/>
	public new FieldWithEvents<short> RecordType
	{
		// Hides the base property, so code typed as a base class still gets the FieldReadWrite
		// version. The synchronizer key is null, and changes are routed to synchronize_RecordType.
		get
		{
			if (!IsAnchored)
			    return new FieldWithEvents<short>(_CompositeStruct.RecordType, new ValueSynchronizer<short>(this.synchronize_RecordType, null));
			// The anchored component object must be a FieldWithEvents<short>, or the cast throws.
			return (FieldWithEvents<short>)_CompositeField.Value["Record Type"];
		}
	}
	/// <summary/>
	public new FieldWithEvents<short> WindowNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldWithEvents<short>(_CompositeStruct.WindowNumber, new ValueSynchronizer<short>(this.synchronize_WindowNumber, null));
			return (FieldWithEvents<short>)_CompositeField.Value["Window Number"];
		}
	}
	/// <summary/>
	public new FieldWithEvents<short> FieldNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldWithEvents<short>(_CompositeStruct.FieldNumber, new ValueSynchronizer<short>(this.synchronize_FieldNumber, null));
			return (FieldWithEvents<short>)_CompositeField.Value["Field Number"];
		}
	}
	/// <summary/>
	public new FieldWithEvents<int> FieldType
	{
		get
		{
			// Works the same as the short components, but uses int for Field Type.
			if (!IsAnchored)
			    return new FieldWithEvents<int>(_CompositeStruct.FieldType, new ValueSynchronizer<int>(this.synchronize_FieldType, null));
			return (FieldWithEvents<int>)_CompositeField.Value["Field Type"];
		}
	}
	/// <summary/>
	public new FieldWithEvents<int> LookupNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldWithEvents<int>(_CompositeStruct.LookupNumber, new ValueSynchronizer<int>(this.synchronize_LookupNumber, null));
			return (FieldWithEvents<int>)_CompositeField.Value["Lookup Number"];
		}
	}
	}
}
