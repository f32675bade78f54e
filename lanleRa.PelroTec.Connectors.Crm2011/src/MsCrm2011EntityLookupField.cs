/*
 * Holds one match condition of an entity lookup column: the CRM attribute to compare, the map
 * column that supplies the value, and the comparison operator. RowValue is filled per row by the
 * lookup column's GetColumnValue. It is the only stored setting left out of the data contract, so
 * it is not saved with the map.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [Serializable]
    [DataContract]
    public class MsCrm2011EntityLookupField
    {
        #region Private Variables
        private string _entityAttribute;
        private string _columnName;
        private string _operator;
        private object _rowValue;
        private ColumnBase _columnBase;
        private MsCrm2011EntityLookupColumn _crmLookup;
        private Guid _id;
        #endregion

        #region Properties

        /// <summary>
        /// Written under the explicit data member name "Id"; it stays Guid.Empty unless set.
        /// </summary>
        [DataMember(Name = "Id")]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual MsCrm2011EntityLookupColumn MsCrm2011EntityLookupColumn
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
        #region Constructor
        /// <summary>
        /// Both constructors default the operator to "=" and the names to empty strings. Only this
        /// one sets the back reference to the owning lookup column, which otherwise stays null.
        /// </summary>
        public MsCrm2011EntityLookupField(MsCrm2011EntityLookupColumn crmLookup)
        {
            _entityAttribute = string.Empty;
            _columnName = string.Empty;
            _operator = "=";
            _crmLookup = crmLookup;
        }
        public MsCrm2011EntityLookupField()
        {
            _entityAttribute = string.Empty;
            _columnName = string.Empty;
            _operator = "=";
        } 
        #endregion
    }
}
