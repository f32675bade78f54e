/*
 * Wraps an 'Extender Field Position' value in one of two modes: anchored to a live CompositeField,
 * or detached around a copy of ExtenderFieldPositionCompositeData. IsAnchored picks the mode, and
 * each getter, conversion and argument builder branches on it. Anchored reads go to the field's
 * component collection under spaced names such as "Record Type". Detached reads return wrappers
 * around the stored struct. ToArgument and ArrayToArgument pass anchored data by full name and
 * product id, and detached data as component collections keyed by those same names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	/// <summary>
	/// A class that represents a Composite Field named 'Extender Field Position'.
	/// </summary>
	[OriginalName("Extender Field Position")]
	public class ExtenderFieldPositionCompositeReadOnly : IValue<ExtenderFieldPositionCompositeData>
	{

		/// <summary>
		/// Non-null means anchored. Only the CompositeField constructor sets it, and that
		/// constructor rejects null.
		/// </summary>
		internal Dexterity.Bridge.CompositeField _CompositeField;
		/// <summary>
		/// Holds the values of a detached instance. When anchored, it keeps its default and no
		/// getter here reads it.
		/// </summary>
		internal ExtenderFieldPositionCompositeData _CompositeStruct;

/// <summary>
/// Throws on null instead of yielding a default struct. Reading Value means an anchored instance
/// gives the field's current values.
/// </summary>
public static implicit operator ExtenderFieldPositionCompositeData(ExtenderFieldPositionCompositeReadOnly composite)
		{
    if (composite == null)
        throw new ArgumentNullException("composite");
    return composite.Value;
}
/// <summary>
/// The result is always detached and holds a copy of the given data.
/// </summary>
public static implicit operator ExtenderFieldPositionCompositeReadOnly(ExtenderFieldPositionCompositeData composite)
		{
    return new ExtenderFieldPositionCompositeReadOnly(composite);
}
/// <summary>
/// An anchored array is passed by reference. Otherwise each element is passed by value as its own
/// component collection.
/// </summary>
public static Argument ArrayToArgument(CompositeFieldArray<ExtenderFieldPositionCompositeReadOnly, ExtenderFieldPositionCompositeData> array)
		{
    Argument arg = new Argument();
    if (array.IsAnchored)
    {
        arg.Handle = array.FullName;
        arg.ProductId = array.Dictionary.ProductId;
    }
    else
    {
        // Gets one slot per element, so an empty array gives an empty Argument array. Because of
        // the as cast, an element whose argument value is not a ComponentValueCollection leaves
        // null in its slot.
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
		public ExtenderFieldPositionCompositeReadOnly(CompositeField compositeField)
		{
			// This check guarantees that an instance built here is anchored.
			if (compositeField == null)
				throw new ArgumentNullException("compositeField");

			_CompositeField = compositeField;
		}

		/// <summary>
		/// Construct an instance of a composite.
		/// </summary>
		public ExtenderFieldPositionCompositeReadOnly(ExtenderFieldPositionCompositeData compositeStruct)
		{
			_CompositeStruct = compositeStruct;
		}

		/// <summary>
		/// Construct an instance of a composite from explicit values.
		/// </summary>
		public ExtenderFieldPositionCompositeReadOnly(ComponentValueCollection components)
		{
			// The collection must hold all five keys under these spaced names, the same ones
			// ToArgument writes, so a detached argument can be read back here.
			_CompositeStruct.RecordType = (short) components["Record Type"];
			_CompositeStruct.WindowNumber = (short) components["Window Number"];
			_CompositeStruct.FieldNumber = (short) components["Field Number"];
			_CompositeStruct.FieldType = (int) components["Field Type"];
			_CompositeStruct.LookupNumber = (int) components["Lookup Number"];
		}

		/// <summary>
		/// Returns True if this represents an anchored object in a Dictionary.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsAnchored { get { return (_CompositeField != null); } }

    /// <summary>
    /// Detached, it returns the stored copy. Anchored, it builds a new struct through the five
    /// component getters, so every call reads the live field again.
    /// </summary>
    public ExtenderFieldPositionCompositeData Value
		{
        get 
        {
            if (!IsAnchored)
                return _CompositeStruct;

            return new ExtenderFieldPositionCompositeData()
            {
                RecordType = RecordType.Value,
                WindowNumber = WindowNumber.Value,
                FieldNumber = FieldNumber.Value,
                FieldType = FieldType.Value,
                LookupNumber = LookupNumber.Value,
            };
        }
    }

		/// <summary>
		/// Returns True if this composite field or any component fields are Empty.
		/// </summary>
		public bool IsEmpty { get { return _CompositeField.IsEmpty; } }
		/// <summary>
		/// Returns True if this composite field and all component fields are Filled.
		/// </summary>
		public bool IsFilled { get { return _CompositeField.IsFilled; } }
	/// <summary/>
	public FieldReadOnly<short> RecordType
	{
		get
		{
			// A detached instance gives a new wrapper around the current stored value, not a view
			// of the field itself.
			if (!IsAnchored)
			    return new FieldReadOnly<short>(_CompositeStruct.RecordType);
			// The component object in the field's collection must be a FieldReadOnly<short>, or
			// the cast throws.
			return (FieldReadOnly<short>)_CompositeField.Value["Record Type"];
		}
	}
	/// <summary/>
	public FieldReadOnly<short> WindowNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldReadOnly<short>(_CompositeStruct.WindowNumber);
			return (FieldReadOnly<short>)_CompositeField.Value["Window Number"];
		}
	}
	/// <summary/>
	public FieldReadOnly<short> FieldNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldReadOnly<short>(_CompositeStruct.FieldNumber);
			return (FieldReadOnly<short>)_CompositeField.Value["Field Number"];
		}
	}
	/// <summary/>
	public FieldReadOnly<int> FieldType
	{
		get
		{
			if (!IsAnchored)
			    return new FieldReadOnly<int>(_CompositeStruct.FieldType);
			// Field Type and Lookup Number are int components, while the first three are short.
			return (FieldReadOnly<int>)_CompositeField.Value["Field Type"];
		}
	}
	/// <summary/>
	public FieldReadOnly<int> LookupNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldReadOnly<int>(_CompositeStruct.LookupNumber);
			return (FieldReadOnly<int>)_CompositeField.Value["Lookup Number"];
		}
	}

[EditorBrowsable(EditorBrowsableState.Never)]
public virtual Argument ToArgument()
{
    Argument arg = new Argument();
    // Anchored, only the field's full name and the dictionary's product id are sent, not the
    // values.
    if (IsAnchored)
    {
        arg.Handle = _CompositeField.FullName;
        arg.ProductId = _CompositeField.Dictionary.ProductId;
    }
    else
    {
        // These keys match those read by the ComponentValueCollection constructor.
        ComponentValueCollection comps = new ComponentValueCollection();
            comps.Add("Record Type", _CompositeStruct.RecordType);
            comps.Add("Window Number", _CompositeStruct.WindowNumber);
            comps.Add("Field Number", _CompositeStruct.FieldNumber);
            comps.Add("Field Type", _CompositeStruct.FieldType);
            comps.Add("Lookup Number", _CompositeStruct.LookupNumber);
        arg.Value = comps;
    }
    return arg;
}

	}
}
