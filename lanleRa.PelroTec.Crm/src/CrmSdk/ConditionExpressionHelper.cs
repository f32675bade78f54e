namespace lanleRa.PelroTec.Crm.CrmSdk
{
    /// <summary>
    /// Wraps one ConditionExpression. The field is internal so other helpers in the assembly can
    /// read it.
    /// </summary>
    public class ConditionExpressionHelper
    {
        internal ConditionExpression _conditionExpression;

        /// <summary>
        /// Gets or sets the attribute name of the condition.
        /// </summary>
        /// <value>The name of the attribute.</value>
        public string AttributeName
        {
            get { return _conditionExpression.AttributeName; }
            set { _conditionExpression.AttributeName = value; }
        }

        /// <summary>
        /// Gets or sets the operator of the condition.
        /// </summary>
        /// <value>The condition operator.</value>
        public ConditionOperator ConditionOperator
        {
            get { return _conditionExpression.Operator; }
            set { _conditionExpression.Operator = value; }
        }

        /// <summary>
        /// Gets the values of the condition.
        /// </summary>
        /// <value>The values.</value>
        public object[] Values
        {
            // Values has no setter, and only the constructors assign it.
            get { return _conditionExpression.Values; }
        }

        /// <summary>
        /// Creates the a helper for the ConditionExpression class.
        /// </summary>
        public ConditionExpressionHelper()
        {
            _conditionExpression = new ConditionExpression();
        }

        public ConditionExpressionHelper(string attributeName, ConditionOperator conditionOperator)
            : this()
        {
            _conditionExpression.AttributeName = attributeName;
            _conditionExpression.Operator = conditionOperator;
        }

        public ConditionExpressionHelper(string attributeName, ConditionOperator conditionOperator, object value)
            : this(attributeName, conditionOperator)
        {
            // A single value is stored as a one-element array, which the fetch XML writer turns
            // into a value attribute rather than value elements.
            _conditionExpression.Values = new object[] { value };
        }

        public ConditionExpressionHelper(string attributeName, ConditionOperator conditionOperator, object[] values)
            : this(attributeName, conditionOperator)
        {
            // The array reference is kept as given, so later changes to its elements show in the
            // condition. A null array leaves Values null.
            _conditionExpression.Values = values;
        }
    }
}
