/*
 * Holds one lookup condition of an entity lookup column: the CRM attribute to match, the
 * comparison operator and the map column that supplies the match value. ColumnName and ColumnBase
 * identify that map column, and RowValue carries its value for the current row, filled in by the
 * owning column at run time.
 */
#region Using Directives

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

using System;
using System.Runtime.Serialization;

#endregion
 
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
	[Serializable]
	[DataContract]
	public class MsCrmEntityLookupField
	{
		#region Variables

		private string _entityAttribute;
		private string _columnName;
		private string _operator;
		private object _rowValue;
        private ColumnBase _columnBase;

		private MsCrmEntityLookupColumn _crmLookup;
		private Guid _id;

		#endregion

		#region Properties

		[DataMember]
		public virtual Guid Id
		{
            get { return _id; }
            set { _id = value; }
		}
 
        [DataMember]
        public virtual MsCrmEntityLookupColumn MsCrmEntityLookupColumn
		{
            get { return _crmLookup; }
            set { _crmLookup = value; }
		}
		
		[DataMember]
		public virtual string ColumnName
		{
			get { return _columnName; }
            set { _columnName = value; }
		}

		[DataMember]
		public virtual string Operator
		{
			get { return _operator; }
            set { _operator = value; }
		}

		/// <summary>
		/// Not a DataMember, so data contract serialization leaves it out; it holds only the
		/// per-row value.
		/// </summary>
		public virtual object RowValue
		{
			get { return _rowValue; }
			set { _rowValue = value; }
		}

		[DataMember]
		public virtual ColumnBase ColumnBase
		{
			get { return _columnBase; }
			set { _columnBase = value; }
		}

		[DataMember]
		public virtual string EntityAttribute
		{
            get { return _entityAttribute; }
            set { _entityAttribute = value; }
		}

		#endregion

        #region Constual

		/// <summary>
		/// Both constructors default the operator to "=" and the name strings to empty; only this
		/// one sets the back-reference to the owning column.
		/// </summary>
		public MsCrmEntityLookupField(MsCrmEntityLookupColumn crmLookup)
		{
			_entityAttribute = string.Empty;
			_columnName = string.Empty;
			_operator = "=";
            _crmLookup = crmLookup;
		}

		public MsCrmEntityLookupField()
		{
			_entityAttribute = string.Empty;
			_columnName = string.Empty;
			_operator = "=";
		}

		#endregion
	}
}
