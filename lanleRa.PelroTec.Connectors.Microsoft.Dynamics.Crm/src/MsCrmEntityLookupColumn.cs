/*
 * Provides a map column whose value is a lookup description: a CRM entity plus a list of
 * conditions, each pairing an entity attribute, an operator and a match value. At run time
 * GetColumnValue clones the configured column and stamps the clone with the target parameter's
 * technical name and type. It then fills each condition's RowValue from the current data row or
 * from values produced earlier in the run, and returns the clone itself as the column value.
 * ValidateColumnOrder checks that every referenced column is computed no later than this one,
 * since later columns have no value yet.
 */
#region Using Directives

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data;
using System.Runtime.Serialization;
using System.Text;

using lanleRa.PelroTec.Common;

#endregion

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
	[Serializable]
	[DataContract]
	[ColumnAttribute("Entity Lookup", true, 6, "fa fa-table", "../../MsCrm/MsCrmEntityLookupColumn")]
	public class MsCrmEntityLookupColumn : ColumnBase
	{

		#region Variables

		/// <summary>
		/// Lookup conditions. The copy constructor rebuilds this list with new field objects, so
		/// run-time edits to a clone never reach the configured conditions.
		/// </summary>
		private IList<MsCrmEntityLookupField> _fields = new List<MsCrmEntityLookupField>();
		private string _entity;
		private string _entityName;
		private string _organisation;
		private string _attribute;
		private string _attributeType;

		#endregion

        #region Properties

        [DataMember]
        public virtual string Organisation
        {
            get { return _organisation; }
            set { _organisation = value; }
        }

        [DataMember]
        public virtual string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

	    [DataMember]
	    public virtual string AttributeType
	    {
	        get { return _attributeType; }
	        set { _attributeType = value; }
	    }

	    [DataMember]
		public virtual string Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        [DataMember]
        public virtual string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        [DataMember]
        public virtual IList<MsCrmEntityLookupField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

		public override bool AllowGroupBy
		{
			get { return true; }
		}

        public override int ImageIndex
        {
            get { return 6; }
        }

		#endregion

		#region Constructors

		public MsCrmEntityLookupColumn(Map map) : base(map) 
		{
			_entity = string.Empty;
			_entityName = string.Empty;
		}

		public MsCrmEntityLookupColumn()
		{
			_entity = string.Empty;
			_entityName = string.Empty;
		}

		/// <summary>
		/// Copies each condition into a new MsCrmEntityLookupField with the same ColumnBase,
		/// ColumnName, EntityAttribute, RowValue and Operator. Id and the back-reference to the
		/// owning column are left at their defaults.
		/// </summary>
		public MsCrmEntityLookupColumn(MsCrmEntityLookupColumn oldColumn)
		{
			_entity = oldColumn.Entity;
			_entityName = oldColumn.EntityName;
			_organisation = oldColumn.Organisation;
            _attribute = oldColumn.Attribute;
            _attributeType = oldColumn.AttributeType;

			Name = oldColumn.Name;
			
			_fields = new List<MsCrmEntityLookupField>();
			foreach( MsCrmEntityLookupField field in oldColumn.Fields)
			{
				MsCrmEntityLookupField newField = new MsCrmEntityLookupField
				{
					ColumnBase = field.ColumnBase,
					ColumnName  = field.ColumnName,
					EntityAttribute = field.EntityAttribute,
					RowValue = field.RowValue,
					Operator = field.Operator
				};
				_fields.Add( newField );
			}
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// Clears the binding source first so repeated calls do not stack duplicates, then adds the
		/// conditions ordered by RowValue.
		/// </summary>
		public virtual void FillFieldSource(BindingSource bindingSource)
		{
			bindingSource.Clear();
			
			foreach( MsCrmEntityLookupField field in from o in _fields orderby o.RowValue select o)
			{
				bindingSource.Add(field);
			}
		}

		// Plugin Interface
		public override string GetColumnUrl()
		{
			return "../../MsCrm/MsCrmEntityLookupColumn/" + Id;
		}

		public override string GetColumnImageClass()
		{
			return "fa fa-table";
		}

		// Plugin interface
		public override ColumnBase CopyColumn()
		{
			// The scalar settings and a copy of each lookup condition are carried over.
			return new MsCrmEntityLookupColumn(this);
		}

		// Plugin interface
        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
		{
			// Works on a clone so that filling RowValue for one row leaves this configured column
			// unchanged for the next row.
			MsCrmEntityLookupColumn column = new MsCrmEntityLookupColumn(this)
			{
				Attribute = parameter.TechnicalName,
                AttributeType = parameter.TypeString
			};

			// Map rolling fields into the column.
			try
			{
				foreach (MsCrmEntityLookupField field in column.Fields)
				{
					// Resolves the referenced column again on every call and stores it on the
					// clone's condition.
					field.ColumnBase = Map.FindColumnByName(field.ColumnName);

					// Source columns are read straight from the current row by name. Other
					// columns, such as calculated ones, are looked up in processingValues by key,
					// taking the first match. If neither applies, the RowValue copied from the
					// configuration is kept. Example: ColumnName "CUSTNO" as a data source column
					// with row value 1001 gives RowValue "1001".
					if (field.ColumnBase != null && field.ColumnBase is DataSourceColumn)
					{
						field.RowValue = parameterRow[field.ColumnName].ToString();
					}
					else if (processingValues.Any(t => t.Key == field.ColumnName))
					{
						field.RowValue = processingValues.First(t => t.Key == field.ColumnName).Value.ToString();
					}
				}

				return column;
			}
			catch (Exception ex)
			{
				// Wraps any failure with the parameter name; only the inner message text is kept.
				throw new Exception(string.Format("Failed to set column {0} to an entity lookup column : {1}", parameter.Name, ex.Message));
			}
		}

		public override void ValidateImportColumn()
		{
		}

		public override string ValidateColumnOrder()
		{
			// An empty result means the order is valid; otherwise it holds one message per
			// offending condition, concatenated.
			var validation = new StringBuilder();

			// Rolling Fields are not available until a rolling field is complete so check if any of those fields are set to rolling rolling fields and if they are give error.
			foreach (MsCrmEntityLookupField field in Fields)
			{
				// Underscores at either end of the stored name are trimmed before the lookup, and
				// the found column is stored on the condition.
				field.ColumnBase = Map.FindColumnByName(field.ColumnName.Trim('_'));

				// Example: this column at Sequence 3 referencing a column at Sequence 5 yields an
				// error, while a referenced column at Sequence 3 or lower passes.
				if (field.ColumnBase != null && field.ColumnBase.Sequence > Sequence)
				{
					validation.AppendFormat("Value of field '{0}' is invalid as it is not set until after this rolling column.", field.ColumnBase.Name);
				}
			}

			return validation.ToString();
		}

		#endregion
	}
	
}
