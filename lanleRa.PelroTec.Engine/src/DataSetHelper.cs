/*
 * Written for the build: grouping and distinct selects over a DataTable, as DestinationBase uses
 * them to build master rows and grouped line rows. A field list is a comma list of items, each a
 * column name ("DOC") or an aggregate with an alias ("Sum(QTY) QTY"); the functions are First,
 * Last, Sum, Min, Max, Count and Avg. Rows passing the row filter are sorted by the group-by
 * columns and each run of equal group-by values gives one result row. A plain column takes the
 * group's first value. (The engine's FieldInfo class has the same four fields but stays out of
 * the build, since its name would hide System.Reflection.FieldInfo in the query builder.)
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace lanleRa.PelroTec.Engine
{
    public class DataSetHelper
    {
        private class FieldInfo
        {
            public string FieldName;
            public string FieldAlias;
            public string Aggregate;
        }

        /// <summary>
        /// Returns a new table named tableName with one row per group of sourceTable's rows that
        /// pass rowFilter, grouped by the comma list groupBy (an empty list makes one group).
        /// </summary>
        public DataTable SelectGroupByInto(string tableName, DataTable sourceTable, string fieldList, string rowFilter, string groupBy)
        {
            var fields = ParseFieldList(sourceTable, fieldList);
            var groupFields = ParseFieldList(sourceTable, groupBy);

            var result = new DataTable(tableName);
            foreach (var field in fields)
            {
                var sourceColumn = sourceTable.Columns[field.FieldName];
                if (sourceColumn == null)
                    throw new ArgumentException(string.Format("Column '{0}' does not belong to table {1}.", field.FieldName, sourceTable.TableName));
                Type type = sourceColumn.DataType;
                if (field.Aggregate == "count")
                    type = typeof(int);
                else if (field.Aggregate == "avg")
                    type = typeof(decimal);
                result.Columns.Add(field.FieldAlias, type);
            }

            var sort = string.Join(",", groupFields.ConvertAll(f => "[" + f.FieldName + "]").ToArray());
            DataRow[] rows = sourceTable.Select(rowFilter, sort);

            int start = 0;
            for (int i = 1; i <= rows.Length; i++)
            {
                if (i < rows.Length && SameGroup(rows[start], rows[i], groupFields))
                    continue;
                AddGroupRow(result, fields, rows, start, i);
                start = i;
            }
            return result;
        }

        /// <summary>
        /// Returns a new table with the distinct non-null values of one column, in sorted order.
        /// </summary>
        public DataTable SelectDistinct(string tableName, DataTable sourceTable, string fieldName)
        {
            var result = new DataTable(tableName);
            result.Columns.Add(fieldName, sourceTable.Columns[fieldName].DataType);
            object last = null;
            foreach (DataRow row in sourceTable.Select(string.Empty, "[" + fieldName + "]"))
            {
                var value = row[fieldName];
                if (value == DBNull.Value || (last != null && last.Equals(value)))
                    continue;
                last = value;
                result.Rows.Add(value);
            }
            return result;
        }

        private static List<FieldInfo> ParseFieldList(DataTable sourceTable, string fieldList)
        {
            var fields = new List<FieldInfo>();
            if (string.IsNullOrEmpty(fieldList))
                return fields;
            foreach (var part in fieldList.Split(','))
            {
                var item = part.Trim();
                if (item.Length == 0)
                    continue;
                var field = new FieldInfo();
                int open = item.IndexOf('(');
                int close = item.LastIndexOf(')');
                if (open > 0 && close > open)
                {
                    field.Aggregate = item.Substring(0, open).Trim().ToLowerInvariant();
                    field.FieldName = item.Substring(open + 1, close - open - 1).Trim();
                    field.FieldAlias = item.Substring(close + 1).Trim();
                }
                else if (sourceTable.Columns.Contains(item) || item.IndexOf(' ') < 0)
                {
                    field.FieldName = item;
                }
                else
                {
                    int space = item.LastIndexOf(' ');
                    field.FieldName = item.Substring(0, space).Trim();
                    field.FieldAlias = item.Substring(space + 1).Trim();
                }
                if (string.IsNullOrEmpty(field.FieldAlias))
                    field.FieldAlias = field.FieldName;
                fields.Add(field);
            }
            return fields;
        }

        private static bool SameGroup(DataRow a, DataRow b, List<FieldInfo> groupFields)
        {
            foreach (var field in groupFields)
            {
                if (!object.Equals(a[field.FieldName], b[field.FieldName]))
                    return false;
            }
            return true;
        }

        private static void AddGroupRow(DataTable result, List<FieldInfo> fields, DataRow[] rows, int start, int end)
        {
            if (end <= start)
                return;
            var newRow = result.NewRow();
            foreach (var field in fields)
            {
                var column = result.Columns[field.FieldAlias];
                newRow[column] = Aggregate(field, column.DataType, rows, start, end);
            }
            result.Rows.Add(newRow);
        }

        private static object Aggregate(FieldInfo field, Type type, DataRow[] rows, int start, int end)
        {
            switch (field.Aggregate)
            {
                case "last":
                    return rows[end - 1][field.FieldName];
                case "count":
                    int count = 0;
                    for (int i = start; i < end; i++)
                        if (rows[i][field.FieldName] != DBNull.Value)
                            count++;
                    return count;
                case "sum":
                case "avg":
                    decimal sum = 0;
                    int values = 0;
                    for (int i = start; i < end; i++)
                    {
                        var value = rows[i][field.FieldName];
                        if (value == DBNull.Value)
                            continue;
                        sum += Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                        values++;
                    }
                    if (field.Aggregate == "avg")
                        return values == 0 ? (object)DBNull.Value : sum / values;
                    return Convert.ChangeType(sum, type, CultureInfo.InvariantCulture);
                case "min":
                case "max":
                    object best = DBNull.Value;
                    for (int i = start; i < end; i++)
                    {
                        var value = rows[i][field.FieldName];
                        if (value == DBNull.Value)
                            continue;
                        int compare = best == DBNull.Value ? 0 : ((IComparable)value).CompareTo(best);
                        if (best == DBNull.Value || (field.Aggregate == "min" ? compare < 0 : compare > 0))
                            best = value;
                    }
                    return best;
                default:
                    return rows[start][field.FieldName];
            }
        }
    }
}
