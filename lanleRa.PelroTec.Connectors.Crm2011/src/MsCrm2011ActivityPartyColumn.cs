/*
 * Resolves an activity-party column for one mapped row and returns a copy whose party fields hold
 * the resolved values. Each party field carries an entity part and a column part. Each part is
 * either literal text or, with a leading underscore, a reference to another column of the map. A
 * referenced column's value comes from the source row if it is a data-source column, from
 * processingValues if another column has already produced it, or from evaluating that column on
 * demand. The on-demand case only runs when the column's sequence is not after this one.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
	#region References

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Runtime.Serialization;

	using lanleRa.PelroTec.Engine;
	using lanleRa.PelroTec.Engine.Entities;
	using lanleRa.PelroTec.RemoteLoader;

	using Microsoft.Xrm.Sdk;
	using Microsoft.Xrm.Sdk.Client;

	#endregion References

	/// <summary>
	/// Microsoft Dynamics CRM Party Column
	/// </summary>
	[Serializable]
	[DataContract]
	[Column("Activity Party", true, 8, "fa fa-table", "../../MsCrm/MsCrmActivityPartyColumn")]
	public class MsCrm2011ActivityPartyColumn : ColumnBase
	{
		#region variables

		//relations
		[DataMember]
		public virtual IList<MsCrm2011ActivityPartyField> ActivityPartyFields
		{
			get { return _activityFields; }
			set { _activityFields = value; }
		}

		//relations
		private IList<MsCrm2011ActivityPartyField> _activityFields = new List<MsCrm2011ActivityPartyField>();

		string _attribute;
		[DataMember]
		public virtual string Attribute
		{
			get { return _attribute; }
			set { _attribute = value; }
		}
		string _attributeType;
		[DataMember]
		public virtual string AttributeType
		{
			get { return _attributeType; }
			set { _attributeType = value; }
		}
		#endregion 

		#region constructors

		/// <summary>
		/// Specialized constructor for use only by NHibernate.
		/// </summary>
		public MsCrm2011ActivityPartyColumn(Map map)
			: base(map)
		{
			//do not use this constructor.
			//used by inherited entities
		}
		/// <summary>
		/// Default Constructor for the MsCrm2011ActivityPartyColumn object
		/// </summary>
		public MsCrm2011ActivityPartyColumn()
		{
		
		}
		#endregion constructors

		#region Code

		/// <summary>
		/// Method to handle the setup of variables for a class derrived from a Column.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			//initialize the party field list as empty
			_activityFields = new List<MsCrm2011ActivityPartyField>();
			base.HandleDerivedSetup();
		}

		/// <summary>
		/// Validate that this Column can be used for group or not.
		/// </summary>
		/// <returns></returns>
		public override bool AllowGroupBy
		{
			get
			{
				// Activity-party columns can never be used for grouping.
				return false;
			}
		}

		/// <summary>
		/// copy column
		/// </summary>
		/// <returns></returns>
		public override ColumnBase  CopyColumn()
		{
			// The copy carries only the party fields, each re-parented to the new column;
			// Attribute and AttributeType start unset and are filled in by GetColumnValue.
			MsCrm2011ActivityPartyColumn column = new MsCrm2011ActivityPartyColumn();
			foreach (MsCrm2011ActivityPartyField t in ActivityPartyFields)
			{
				column.ActivityPartyFields.Add(new MsCrm2011ActivityPartyField(column) { ColumnName=t.ColumnName, ColumnValue=t.ColumnValue, EntityName=t.EntityName, EntityValue=t.EntityValue });
			}

			return column;
		}

		/// <summary>
		/// Resolve the activity party values for the given parameter.
		/// </summary>
		/// <returns></returns>
		public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
		{
			// Resolution writes into this copy, so the configured fields keep their unresolved
			// values and can be resolved again for the next row.
			MsCrm2011ActivityPartyColumn partyColumn = CopyColumn() as MsCrm2011ActivityPartyColumn;
			partyColumn.Attribute = parameter.TechnicalName;
			partyColumn.AttributeType = parameter.TypeString;
			
			using (IEnumerator<MsCrm2011ActivityPartyField> e = partyColumn.ActivityPartyFields.GetEnumerator())
			{
				while (e.MoveNext())
				{
					MsCrm2011ActivityPartyField row = e.Current;
					// The entity part is resolved only when it is blank or null, so a value stored
					// on the field is kept as is.
					if (string.IsNullOrEmpty(row.EntityValue))
					{
						// A leading underscore names another map column; for example "_Owner"
						// refers to column "Owner" and is looked up without the underscore. Text
						// without the underscore is used literally.
						if (row.EntityName.StartsWith("_"))
						{
							ColumnBase cbase = Map.Columns.First(t => t.Name == row.EntityName.Substring(1));
							if (cbase != null && cbase is DataSourceColumn)
							{
								// Reads the cell of the source row whose name matches the
								// referenced column, as text.
								row.EntityValue = parameterRow[row.EntityName.Substring(1)].ToString();
							}
							else if (processingValues.Any(t => t.Key == row.EntityName.Substring(1)))
							{
								row.EntityValue = processingValues.First(t => t.Key == row.EntityName.Substring(1)).Value.ToString();
							}
							else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == row.EntityName.Substring(1)))
							{
								cbase = Map.Columns.First(t => t.Name == row.EntityName.Substring(1));
								if (cbase != null && cbase.Sequence <= this.Sequence && !(cbase is MsCrm2011EntityLookupColumn))
								{
									cbase.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
									if (processingValues.Any(t => t.Key == row.EntityName.Substring(1)))
									{
										row.EntityValue = processingValues.First(t => t.Key == row.EntityName.Substring(1)).Value.ToString();
									}
								}
							}
							else
							{
								// A parameter on this map line already uses the referenced column,
								// so the underscored name itself is kept as the value.
								row.EntityValue = row.EntityName;
							}
						}
						else
						{
							row.EntityValue = row.EntityName;
						}
					}
					// The column part is resolved only while null, the field constructor's
					// default. A column name without an underscore leaves it null.
					if (row.ColumnValue == null)
					{
						if (row.ColumnName.StartsWith("_"))
						{
							ColumnBase cbase = Map.Columns.First(t => t.Name == row.ColumnName.Substring(1));
							if (cbase != null && cbase is DataSourceColumn)
							{
								row.ColumnValue = parameterRow[row.ColumnName.Substring(1)].ToString();
							}
							else if (processingValues.Any(t => t.Key == row.ColumnName.Substring(1)))
							{
								row.ColumnValue = processingValues.First(t => t.Key == row.ColumnName.Substring(1)).Value;
							}
							else if (cbase is MsCrm2011EntityLookupColumn)
							{
								// A reference to an entity lookup column resolves to an empty
								// string instead of being evaluated.
								row.ColumnValue = string.Empty;
							}
							else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == row.ColumnName.Substring(1)))
							{
								cbase = Map.Columns.First(t => t.Name == row.ColumnName.Substring(1));
								// On-demand evaluation here excludes entity reference columns, not
								// entity lookup columns.
								if (cbase != null && cbase.Sequence <= this.Sequence && !(cbase is MsCrm2011EntityReferenceColumn))
								{
									cbase.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
									if (processingValues.Any(t => t.Key == row.ColumnName.Substring(1)))
									{
										row.ColumnValue = processingValues.First(t => t.Key == row.ColumnName.Substring(1)).Value;
									}
								}
							}
							else
							{
								row.ColumnValue = row.ColumnName;
							}
						}
					}
				}
			}
			// The caller receives the whole resolved column copy, not a single scalar value.
			return partyColumn;



		}
		/// <summary>
		/// Validate the Import Column.
		/// </summary>
		public override void ValidateImportColumn()
		{
			//no validation is done at this point
		}

		/// <summary>
		/// Validate the sequencing of the Column List
		/// </summary>
		/// <returns></returns>
		public override string ValidateColumnOrder()
		{
			return string.Empty;
		}

		/// <summary>
		/// Return the URL used in the admin interface to edit this object.
		/// </summary>
		/// <returns>URL Path</returns>
		public override string GetColumnUrl()
		{
			// Appends the column Id to the edit path so the admin page opens this instance.
			return "../../MsCrm/MsCrmActivityPartyColumn/" + Id;
		}

		/// <summary>
		/// Return the css class used to display an image next to the column
		/// </summary>
		/// <returns></returns>
		public override string GetColumnImageClass()
		{
			return "fa fa-table";
		}
		#endregion

	}
}
