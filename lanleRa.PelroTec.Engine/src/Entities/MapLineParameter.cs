/*
 * Describes one parameter of a map line: its number, technical name and value, display name,
 * required flags and the column setting bound to it, serialized through DataMember properties.
 * Valid checks the required binding only when the map's destination asks for it, and records a
 * message in Error. ProcessingOrder places the parameter in line processing, using either its own
 * Number or the bound column's sequence.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Helpers;

namespace lanleRa.PelroTec.Engine.Entities
{
    [DataContract]
    public class MapLineParameter : EntityBase
    {
        #region attributes

        private MapLine _mapLine;
        private long _number;
        private string _technicalName;
        private string _technicalValue;
        private string _name;
        /// <summary>
        /// Null means no source column is bound; Valid and several derived properties branch on
        /// this.
        /// </summary>
        private ColumnSetting _columnSetting;
        private bool _isRequired;
        private string _error;
        private string _typeString;
        private Guid _id;
        private bool _requiredOrder;
        #endregion attributes

        #region constructors

        /// <summary>
        /// Attaches the parameter to its line up front, which CheckRequired needs.
        /// </summary>
        public MapLineParameter(MapLine mapLine)
            : base()
        {
            this._mapLine = mapLine;
        }

        public MapLineParameter()
            : base()
        {
        }

        #endregion constructors

        #region methods

        public override bool CheckRequired()
        {
            // Requires an owning line plus non-empty display and technical names; number, value
            // and column setting are optional.
            if (this._mapLine == null || string.IsNullOrEmpty(this._name) || string.IsNullOrEmpty(this._technicalName))
            {
                return false;
            }
            return true;
        }

        public override void HandleDerivedSetup()
        {
            // Resets scalar fields only; the line, column setting, id and IsRequired keep their
            // values.
            this._number = 0;
            this._technicalName = string.Empty;
            this._technicalValue = string.Empty;
            this._typeString = string.Empty;
            this._name = string.Empty;
            this._error = string.Empty;
            this._requiredOrder = false;
        }

        public virtual bool Valid(MapLine mapLine)
        {
            // Destinations that do not implement required checks accept every parameter and leave
            // Error unchanged.
            if (!mapLine.Map.Destination.ImplementCheckRequired)
                return true;
            // Fails only for a required parameter with no bound column. The error text comes from
            // the message helper with the parameter's name inserted.
            if (this._isRequired && this._columnSetting == null)
            {
                this._error = MessageHelper.GetMessage(44, this._name);
                return false;
            }
            return true;
        }

        #endregion methods

        #region properties

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual MapLine MapLine
        {
            get { return _mapLine; }
            set { _mapLine = value; }
        }

        [DataMember]
        public virtual string TypeString
        {
            get { return _typeString; }
            set { _typeString = value; }
        }

        [DataMember]
        public virtual long Number
        {
            get { return _number; }
            set { _number = value; }
        }

        [DataMember]
        public virtual string TechnicalName
        {
            get { return _technicalName; }
            set { _technicalName = value; }
        }

        [DataMember]
        public virtual string TechnicalValue
        {
            get { return _technicalValue; }
            set { _technicalValue = value; }
        }

        [DataMember]
        public virtual string Name
        {
            get { return _name; }
            // Trimmed on set, so assigning null throws.
            set { _name = value.Trim(); }
        }

        [DataMember]
        public virtual bool RequiredOrder
        {
            get { return _requiredOrder; }
            set { _requiredOrder = value; }
        }

        [DataMember]
        public virtual ColumnSetting ColumnSetting
        {
            get { return _columnSetting; }
            set { _columnSetting = value; }
        }

        public virtual long ProcessingOrder
        {
            get
            {
                // With RequiredOrder set, the parameter's own Number decides: Number 3 gives 3
                // whatever column is bound.
                if (RequiredOrder)
                    return Convert.ToInt64(Number);
                else
                {
                    // Otherwise an unbound parameter sorts as 0, and a bound one takes its
                    // column's Sequence, so a column with Sequence 7 gives 7.
                    if (this.ColumnSetting == null)
                        return 0;
                    return this.ColumnSetting.Column.Sequence;
                }

            }
            // The empty setter accepts and discards any assignment; the value is always derived.
            set { }
        }
        public virtual string ColumnSettingColumnName
        {
            get
            {
                if (this._columnSetting != null)
                {
                    return this._columnSetting.ColumnName;
                }
                return string.Empty;
            }
            set { }
        }

        /// <summary>
        /// Runtime type of the bound column, or DataSourceColumn when none is bound.
        /// </summary>
        public virtual Type ColumnSettingColumnType
        {
            get
            {
                if (this._columnSetting != null)
                {
                    return this._columnSetting.Column.GetType();
                }
                return typeof(DataSourceColumn);
            }
            set { }
        }

        public virtual string Error
        {
            get { return _error; }
            // Trimmed on set, so assigning null throws; Valid fills it through the message helper.
            set { _error = value.Trim(); }
        }

        [DataMember]
        public virtual bool IsRequired
        {
            get { return this._isRequired; }
            set { this._isRequired = value; }
        }

        #endregion properties
    }
}
