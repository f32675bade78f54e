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
	public class ExtenderFieldPositionComposite : ExtenderFieldPositionCompositeReadOnly
	{

		/// <summary>
		/// May be null; a null synchronizer makes every change stay local to this instance.
		/// </summary>
		internal ValueSynchronizer<ExtenderFieldPositionCompositeData> synchronizer;

public ExtenderFieldPositionComposite(ExtenderFieldPositionCompositeData compositeStruct, ValueSynchronizer<ExtenderFieldPositionCompositeData> s) : base(compositeStruct)
{
	synchronizer = s;
}

public static implicit operator ExtenderFieldPositionCompositeData(ExtenderFieldPositionComposite composite)
		{
    if (composite == null)
        throw new ArgumentNullException("composite");
    return composite.Value;
}
public static implicit operator ExtenderFieldPositionComposite(ExtenderFieldPositionCompositeData composite)
		{
    return new ExtenderFieldPositionComposite(composite);
}


/// <summary>
/// Pushes the whole struct to the owner, so a containing value sees the change.
/// </summary>
private void synchronize(ExtenderFieldPositionCompositeData value)
{
	if (synchronizer != null)
		synchronizer.Synchronize(value);
}

public static Argument ArrayToArgument(CompositeFieldArray<ExtenderFieldPositionComposite, ExtenderFieldPositionCompositeData> array)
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
		/// Enables this Composite Field making it available to users or buttons.
		/// </summary>
		public void Enable() { _CompositeField.Enable(); }
		/// <summary>
		/// Disables this Composite Field making it unavailable to users or buttons.
		/// </summary>
		public void Disable() { _CompositeField.Disable(); }
		/// <summary>
		/// Makes this Composite Field visible to users.
		/// </summary>
		public void Show() { _CompositeField.Show(); }
		/// <summary>
		/// Hides the Composite Field, making it invisible to users.
		/// </summary>
		public void Hide() { _CompositeField.Hide(); }
		/// <summary>
		/// Removes the Composite Field from the tab order.
		/// </summary>
		public void Lock() { _CompositeField.Lock(); }
		/// <summary>
		/// Makes this Composite Field available to be tabbed to.
		/// </summary>
		public void Unlock() { _CompositeField.Unlock(); }
		/// <summary>
		/// Clears the value of a Composite Field (sets it 'Empty').
		/// </summary>
		public void Clear() { _CompositeField.Clear(); }
		/// <summary>
		/// Fills a field with its default value, or '0' if this field has no default.
		/// The field is not cleared, so its value may not change if it is not empty.
		/// If this field is empty, it is set to its default value.
		/// </summary>
		public void Fill() { _CompositeField.Fill(); }

internal void synchronize_RecordType(short value, object synchKey)
{
				// Updates the local copy first so the struct passed on below already carries the
				// new value.
				_CompositeStruct.RecordType = value;
				// This collection is keyed with the same spaced names the constructor reads from.
				if (_ComponentCollection != null)
						_ComponentCollection["Record Type"] = value;
				synchronize(_CompositeStruct);
}
internal void synchronize_WindowNumber(short value, object synchKey)
{
				_CompositeStruct.WindowNumber = value;
				if (_ComponentCollection != null)
						_ComponentCollection["Window Number"] = value;
				synchronize(_CompositeStruct);
}
internal void synchronize_FieldNumber(short value, object synchKey)
{
				_CompositeStruct.FieldNumber = value;
				if (_ComponentCollection != null)
						_ComponentCollection["Field Number"] = value;
				synchronize(_CompositeStruct);
}
internal void synchronize_FieldType(int value, object synchKey)
{
				_CompositeStruct.FieldType = value;
				if (_ComponentCollection != null)
						_ComponentCollection["Field Type"] = value;
				synchronize(_CompositeStruct);
}
internal void synchronize_LookupNumber(int value, object synchKey)
{
				_CompositeStruct.LookupNumber = value;
				if (_ComponentCollection != null)
						_ComponentCollection["Lookup Number"] = value;
				synchronize(_CompositeStruct);
}

		/// <summary>
		/// Construct an instance of a composite from a field that is known (passed by ref only).
		/// </summary>
		public ExtenderFieldPositionComposite(CompositeField compositeField) : base(compositeField)
		{
		}

		/// <summary>
		/// Construct an instance of a composite.
		/// </summary>
		public ExtenderFieldPositionComposite(ExtenderFieldPositionCompositeData compositeStruct) : base(compositeStruct)
		{
		}

// Internal member to hold the components.
internal ComponentValueCollection _ComponentCollection;

		/// <summary>
		/// Construct an instance of a composite from explicit values.
		/// </summary>
		public ExtenderFieldPositionComposite(ComponentValueCollection components) : base(components)
		{
// Kept so the synchronize_ methods can write component changes back into the caller's collection.
_ComponentCollection = components;
		}

	/// <summary/>
	public new ExtenderFieldPositionCompositeData Value
		{
        get { return base.Value; }
        set 
        {
            // Unanchored, each assignment goes through a fresh FieldReadWrite whose synchronizer
            // updates _CompositeStruct; the owner is synchronized after every component, so it
            // sees five calls, the first four carrying the complete new value while this struct is
            // only partly updated.
            RecordType.Value = value.RecordType;
            synchronize(value);
            WindowNumber.Value = value.WindowNumber;
            synchronize(value);
            FieldNumber.Value = value.FieldNumber;
            synchronize(value);
            FieldType.Value = value.FieldType;
            synchronize(value);
            LookupNumber.Value = value.LookupNumber;
            synchronize(value);
        }
    }
	/// <summary/>
	public new FieldReadWrite<short> RecordType
	{
		get
		{
			// A new wrapper is created on every read; its synchronizer routes writes back into
			// this instance, so writes are not lost.
			if (!IsAnchored)
			    return new FieldReadWrite<short>(_CompositeStruct.RecordType, new ValueSynchronizer<short>(this.synchronize_RecordType, null));
			return (FieldReadWrite<short>)_CompositeField.Value["Record Type"];
		}
	}
	/// <summary/>
	public new FieldReadWrite<short> WindowNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldReadWrite<short>(_CompositeStruct.WindowNumber, new ValueSynchronizer<short>(this.synchronize_WindowNumber, null));
			return (FieldReadWrite<short>)_CompositeField.Value["Window Number"];
		}
	}
	/// <summary/>
	public new FieldReadWrite<short> FieldNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldReadWrite<short>(_CompositeStruct.FieldNumber, new ValueSynchronizer<short>(this.synchronize_FieldNumber, null));
			return (FieldReadWrite<short>)_CompositeField.Value["Field Number"];
		}
	}
	/// <summary/>
	public new FieldReadWrite<int> FieldType
	{
		get
		{
			if (!IsAnchored)
			    return new FieldReadWrite<int>(_CompositeStruct.FieldType, new ValueSynchronizer<int>(this.synchronize_FieldType, null));
			return (FieldReadWrite<int>)_CompositeField.Value["Field Type"];
		}
	}
	/// <summary/>
	public new FieldReadWrite<int> LookupNumber
	{
		get
		{
			if (!IsAnchored)
			    return new FieldReadWrite<int>(_CompositeStruct.LookupNumber, new ValueSynchronizer<int>(this.synchronize_LookupNumber, null));
			return (FieldReadWrite<int>)_CompositeField.Value["Lookup Number"];
		}
	}

	/// <summary>
	/// Tells the application that the values of the fields have changed.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FromResult(ComponentValueCollection result)
	{
        // Reads back values the host returned; the components are unboxed with the same exact
        // types as in the constructor, and the owner is synchronized once after all five are set.
        _CompositeStruct.LookupNumber = (int) result["Lookup Number"];
        _CompositeStruct.FieldType = (int) result["Field Type"];
        _CompositeStruct.FieldNumber = (short) result["Field Number"];
        _CompositeStruct.WindowNumber = (short) result["Window Number"];
        _CompositeStruct.RecordType = (short) result["Record Type"];
		synchronize(_CompositeStruct);
	}
	}
}
