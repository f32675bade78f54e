/*
 * Holds one criterion of a multi lookup: the CRM attribute to filter on, the map column that
 * supplies the value, and a comparison operator stored as text. When the lookup column builds its
 * query, it reads GetOperator to turn that text into a ConditionOperator and uses the attribute
 * and the column's value in the condition.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.Xrm.Sdk.Query;
using lanleRa.PelroTec.Engine;
using Microsoft.Xrm.Sdk;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [Serializable, DataContract]
    public class MsCrm2011LookupField : EntityBase
    {

        Guid _id;
        string _attribute;
        string _columnName;
        /// <summary>
        /// Set by the lookup column's ValidateColumnOrder to the column found for ColumnName.
        /// </summary>
        ColumnBase _columnBase;
        string _operator;
        /// <summary>
        /// Has no DataMember, so it is not serialized. The lookup column copies it between siblings
        /// and uses it as the sort key in FillFieldSource.
        /// </summary>
        object _rowValue;
        MsCrm2011LookupColumn _lookupColumn;

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual MsCrm2011LookupColumn MsCrm2011LookupColumn
        {
            get { return _lookupColumn; }
            set { _lookupColumn = value; }
        }

        [DataMember]
        public virtual string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        [DataMember]
        public virtual string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        /// <summary>
        /// Only the five listed symbols have their own mapping. Any other text, including null,
        /// "!=" or "=&gt;", becomes NotEqual.
        /// </summary>
        public ConditionOperator GetOperator
        {
            get
            {
                switch (_operator)
                {
                    case "=":
                        return ConditionOperator.Equal;
                    case ">=":
                        return ConditionOperator.GreaterEqual;
                    case ">":
                        return ConditionOperator.GreaterThan;
                    case "<=":
                        return ConditionOperator.LessEqual;
                    case "<":
                        return ConditionOperator.LessThan;
                    default:
                        return ConditionOperator.NotEqual;
                }
            }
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

        public MsCrm2011LookupField(MsCrm2011LookupColumn crmLookup)
        {
            _attribute = string.Empty;
            _columnName = string.Empty;
            // The default "=" maps to ConditionOperator.Equal.
            _operator = "=";
            _lookupColumn = crmLookup;
        }
        /// <summary>
        /// This constructor leaves the owning lookup column null.
        /// </summary>
        public MsCrm2011LookupField() : base()
        {
            _attribute = string.Empty;
            _columnName = string.Empty;
            _operator = "=";
        }

        public override void HandleDerivedSetup()
        {
            
        }

        /// <summary>
        /// Always reports the criterion as complete.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
    }
}
