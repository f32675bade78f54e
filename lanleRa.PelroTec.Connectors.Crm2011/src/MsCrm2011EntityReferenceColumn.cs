/*
 * Defines a map column that yields an EntityReference, the SDK type naming a CRM record by logical
 * name and id. EntityName and Reference each hold either a literal value or, when prefixed with an
 * underscore, the name of another map column. That column's value is read from the source row,
 * from values already calculated in this row, or by evaluating the column on demand. The finished
 * reference is added to the shared processingValues list under this column's name, which is how
 * later columns, including lookup columns, pick it up. ValidateColumnOrder checks at design time
 * that the referenced id column comes no later than this one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Xrm.Sdk;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// The 12, the icon class and the page path repeat the values returned by ImageIndex,
    /// GetColumnImageClass and GetColumnUrl, so keep them in step.
    /// </summary>
    [ColumnAttribute("Entity Reference", true, 12, "fa fa-table", "../../MsCrm/MsCrmEntityReferenceColumn")]
    [Serializable]
    [DataContract]
    public class MsCrm2011EntityReferenceColumn : ColumnBase
    {
        #region Private Variables
        private string _entityName;
        private string _reference;
        /// <summary>
        /// EntityValue, ReferenceValue, TechnicalName and TechnicalValue carry no DataMember, so
        /// the data contract serializer does not save them; only EntityName and Reference persist.
        /// </summary>
        private string _entityValue;
        private string _referenceValue;
        private string _technicalName;
        private string _technicalValue;
        #endregion

        #region Properties
        [DataMember]
        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        [DataMember]
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

        public string EntityValue
        {
            get { return _entityValue; }
            set { _entityValue = value; }
        }

        public string ReferenceValue
        {
            get { return _referenceValue; }
            set { _referenceValue = value; }
        }

        public string TechnicalName
        {
            get { return _technicalName; }
            set { _technicalName = value; }
        }

        public string TechnicalValue
        {
            get { return _technicalValue; }
            set { _technicalValue = value; }
        }
        #endregion

        #region Constructor
        public MsCrm2011EntityReferenceColumn(Map map) : base(map)
        {
            _reference = string.Empty;
            _entityName = string.Empty;
        }
        public MsCrm2011EntityReferenceColumn()
        {
            _reference = string.Empty;
            _entityName = string.Empty;
        }
        /// <summary>
        /// Keeps the name and both settings, resets EntityValue and ReferenceValue to empty
        /// strings, and leaves TechnicalName and TechnicalValue null.
        /// </summary>
        public MsCrm2011EntityReferenceColumn(MsCrm2011EntityReferenceColumn oldColumn)
        {
            Name = oldColumn.Name;
            _reference = oldColumn.Reference;
            _entityName = oldColumn.EntityName;
            _entityValue = string.Empty;
            _referenceValue = string.Empty;
        }
        #endregion

        #region overrides
        public override bool AllowGroupBy
        {
            get { return true; }
        }
        /// <summary>
        /// Determines whether this clean column check required.
        /// </summary>
        /// <returns>False when the entity or reference name is empty.</returns>
        public override bool CheckRequired()
        {
            // GetColumnValue would fail on an empty Reference, because the Guid string constructor
            // throws on an empty string, so the check reports false here before deferring to the
            // base check.
            if (string.IsNullOrEmpty(_entityName) || string.IsNullOrEmpty(_reference))
            {
                return false;
            }
            return base.CheckRequired();
        }
        /// <summary>
        /// This will be used to determine which image to show in the map editor.
        /// We are using font awesome for this.
        /// </summary>
        public override int ImageIndex
        {
            get { return 12; }
        }

        /// <summary>
        /// Gets the web URL.
        /// This will be used to determine which page should be loaded from the web client.
        /// </summary>
        /// <returns>The column URL.</returns>
        public override string GetColumnUrl()
        {
            return "../../MsCrm/MsCrmEntityReferenceColumn/" + Id;
        }

        /// <summary>
        /// Gets the column class.
        /// This will be used to determine the column in the web client.
        /// If we want to use fontawesome, we have to use "fa fa-" as a prefix. (Example : fa fa-table works)
        /// </summary>
        /// <returns>The column image class.</returns>
        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        /// <summary>
        /// Handles the derived setup.
        /// Here we will reset certain properties of the value (for custom controls, for example).
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Clears both settings before the base setup runs, so EntityName and Reference must be
            // set again, and CheckRequired reports false until they are.
            _entityName = string.Empty;
            _reference = string.Empty;
            base.HandleDerivedSetup();
        }
        #endregion
        /// <summary>
        /// Copies the column.
        /// </summary>
        /// <returns>lanleRa.Engine.ColumnBase.</returns>
        public override ColumnBase CopyColumn()
        {
            // Copies only the persisted settings; the run-time values start unset.
            return new MsCrm2011EntityReferenceColumn { Name = Name, EntityName = EntityName, Reference = Reference };
        }

        /// <summary>
        /// Get's the current value of the column.
        /// </summary>
        /// <param name="parameter">Processing parameter.</param>
        /// <param name="parameterRow">The current parameter row being processed. </param>
        /// <param name="executer">The remote executer.</param>
        /// <returns>ColumnBase.</returns>
        /// <exception cref="Exception">Thrown when a processing error occurs.</exception>
        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer,
            IList<KeyValuePair<string, object>> processingValues,string tenantName)
        {
            try
            {
                new MsCrm2011EntityReferenceColumn(parameter.ColumnSetting.Column as MsCrm2011EntityReferenceColumn);
                // A new EntityReference starts with a null LogicalName and an empty Guid id;
                // either one stays that way if its underscore-prefixed source column yields
                // nothing.
                var value = new EntityReference();
                // An underscore prefix marks a column name: "_EntityType" reads column EntityType,
                // while "account" is used as the logical name as is. Substring(1) drops only the
                // first underscore, whereas ValidateColumnOrder trims all leading and trailing
                // ones.
                if (EntityName.StartsWith("_"))
                {
                    var columnBase = this.Map.FindColumnByName(EntityName.Substring(1));
                    if (columnBase != null && columnBase is DataSourceColumn)
                    {
                        // The row is indexed by the column name itself, so the source table must
                        // contain a column of that exact name.
                        value.LogicalName = parameterRow[EntityName.Substring(1)].ToString();
                    }
                    else if (processingValues.Any(t => t.Key == EntityName.Substring(1)))
                    {
                        value.LogicalName = processingValues.First(t => t.Key == EntityName.Substring(1)).Value.ToString();
                    }
                    else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == EntityName.Substring(1)))
                    {
                        // First throws if no map column has that name, and the error is rewrapped
                        // below. Unlike the lookup column, a column of equal sequence is also
                        // evaluated. Its value is read back only if that column recorded one in
                        // processingValues.
                        columnBase = this.Map.Columns.First(t => t.Name == EntityName.Substring(1));
                        if (columnBase.Sequence <= this.Sequence)
                        {
                            columnBase.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                            if (processingValues.Any(t => t.Key == EntityName.Substring(1)))
                            {
                                value.LogicalName = processingValues.First(t => t.Key == EntityName.Substring(1)).Value.ToString();
                            }
                        }
                    }
                }
                else
                {
                    value.LogicalName = EntityName;
                }

                // Follows the same pattern as EntityName, but every value, mapped or literal,
                // passes through the Guid string constructor, which throws FormatException for
                // text that is not a GUID, such as "42".
                if (Reference.StartsWith("_"))
                {
                    var columnBase = this.Map.FindColumnByName(Reference.Substring(1));
                    if (columnBase != null && columnBase is DataSourceColumn)
                    {
                        value.Id = new Guid(parameterRow[Reference.Substring(1)].ToString());
                    }
                    else if (processingValues.Any(t => t.Key == Reference.Substring(1)))
                    {
                        value.Id = new Guid(processingValues.First(t => t.Key == Reference.Substring(1)).Value.ToString());
                    }
                    else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == Reference.Substring(1)))
                    {
                        columnBase = this.Map.Columns.First(t => t.Name == Reference.Substring(1));
                        if (columnBase.Sequence <= this.Sequence)
                        {
                            columnBase.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                            if (processingValues.Any(t => t.Key == Reference.Substring(1)))
                            {
                                value.Id = new Guid(processingValues.First(t => t.Key == Reference.Substring(1)).Value.ToString());
                            }
                        }
                    }
                }
                else
                {
                    value.Id = new Guid(this.Reference);
                }

                // Adds the result only when no entry with this name exists yet, so a value
                // recorded earlier for this name is kept rather than replaced, while this call
                // still returns the freshly built reference.
                if (processingValues.All(t => t.Key != this.Name))
                {
                    processingValues.Add(new KeyValuePair<string, object>(this.Name, value));
                }

                return value;
            }
            catch (Exception ex)
            {
                // Only the original message is kept, prefixed with the parameter name; the
                // original exception type and stack trace are lost.
                throw new Exception(string.Format("Failed to set column {0} to an entity reference column : {1}", parameter.Name, ex.Message));
            }
        }
        /// <summary>
        /// Validates the import column.
        /// </summary>
        public override void ValidateImportColumn()
        {
            
        }
        /// <summary>
        /// Validates the column order.
        /// </summary>
        /// <returns>Empty if no errors, error message otherwise.</returns>
        public override string ValidateColumnOrder()
        {
            var sb = new System.Text.StringBuilder();
            // Only Reference is checked, after trimming underscores from both ends. A name that
            // matches no column yields no message. For example, Reference "_Id"
            // pointing at a column at sequence 5, checked from this column at sequence 3, yields
            // one message.
            var linkedColumn = this.Map.Columns.FirstOrDefault(t => t.Name == Reference.Trim('_'));
            if (linkedColumn != null && linkedColumn.Sequence > this.Sequence)
            {
                sb.AppendFormat("Value of field '{0}' is invalid as it is not set until after this rolling column.", linkedColumn.Name);
            }
            return sb.ToString();
        }
    }

}
