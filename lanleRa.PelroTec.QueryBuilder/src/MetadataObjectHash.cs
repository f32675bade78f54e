using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder {
    /// <summary>
    /// Represents the hash bucket for metadata object.
    /// </summary>
	public class MetadataObjectHashBucket: IDisposable {

        /// <summary>
        /// Gets the hash bucket objects count
        /// </summary>
		public int Count {
			get { return Items.Count; }
		}

        /// <summary>
        /// Gets the metadata object by index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>Returns the metadata object.</returns>
		public MetadataObject this[int index] {
			get {return Items[index]; }
		}

		private MetadataObjectHash fOwner;
		public readonly List<MetadataObject> Items = new List<MetadataObject>();

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="MetadataObjectHashBucket" /> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
		public MetadataObjectHashBucket(MetadataObjectHash owner) {
			fOwner = owner;
		}

        /// <summary>
        /// Performs application-defined tasks associated with
        /// freeing, releasing, or resetting unmanaged resources.
        /// </summary>
		public void Dispose() {
            Items.Clear();
        }

        /// <summary>
        /// Adds the metadata object.
        /// </summary>
        /// <param name="metadataObject">The metadata object.</param>
		public void Add(MetadataObject metadataObject) {
			Items.Add(metadataObject);
		}

        /// <summary>
        /// Removes the metadata object.
        /// </summary>
        /// <param name="metadataObject">The metadata object.</param>
		public void Remove(MetadataObject metadataObject) {
			Items.Remove(metadataObject);
		}

        /// <summary>
        /// Clears the metadata objects list.
        /// </summary>
		public void Clear() {
			Items.Clear();
		}
	}

    /// <summary>
    /// Represents the metadata object hash storage.
    /// </summary>
	public class MetadataObjectHash {

		private uint fBucketsCount;
		private List<MetadataObjectHashBucket> fBuckets;

		/// <summary>
		/// Buckets start as null entries and are created lazily by GetBucketByHash. The buckets
		/// value must be nonzero, or the modulo there divides by zero.
		/// </summary>
		public MetadataObjectHash(uint buckets) {
		    fBucketsCount = buckets;
			fBuckets = new List<MetadataObjectHashBucket>();
            Helpers.IListSetSize(fBuckets,(int)fBucketsCount,false);
		}

		/// <summary>
		/// The hash is case-insensitive because of ToUpper. The loop starts at index 1, so the
		/// first character is never hashed: "ABC" and "XBC" land in the same bucket, and a
		/// one-character string hashes to 0.
		/// </summary>
		private uint HashOfString(string str) {
			string strUp = str.ToUpper();
			uint hashCode = 0;
			for( int i = 1; i < strUp.Length; i++) {
				// Rotates the hash left by 2 bits, then XORs in the next character.
				hashCode = (hashCode << 2 | hashCode >> 30) ^ strUp[i];
			}
			return hashCode;
		}

		private uint HashOfFullName(SQLQualifiedName fullName) {
			// Only the first part of the qualified name is hashed. An empty name goes to the last
			// bucket.
			if( fullName.Count > 0) {
				return HashOfString(fullName[0].Token);
			} else {
                return fBucketsCount - 1;
            }
		}

		/// <summary>
		/// Only name is hashed, while database and schema are ignored, so objects with one name
		/// across schemas share a bucket. This should agree with HashOfFullName when the full
		/// name's first part is the object name.
		/// </summary>
		private uint HashOfName(
				SQLQualifiedName database, 
                AstTokenIdentifier schema,
				AstTokenIdentifier name) {
			if( !name.IsEmpty()) {
				return HashOfString(name.Token);
			} else {
                return fBucketsCount - 1;
            }
		}

		private MetadataObjectHashBucket GetBucketByHash(
				uint hashCode) {
			uint index = hashCode % fBucketsCount;
			if( fBuckets[(int)index] == null) {
				fBuckets[(int)index] = new MetadataObjectHashBucket(this);
			}
			return fBuckets[(int)index];
		}

		private MetadataObjectHashBucket FindBucketByFullName(
				SQLQualifiedName fullName) {
			return GetBucketByHash(HashOfFullName(fullName));
		}

		private MetadataObjectHashBucket FindBucketByName(
				SQLQualifiedName database, 
                AstTokenIdentifier schema, 
                AstTokenIdentifier name) {
			return GetBucketByHash(HashOfName(database, schema, name));
        }

		private MetadataObjectHashBucket FindBucketByAltName(
				string altName) {
			// The ToUpper here repeats the one inside HashOfString and has no effect on the hash
			// value.
			return GetBucketByHash(HashOfString(altName.ToUpper()));
		}

        /// <summary>
        /// Finds the metadata object by its name and class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="database">The database.</param>
        /// <param name="objectClass">The object class.</param>
        /// <returns>Returns the found object.</returns>
		public MetadataObject FindByNameAndClass(
				AstTokenIdentifier name,
				AstTokenIdentifier schema,
				SQLQualifiedName database,
				System.Type objectClass) {
			MetadataObjectHashBucket bucket = FindBucketByName(database,schema,name);
			for( int i = 0; i < bucket.Count; i++) {
				MetadataObject obj = bucket[i];
				// Matches the exact type or any subclass of it. Interfaces never match, because
				// IsSubclassOf does not look at interfaces.
				if( ReferenceEquals(obj.GetType(),objectClass) || 
						obj.GetType().IsSubclassOf(objectClass)) {
					if( obj.IsNameEqual(name,schema,database)) {
                        return obj;
                    }
				}
			}
			return null;
		}

        /// <summary>
        /// Finds the metadata object by its name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="database">The database.</param>
        /// <returns>Returns the found object.</returns>
        public MetadataObject FindByName(
				AstTokenIdentifier name,
				AstTokenIdentifier schema,
				SQLQualifiedName database) {
			MetadataObjectHashBucket bucket = FindBucketByName(database, schema, name);
			for( int i=0; i < bucket.Count; i++) {
				MetadataObject obj = bucket[i];
				if( obj.IsNameEqual(name, schema, database)) {
                    return obj;
                }
			}
			return null;
		}

        /// <summary>
        /// Finds the metadata object by its fullname and class.
        /// </summary>
        /// <param name="fullName">The full name.</param>
        /// <param name="objectClass">The object class.</param>
        /// <returns>Returns the found object.</returns>
		public MetadataObject FindByFullNameAndClass(
				SQLQualifiedName fullName,
				System.Type objectClass) {
			MetadataObjectHashBucket bucket = FindBucketByFullName(fullName);
			for( int i = 0; i < bucket.Count; i++) {
				MetadataObject obj = bucket[i];
				if( ReferenceEquals(obj.GetType(), objectClass) || 
						obj.GetType().IsSubclassOf(objectClass)) {
					if( obj.IsFullNameEqual(fullName))
                        return obj;
				} 
			}
			return null;
		}

        /// <summary>
        /// Finds the metadata object by its fullname.
        /// </summary>
        /// <param name="fullName">The full name.</param>
        /// <returns>Returns the found object.</returns>
		public MetadataObject FindByFullName(
				SQLQualifiedName fullName) {
			MetadataObjectHashBucket bucket = 
                FindBucketByFullName(fullName);
			for( int i = 0; i < bucket.Count; i++) {
				MetadataObject obj = bucket[i];
				if( obj.IsFullNameEqual(fullName))
                    return obj;
			}
			return null;
		}

        /// <summary>
        /// Finds the metadata object by its alias and class.
        /// </summary>
        /// <param name="altName">The alias.</param>
        /// <param name="objectClass">The object class.</param>
        /// <returns>Returns the found object.</returns>
		public MetadataObject FindByAltNameAndClass(
				string altName,
				System.Type objectClass) {
			MetadataObjectHashBucket bucket = FindBucketByAltName(altName);
			string altNameUp = altName.ToUpper();
			for( int i = 0; i < bucket.Count; i++) {
				MetadataObject obj = bucket[i];
				if( ReferenceEquals(obj.GetType(),objectClass) || 
						obj.GetType().IsSubclassOf(objectClass)) {
					// Aliases are compared case-insensitively by upper-casing both sides.
					if (obj.AltName.ToUpper().Equals(altNameUp)) {
                        return obj;
                    }
				}
			}
			return null;
		}

        /// <summary>
        /// Finds the metadata object by its alias.
        /// </summary>
        /// <param name="altName">The alias.</param>
        /// <returns>Returns the found object.</returns>
		public MetadataObject FindByAltName(
				string altName) {
			MetadataObjectHashBucket bucket = FindBucketByAltName(altName);
			string altNameUp = altName.ToUpper();
			for (int i = 0; i < bucket.Count; i++) {
				MetadataObject obj = bucket[i];
				if (obj.AltName.ToUpper().Equals(altNameUp)) {
                    return obj;
                }
			}
			return null;
		}

        /// <summary>
        /// Adds object to the hash by its name.
        /// </summary>
        /// <param name="metadataObject">The metadata object.</param>
		public void AddByName(MetadataObject metadataObject) {
			// When the name bucket is the same bucket the object already joined through its alias,
			// the object is not added again. This avoids a duplicate entry in that bucket.
			MetadataObjectHashBucket bucket = FindBucketByFullName(metadataObject.FullName);
			if (!ReferenceEquals(bucket, metadataObject.fMetadataContainerHashBucketAltName)) {
                bucket.Add(metadataObject);
            }
            // The bucket is recorded on the object even if it was not added, so RemoveByName can
            // find the bucket later.
            metadataObject.fMetadataContainerHashBucketName = bucket;
		}

        /// <summary>
        /// Removes object from the hash by its name.
        /// </summary>
        /// <param name="metadataObject">The metadata object.</param>
		public void RemoveByName(MetadataObject metadataObject) {
			MetadataObjectHashBucket bucket = 
                metadataObject.fMetadataContainerHashBucketName;
			if( bucket != null)  {
				// When the alias hash still references this shared bucket, the object stays in it.
				// Only the name link is cleared.
				if (!ReferenceEquals(bucket, metadataObject.fMetadataContainerHashBucketAltName)) {
                    bucket.Remove(metadataObject);
                }
				metadataObject.fMetadataContainerHashBucketName = null;
			}
		}

        /// <summary>
        /// Rehashes the object by its name.
        /// </summary>
        /// <param name="metadataObject">The metadata object.</param>
		public void ReHashByName(MetadataObject metadataObject) {
			// Must run while the object's fields still point at the old bucket, that is, before
			// FullName changes are read by AddByName.
			RemoveByName(metadataObject);
			AddByName(metadataObject);
		}

        /// <summary>
        /// Adds object to the hash by its alias.
        /// </summary>
        /// <param name="metadataObject">The metadata object.</param>
		public void AddByAltName(MetadataObject metadataObject) {
			// An empty or null alias is not indexed, and the alias bucket field stays as it was.
			if( !string.IsNullOrEmpty(metadataObject.AltName)) {
				MetadataObjectHashBucket bucket = FindBucketByAltName(metadataObject.AltName);
				if (!ReferenceEquals(bucket, metadataObject.fMetadataContainerHashBucketName)) {
                    bucket.Add(metadataObject);
                }
				metadataObject.fMetadataContainerHashBucketAltName = bucket;
			}
		}

        /// <summary>
        /// Removes object from the hash by its alias.
        /// </summary>
        /// <param name="metadataObject">The metadata object.</param>
		public void RemoveByAltName(MetadataObject metadataObject) {
			MetadataObjectHashBucket bucket = metadataObject.fMetadataContainerHashBucketAltName;
			if (bucket != null)  {
				if (!ReferenceEquals(bucket, metadataObject.fMetadataContainerHashBucketName)) {
                    bucket.Remove(metadataObject);
                }
				metadataObject.fMetadataContainerHashBucketAltName = null;
			}
		}

        /// <summary>
        /// Rehashes the object by its alias.
        /// </summary>
        /// <param name="metadataObject">The metadata object.</param>
		public void ReHashByAltName(MetadataObject metadataObject) {
			RemoveByAltName(metadataObject);
			AddByAltName(metadataObject);
		}

        /// <summary>
        /// Clears the metadata object hash storage.
        /// </summary>
		public void Clear() {
			// Empties the buckets but keeps them allocated. The bucket references stored on
			// metadata objects are not reset.
			foreach( MetadataObjectHashBucket bucket in fBuckets) {
                if (bucket != null) {
                    bucket.Clear();
                }
			}
		}
	}
}
