/*
 * Wraps one SDK condition, made of an attribute name, an operator and its values, so callers can
 * build it in one constructor call. The wrapped ConditionExpression is internal so the collection
 * can hand it straight to SDK code. The query builders instead read the name, operator and values
 * through the properties and make fresh conditions from them.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
	using System.Xml.Serialization;

	using Microsoft.Xrm.Sdk.Query;

    /// <summary>
    /// Represents the class for a new ConditionExpressionHelper
    /// </summary>
    public class ConditionExpressionHelper
	{
        /// <summary>
        /// Create an instance of ConflictExpressionhelper class
        /// </summary>
        public ConditionExpressionHelper()
		{
			// Every other constructor chains here, so the wrapped condition exists before any part
			// of it is set.
			_conditionExpression = new ConditionExpression();
		}

        /// <summary>
        /// Create an instance of ConflictExpressionhelper class with the inyected attributeName
        /// and the inyected attributeOperator
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="conditionOperator"></param>
        public ConditionExpressionHelper(string attributeName, ConditionOperator conditionOperator) : this()
		{
			_conditionExpression.AttributeName = attributeName;
			_conditionExpression.Operator = conditionOperator;
		}

        /// <summary>
        /// Create an instance of ConflictExpressionhelper class with the inyected attributeName
        /// and the inyected attributeOperator, and atribute value
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="conditionOperator"></param>
        /// <param name="value"></param>
        public ConditionExpressionHelper(string attributeName, ConditionOperator conditionOperator, object value)
			: this(attributeName, conditionOperator)
		{
			// Exactly one value is added, even when it is null or an array: an int[] argument
			// binds to this overload, because int[] does not convert to object[], and is stored as
			// a single value rather than several.
			_conditionExpression.Values.Add(value);
		}

        /// <summary>
        /// Create an instance of ConflictExpressionhelper class with the inyected attributeName, and 
        /// the inyected attributeOperator
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="conditionOperator"></param>
        /// <param name="values"></param>
        public ConditionExpressionHelper(string attributeName, ConditionOperator conditionOperator, object[] values)
			: this(attributeName, conditionOperator)
		{
			// A null array throws here; an empty one leaves the condition with no values, as
			// operators such as Null take none.
			foreach(object value in values)
			{
				_conditionExpression.Values.Add(value);
			}
		}

        /// <summary>
        /// Gets or sets the Atribute Name of the current Condition instance
        /// </summary>
        public string AttributeName
        {
            get { return _conditionExpression.AttributeName; }
            set { _conditionExpression.AttributeName = value; }
        }

        /// <summary>
        /// Gets or sets the condition operator of the current Condition instance
        /// </summary>
        public ConditionOperator ConditionOperator
        {
            get { return _conditionExpression.Operator; }
            set { _conditionExpression.Operator = value; }
        }

        /// <summary>
        /// Gets the atribute values
        /// </summary>
        public object[] Values
        {
            // Each read builds a new array from the condition's values, so writing into the result
            // does not change the condition.
            get { return _conditionExpression.Values.ToArray(); }
        }

		internal ConditionExpression _conditionExpression;
	}
}
