/*
 * Indexes metadata objects in a fixed number of buckets, so a lookup by name, full name or
 * alternative name scans one bucket instead of the whole collection. The bucket comes from a
 * case-insensitive rotate-and-xor hash of the object's unqualified name, or of its upper-cased
 * AltName, taken modulo the bucket count. The exact match is then left to the object's own name
 * comparison, plus an optional type check. Each object records the bucket it sits in for its name
 * and for its alt name. When both land in the same bucket it is stored there once, and Add and
 * Remove consult both references to keep that single entry consistent.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class MetadataObjectHash : IDisposable
	{
		/// <summary>
		/// Fixed at construction. Every hash is reduced modulo this value, so it must not be zero.
		/// </summary>
		private uint _bucketsCount;
		private List<MetadataObjectHashBucket> _buckets;

		public MetadataObjectHash (uint buckets)
		{
			this._bucketsCount = buckets;
			_buckets = new List<MetadataObjectHashBucket> ();
			// The list is sized to the bucket count so GetBucketByHash can index any slot
			// directly. A slot holding null gets its bucket on first use.
			Helpers.IListSetSize (_buckets, (int)_bucketsCount, false);
		}

		public void Dispose()
		{
			foreach (MetadataObjectHashBucket bucket in _buckets)
			{
				if (bucket != null)
				{
					bucket.Dispose ();
				}
			}
			_buckets.Clear ();
			_buckets = null;
		}		

		private uint HashOfString (string str)
		{
			// Upper-casing makes "orders" and "ORDERS" hash alike. Each step rotates the 32-bit
			// value left by 2 and xors in the next character code.
			string token = str.ToUpper ();
			uint result = 0;

			for (int i = 1; i < token.Length; i++)
			{
				result = ((result << 2) | (result >> 30)) ^ token[i];
			}

			return (result);
		}

		private uint HashOfFullName (SQLQualifiedName fullName)
		{
			// fullName[0] is the unqualified name part, so an object added by full name hashes the
			// same as a lookup by its name alone. An empty full name falls into the last bucket.
			if (fullName.Count > 0)
			{
				return (HashOfString (fullName[0].Token));
			}
			else
			{
				return (this._bucketsCount - 1);
			}
		}

		private uint HashOfName (SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			// database and schema do not affect the hash. Objects that differ only in schema share
			// a bucket, and IsNameEqual tells them apart. An empty name goes to the last bucket,
			// the same as an empty full name.
			if (!name.IsEmpty ())
			{
				return (HashOfString (name.Token));
			}
			else
			{
				return (this._bucketsCount - 1);
			}
		}

		private MetadataObjectHashBucket GetBucketByHash (uint hashCode)
		{
			// Example: with 101 buckets, a hash of 1030 selects slot 1030 % 101 = 20.
			uint index = hashCode % _bucketsCount;
			if (_buckets[(int)index] == null)
			{
				_buckets[(int)index] = new MetadataObjectHashBucket (this);
			}
			return (_buckets[(int)index]);
		}

		private MetadataObjectHashBucket FindBucketByFullName (SQLQualifiedName fullName)
		{
			return (GetBucketByHash (HashOfFullName (fullName)));
		}

		private MetadataObjectHashBucket FindBucketByName (SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			return (GetBucketByHash (HashOfName (database, schema, name)));
		}

		private MetadataObjectHashBucket FindBucketByAltName (string altName)
		{
			return (GetBucketByHash (HashOfString (altName.ToUpper ())));
		}

		public MetadataObject FindByNameAndClass (AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database, System.Type objectClass)
		{
			MetadataObject result = null;
			MetadataObjectHashBucket bucket = this.FindBucketByName (database, schema, name);
			for (int i = 0; i < bucket.Count; i++)
			{
				result = bucket[i];
				// The type check accepts objectClass itself or any subclass of it. The first
				// candidate in insertion order that also matches by name is returned, and null
				// when none does.
				if ((result.GetType () == objectClass) || (result.GetType ().IsSubclassOf (objectClass)))
				{
					if (result.IsNameEqual (name, schema, database))
					{
						return (result);
					}
				}
			}
			return (null);
		}

		public MetadataObject FindByName (AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database)
		{
			MetadataObject result = null;
			MetadataObjectHashBucket bucket = this.FindBucketByName (database, schema, name);
			for (int i = 0; i < bucket.Count; i++)
			{
				result = bucket[i];
				if (result.IsNameEqual (name, schema, database))
				{
					return (result);
				}
			}
			return (null);
		}

		public MetadataObject FindByFullNameAndClass (SQLQualifiedName fullName, System.Type objectClass)
		{
			MetadataObject result = null;
			MetadataObjectHashBucket bucket = this.FindBucketByFullName (fullName);
			for (int i = 0; i < bucket.Count; i++)
			{
				result = bucket[i];
				if ((result.GetType () == objectClass) || (result.GetType ().IsSubclassOf (objectClass)))
				{
					if (result.IsFullNameEqual (fullName))
					{
						return (result);
					}
				}
			}
			return (null);
		}

		public MetadataObject FindByFullName (SQLQualifiedName fullName)
		{
			MetadataObject result = null;
			MetadataObjectHashBucket bucket = this.FindBucketByFullName (fullName);
			for (int i = 0; i < bucket.Count; i++)
			{
				result = bucket[i];
				if (result.IsFullNameEqual (fullName))
				{
					return (result);
				}
			}
			return (null);
		}

		public MetadataObject FindByAltNameAndClass (string altName, System.Type objectClass)
		{
			MetadataObject result = null;
			MetadataObjectHashBucket bucket = this.FindBucketByAltName (altName);
			string strUpperAltName = altName.ToUpper ();
			for (int i = 0; i < bucket.Count; i++)
			{
				result = bucket[i];
				if ((result.GetType () == objectClass) || (result.GetType ().IsSubclassOf (objectClass)))
				{
					// Alternative names compare case-insensitively by upper-casing both sides.
					if (result.AltName.ToUpper () == strUpperAltName)
					{
						return (result);
					}
				}
			}
			return (null);
		}

		public MetadataObject FindByAltName (string altName)
		{
			MetadataObject result = null;
			MetadataObjectHashBucket bucket = this.FindBucketByAltName (altName);
			string strUpperAltName = altName.ToUpper ();
			for (int i = 0; i < bucket.Count; i++)
			{
				result = bucket[i];
				if (result.AltName.ToUpper () == strUpperAltName)
				{
					return (result);
				}
			}
			return (null);
		}

		public void AddByName (MetadataObject metadataObject)
		{
			MetadataObjectHashBucket bucket = this.FindBucketByFullName (metadataObject.FullName);
			// If the object already sits in this bucket through its alt name, it is not added a
			// second time. The back-reference is set either way, so RemoveByName knows where to
			// look.
			if (bucket != metadataObject.MetadataContainerHashBucketAltName)
			{
				bucket.Add (metadataObject);
			}
			metadataObject.MetadataContainerHashBucketName = bucket;
		}

		public void RemoveByName (MetadataObject metadataObject)
		{
			MetadataObjectHashBucket bucket = metadataObject.MetadataContainerHashBucketName;
			if (bucket != null)
			{
				// When both references point to the same bucket, the entry is shared with the
				// alt-name index. It stays in place and only the name reference is cleared;
				// RemoveByAltName then sees the cleared reference and removes the entry.
				if (bucket != metadataObject.MetadataContainerHashBucketAltName)
				{
					bucket.Remove (metadataObject);
				}
				metadataObject.MetadataContainerHashBucketName = null;
			}
		}

		public void ReHashByName (MetadataObject metadataObject)
		{
			// Needed after an object's name changes: removal uses the stored bucket, while adding
			// recomputes the bucket from the new FullName.
			this.RemoveByName (metadataObject);
			this.AddByName (metadataObject);
		}

		public void AddByAltName (MetadataObject metadataObject)
		{
			// An object with no AltName is not indexed by alt name, and its alt-name reference is
			// left as it was.
			if (!String.IsNullOrEmpty (metadataObject.AltName))
			{
				MetadataObjectHashBucket bucket = this.FindBucketByAltName (metadataObject.AltName);
				if (bucket != metadataObject.MetadataContainerHashBucketName)
				{
					bucket.Add (metadataObject);
				}
				metadataObject.MetadataContainerHashBucketAltName = bucket;
			}
		}

		public void RemoveByAltName (MetadataObject metadataObject)
		{
			MetadataObjectHashBucket bucket = metadataObject.MetadataContainerHashBucketAltName;
			if (bucket != null)
			{
				if (bucket != metadataObject.MetadataContainerHashBucketName)
				{
					bucket.Remove (metadataObject);
				}
				metadataObject.MetadataContainerHashBucketAltName = null;
			}
		}

		public void ReHashByAltName (MetadataObject metadataObject)
		{
			this.RemoveByAltName (metadataObject);
			this.AddByAltName (metadataObject);
		}

		public void Clear ()
		{
			// Empties the buckets but keeps them allocated. The bucket references stored on the
			// objects are not reset here.
			for (int i = 0; i < _buckets.Count; i++)
			{
				MetadataObjectHashBucket bucket = _buckets[i];
				if (bucket != null)
				{
					bucket.Clear ();
				}
			}
		}
	}

	/// <summary>
	/// A plain list of the objects that hash to one slot. Insertion order decides which of two
	/// equal names the Find methods return first.
	/// </summary>
	public class MetadataObjectHashBucket : IDisposable
	{
		public List<MetadataObject> Items = new List<MetadataObject> ();
		private MetadataObjectHash _owner;

		public MetadataObjectHashBucket (MetadataObjectHash owner)
		{
			this._owner = owner;
		}

		public void Dispose()
		{
			Items.Clear ();
			Items = null;
		}

		public int Count
		{
			get
			{
				return (this.Items.Count);
			}
		}

		public MetadataObject this[int index]
		{
			get
			{
				return (Items[index]);
			}
		}

		public void Add (MetadataObject metadataObject)
		{
			Items.Add (metadataObject);
		}

		public void Remove (MetadataObject metadataObject)
		{
			Items.Remove (metadataObject);
		}

		public void Clear ()
		{
			Items.Clear ();
		}
	}
}
