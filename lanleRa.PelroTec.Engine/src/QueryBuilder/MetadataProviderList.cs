/*
 * Registry of metadata provider classes, kept in registration order and searched by simple class
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class MetadataProviderList
	{
		// Fields
		private readonly List<Type> _items;

		// Methods
		public MetadataProviderList ()
		{
			_items = new List<Type> ();
		}

		private int GetCount ()
		{
			return (this._items.Count);
		}

		public void RegisterMetadataProvider (Type type)
		{
			// Null, duplicate and non-provider types are ignored silently. BaseMetadataProvider
			// itself is rejected too, because IsSubclassOf is false for the type itself.
			if ((type != null) && (!this._items.Contains (type)) && type.IsSubclassOf (typeof (BaseMetadataProvider)))
			{
				this._items.Add (type);
			}
		}

		public Type FindClassByClassName (string className)
		{
			for (int i = 0; i < Count; i++)
			{
				// Matches Type.Name, ignoring case and namespace. The first registered match wins,
				// and null means no match.
				if (string.Compare (className, this._items[i].Name, true) == 0)
				{
					return this[i];
				}
			}
			return null;
		}

		public IEnumerator GetEnumerator ()
		{
			return this._items.GetEnumerator ();
		}

		// Properties
		public int Count
		{
			get
			{
				return (this.GetCount ());
			}
		}

		public Type this [int index]
		{
			get
			{
				return (this._items[index]);
			}
		}

	}
}
