/*
 * Defines one activity-party entry: an entity name and value, a column name and value, and a link
 * back to its owning column. Both constructors start the text parts empty and ColumnValue null.
 * The owning column's resolution step treats those defaults as "not yet resolved" and fills them
 * in.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
	#region References

	using System;
	using System.Runtime.Serialization;

	#endregion

	[Serializable]
	[DataContract]
	public class MsCrm2011ActivityPartyField
	{
		#region variables

		private Guid _id;
		private string _entityType;
		private string _entityValue;
		private string _colName;
		private object _colValue;
		/// <summary>
		/// Back-reference to the owning column; the parameterless constructor leaves it null.
		/// </summary>
		private MsCrm2011ActivityPartyColumn _activityColumn;

		//identifier field
		[DataMember]
		public virtual Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}
		//regular property
		[DataMember]
		public virtual string EntityName
		{
			get { return _entityType; }
			set { _entityType = value; }
		}

		//regular property
		[DataMember]
		public virtual string EntityValue
		{
			get { return _entityValue; }
			set { _entityValue = value; }
		}

		//regular property
		[DataMember]
		public virtual string ColumnName
		{
			get { return _colName; }
			set { _colName = value; }
		}

		//regular property
		[DataMember]
		public virtual object ColumnValue
		{
			get { return _colValue; }
			set { _colValue = value; }
		}

		//many-to-one
		[DataMember]
		public virtual MsCrm2011ActivityPartyColumn MsCrm2011ActivityPartyColumn
		{
			get { return _activityColumn; }
			set { _activityColumn = value; }
		}
		#endregion variables

		#region Constructors

		/// <summary>
		/// Constructor that links the field to its parent column.
		/// <param name="column">Column parent</param>
		/// </summary>
		public MsCrm2011ActivityPartyField(MsCrm2011ActivityPartyColumn column)
		{
			// The parent is only linked here; the caller still has to add the field to the
			// parent's ActivityPartyFields.
			_activityColumn = column;
			//set string default empty
			_entityType = string.Empty;
			_entityValue = string.Empty;
			_colName = string.Empty;
			// Null, not empty, is kept so that resolution can tell an unset column value apart
			// from a resolved empty string.
			_colValue = null;
			
		}
		/// <summary>
		/// Specialized constructor for use only by NHibernate.
		/// </summary>
		public MsCrm2011ActivityPartyField()
		{
			//set string default empty
			_entityType = string.Empty;
			_entityValue = string.Empty;
			_colName = string.Empty;
			_colValue = null;
		}
		#endregion
	}
}
