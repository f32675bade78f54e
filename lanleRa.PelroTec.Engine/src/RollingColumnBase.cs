/*
 * Base for columns that produce running numbers. A subclass computes the next value in
 * HandleIncrement, and Increment stores it, writes it to this column's row and copies it to a
 * linked global RollingColumn. GetColumnValue advances the number only while
 * IncrementRollingColumn is set and clears the flag afterwards, so other reads return the stored
 * NextNumber unchanged. Validate checks the name only when the rolling column is in use, then
 * defers to HandleValidate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract(IsReference = true)]
    public abstract class RollingColumnBase : ColumnBase
    {
        #region Private Members

        private bool _rollingColumnUsed;
        private string _nextNumber;
        private bool _updateGlobalVariable;

        private bool _incrementRollingColumn;
        private string _description;

        #endregion

        #region Properties

        [DataMember]
        public virtual bool RollingColumnUsed
        {
            get { return _rollingColumnUsed; }
            set { _rollingColumnUsed = value; }
        }

        [DataMember]
        public virtual string NextNumber
        {
            get { return _nextNumber; }
            set { _nextNumber = value; }
        }

        [DataMember]
        public virtual bool UpdateGlobalVariable
        {
            get { return _updateGlobalVariable; }
            set { _updateGlobalVariable = value; }
        }

        /// <summary>
        /// Not a DataMember, so serialization does not carry it. When true, the next GetColumnValue
        /// advances the number.
        /// </summary>
        public virtual bool IncrementRollingColumn
        {
            get { return _incrementRollingColumn; }
            set { _incrementRollingColumn = value; }
        }

        [DataMember]
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        #endregion

        #region Constructor

        public RollingColumnBase() { }

        public RollingColumnBase(Map map) : base(map) { }

        #endregion

        public abstract bool UsesDocumentData { get; }

        /// <summary>
        /// Validates the Rolling Column settings
        /// </summary>
        /// <returns>True or False depending on the validation.</returns>
        public bool Validate()
        {
            // A rolling column not in use always passes. One in use needs a non-empty name that
            // IsColumnNameUsed does not report.
            if (this._rollingColumnUsed)
            {
                if (base.Name == String.Empty)
                {
                    return false;
                }
                if (this.Map.IsColumnNameUsed(base.Name))
                {
                    return false;
                }
                else
                {
                    return this.HandleValidate();
                }
            }
            return true; 
        }

        public abstract bool HandleValidate();

        /// <summary>
        /// Returns true on success. Every failure throws, so callers never receive false.
        /// </summary>
        public virtual bool Increment(DataRow parameterRow, IList<KeyValuePair<string, Object>> processingValues, MapLineParameter parameter, IRemoteInterface executer, string tenantName)
        {
            bool result = true;
            try
            {
                // A subclass signals failure by returning the text err. An exception also counts
                // as failure and is first logged with the map Id.
                this._nextNumber = this.HandleIncrement(parameterRow, processingValues, parameter, executer, tenantName);
                if (this._nextNumber == "err")
                {
                    result = false;
                }
            }
            catch (Exception exception)
            {
                EventLogHelper.Entry(this.Map.Id + ": " + exception.Message, EventLogEntryType.Error);
                result = false;
            }

            if (!result)
            {
                // Both failure paths log message 31 and throw with its text, so an original
                // exception message reaches only the event log.
                string errorMessage = MessageHelper.GetMessage(31);
                EventLogHelper.Entry(Map.Id + ": " + errorMessage, EventLogEntryType.Error);
                throw new Exception(errorMessage);
            }

            // Null becomes empty text, and single quotes are doubled before the value is placed in
            // the SQL literal.
            string escapedNextNumber = (this._nextNumber ?? string.Empty).Replace("'", "''");
            // Persists the new number on this column's own row, keyed by its Id.
            EntityBase.ExecuteSQLQuery("update RollingColumnBase set NextNumber = '" + escapedNextNumber + "' where RollingColumnBaseId = '" + this.Id + "'");
            // Copies the same number to the RollingColumn whose Id equals the Name of the
            // GlobalRollingColumn row with this Id. When nothing joins, no row changes.
            EntityBase.ExecuteSQLQuery("update RollingColumn set RollingColumn.NextNumber = '" + escapedNextNumber + "' from GlobalRollingColumn inner join ColumnBase on ColumnBase.ColumnBaseId = GlobalRollingColumnId inner join RollingColumn on RollingColumn.RollingColumnId = ColumnBase.Name where ColumnBaseId = '" + this.Id + "'");

            return result;
        }

        public abstract string HandleIncrement(DataRow parameterRow, IList<KeyValuePair<string, Object>> processingValues, MapLineParameter parameter, IRemoteInterface executer, string tenantName); 

        #region Overridden Methods

        public override bool AllowGroupBy
        {
            get { return false; }
        }

        public override void HandleDerivedSetup()
        {
            _rollingColumnUsed = false;
            _nextNumber = string.Empty;
            _updateGlobalVariable = false;
            _incrementRollingColumn = false;
            _description = string.Empty;
        }

        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, Object>> processingValues, string tenantName)
        {
            try
            {
                // The flag is cleared only after Increment returns, so a failed increment leaves
                // it set and the next read tries again.
                if (this.IncrementRollingColumn)
                {
                    this.Increment(parameterRow,processingValues, parameter, executer, tenantName);
                    this.IncrementRollingColumn = false;
                }
                return this.NextNumber;
            }
            catch (Exception exception)
            {
                // Wraps any failure in a message that names the parameter.
                throw new Exception(string.Format("Could not get next number for {0} : {1}", parameter.Name, exception.Message));
            }
        }

        public override bool Save()
        {
            // Turns a null or empty description into empty text before the base save.
            if (string.IsNullOrEmpty(this._description))
            {
                this._description = string.Empty;
            }
            return base.Save();
        }

        #endregion
    }
}
