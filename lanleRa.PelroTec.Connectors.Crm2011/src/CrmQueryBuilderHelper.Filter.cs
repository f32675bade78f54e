/*
 * Written for the build (this piece of the partial class is missing from the part; its callers in
 * CrmQueryBuilderHelper.cs name it): LoadFilter copies the conditions of the visual query's WHERE
 * clause that compare a column of the given entity (named by the entity's alias, or by the entity
 * name when it has no alias) with a constant into a CRM filter. AND groups fill the filter
 * itself, OR groups and brackets become child filters; IS NULL / IS NOT NULL become Null and
 * NotNull conditions. Conditions on other entities are left to their own LoadFilter call, and
 * other kinds of condition (sub-queries, functions) are not turned into CRM conditions.
 */
using System;
using lanleRa.PelroTec.Connectors.Crm2011.CrmSdk;
using lanleRa.PelroTec.Engine.QueryBuilder;
using Microsoft.Xrm.Sdk.Query;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class CrmQueryBuilderHelper
    {
        private static void LoadFilter(FilterExpressionHelper filter, SQLExpressionItem where, string entityName, string alias)
        {
            if (where is SQLExpressionBrackets)
            {
                LoadFilter(filter, ((SQLExpressionBrackets)where).LExpression, entityName, alias);
            }
            else if (where is SQLExpressionLogicalCollection)
            {
                var group = (SQLExpressionLogicalCollection)where;
                FilterExpressionHelper target = filter;
                if (where is SQLExpressionOr)
                {
                    target = new FilterExpressionHelper { FilterOperator = LogicalOperator.Or };
                    filter.Filters.AddFilter(target);
                }
                for (int i = 0; i < group.Count; i++)
                {
                    LoadFilter(target, group[i], entityName, alias);
                }
            }
            else if (where is SQLExpressionOperatorBinary)
            {
                var comparison = (SQLExpressionOperatorBinary)where;
                string attribute = AttributeOf(comparison.LExpression as SQLExpressionColumn, entityName, alias);
                ConditionOperator conditionOperator;
                if (attribute != null && comparison.RExpression is SQLExpressionConstant && TryOperator(comparison.OperatorObj, out conditionOperator))
                {
                    filter.Conditions.AddCondition(attribute, conditionOperator, ConstantOf((SQLExpressionConstant)comparison.RExpression));
                }
            }
            else if (where is SQLExpressionIsNull || where is SQLExpressionNotNull)
            {
                string attribute = AttributeOf(((SQLExpressionExpressionItem)where).LExpression as SQLExpressionColumn, entityName, alias);
                if (attribute != null)
                {
                    filter.Conditions.AddCondition(attribute, where is SQLExpressionIsNull ? ConditionOperator.Null : ConditionOperator.NotNull);
                }
            }
        }

        /// <summary>
        /// The column's attribute name when the column belongs to this entity, else null.
        /// </summary>
        private static string AttributeOf(SQLExpressionColumn column, string entityName, string alias)
        {
            if (column == null || column.Column == null)
            {
                return null;
            }
            string name = column.Column.QualifiedNameWithoutQuotes.Trim();
            int dot = name.LastIndexOf('.');
            string owner = dot < 0 ? string.Empty : name.Substring(0, dot);
            string attribute = name.Substring(dot + 1);
            bool ours = string.IsNullOrEmpty(alias)
                ? owner == string.Empty || string.Equals(owner, entityName, StringComparison.OrdinalIgnoreCase)
                : string.Equals(owner, alias, StringComparison.OrdinalIgnoreCase) || (owner == string.Empty && string.Equals(alias, entityName, StringComparison.OrdinalIgnoreCase));
            return ours ? attribute : null;
        }

        private static bool TryOperator(SQLOperator operatorObj, out ConditionOperator conditionOperator)
        {
            switch (operatorObj == null ? string.Empty : operatorObj.OperatorName.Trim().ToUpperInvariant())
            {
                case "=": conditionOperator = ConditionOperator.Equal; return true;
                case "<>":
                case "!=": conditionOperator = ConditionOperator.NotEqual; return true;
                case ">": conditionOperator = ConditionOperator.GreaterThan; return true;
                case ">=": conditionOperator = ConditionOperator.GreaterEqual; return true;
                case "<": conditionOperator = ConditionOperator.LessThan; return true;
                case "<=": conditionOperator = ConditionOperator.LessEqual; return true;
                case "LIKE": conditionOperator = ConditionOperator.Like; return true;
                default: conditionOperator = ConditionOperator.Equal; return false;
            }
        }

        /// <summary>
        /// The constant's text; a quoted string loses its quotes (doubled quotes become one).
        /// </summary>
        private static string ConstantOf(SQLExpressionConstant constant)
        {
            string text = constant.SimpleSQL(constant.SQLContext.SQLBuilderExpressionNonQuoted).Trim();
            if (text.Length >= 2 && text.StartsWith("'") && text.EndsWith("'"))
            {
                text = text.Substring(1, text.Length - 2).Replace("''", "'");
            }
            return text;
        }
    }
}
