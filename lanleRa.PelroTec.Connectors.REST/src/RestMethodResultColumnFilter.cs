/*
 * Describes one rule for choosing a list element from a method result: a JSON path read from the
 * element, an operator, and a value resolved against the current row. Each rule is a persisted
 * entity that refers back to the column owning it.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    [DataContract]
    public class RestMethodResultColumnFilter : EntityBase
    {
        Guid _id;
        string _selectToken;
        string _selectOperator;
        string _selectValue;
        RestMethodResultColumn _column;

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }       

        [DataMember]
        public virtual string SelectToken
        {
            get { return _selectToken; }
            set { _selectToken = value; }
        }

        [DataMember]
        public virtual string SelectValue
        {
            get { return _selectValue; }
            set { _selectValue = value; }
        }       

        [DataMember]
        public virtual string FilterOperator
        {
            get { return _selectOperator; }
            set { _selectOperator = value; }
        }

        [DataMember]
        public virtual RestMethodResultColumn RestMethodResultColumn
        {
            get { return _column; }
            set { _column = value; }
        }

        /// <summary>
        /// Links the new rule to its owning column; the parameterless constructor leaves the link
        /// unset.
        /// </summary>
        public RestMethodResultColumnFilter(RestMethodResultColumn column)
        {
            _column = column;
        }

        public RestMethodResultColumnFilter()
        {
        }

        /// <summary>
        /// New rules default to equality with empty path and value, so they fail CheckRequired
        /// until both are filled.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _selectToken = string.Empty;
            _selectValue = string.Empty;
            _selectOperator = "=";
        }        

        /// <summary>
        /// The operator is not checked. Any value other than "=" or "!=" makes the rule never match
        /// at run time.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_selectToken) && !string.IsNullOrEmpty(_selectValue);
        }        
    }
}
