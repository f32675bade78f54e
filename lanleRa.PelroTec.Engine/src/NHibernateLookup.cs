/*
 * Builds lookup rows from persisted entities. It uses a supplied object list, or, when that list
 * is null or empty, every entity of the given type loaded with a "from" query. Each configured
 * column is filled by reading the same-named public property through reflection and storing it as
 * a string. When a sort column is given, the rows are copied in sorted order into an empty table
 * with the same columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    public class NHibernateLookup : LookupOption
    {
        /// <summary>
        /// _type is joined into the query text through its ToString, so it must render as a mapped
        /// entity name.
        /// </summary>
        public object _type;
        public string _id;
        public IList<object> _objects;

        public object Type
        {
            get { return _type; }
        }

        public string Id
        {
            get { return _id; }
        }

        public IList<object> Objects
        {
            get { return _objects; }
        }

        public NHibernateLookup(object type, string windowTitle, string listTitle, List<ReturnToTextBoxOption> returnToOptions, List<ColumnOption> columnOptions, string sortByColumn = null)
            : base(windowTitle, listTitle, returnToOptions, columnOptions, sortByColumn)
        {
            _type = type;
        }

        public NHibernateLookup(object type, IList<object> objects, string windowTitle, string listTitle, List<ReturnToTextBoxOption> returnToOptions, List<ColumnOption> columnOptions, string sortByColumn = null)
            : base(windowTitle, listTitle, returnToOptions, columnOptions, sortByColumn)
        {
            _type = type;
            _objects = objects;
        }


        public override DataTable GetData()
        {
            DataTable newTable = new DataTable();
            DataTable outputTable = new DataTable();

            IList<object> loadedObjects;

            // An empty list is treated the same as null, so passing no objects loads every entity
            // of the type.
            if (_objects != null && _objects.Count != 0)
            {
                loadedObjects = _objects;
            }
            else
            {
                loadedObjects = EntityBase.GetByQuery<object>("from " + _type);
            }

            foreach (ColumnOption options in _columnOptions)
            {
                DataColumn dc = new DataColumn();
                dc.Caption = options.ColumnDescription;
                dc.ColumnName = options.ColumnName;
                dc.DefaultValue = options.ColumnName;
                newTable.Columns.Add(dc);
            }

            // Copied before any rows are added, so outputTable starts with the columns only and
            // later receives just the sorted rows.
            outputTable = newTable.Copy();

            foreach (object loadedObject in loadedObjects)
            {
                Object[] dtRow = new Object[_columnOptions.Count];
                int index = 0;
                foreach (ColumnOption options in _columnOptions)
                {
                     // Each ColumnName must name a public property that is non-null on every
                     // object, or GetData throws. Values are stored as strings, so sorting is
                     // textual and "10" comes before "9".
                     dtRow[index] = loadedObject.GetType().GetProperty(options.ColumnName).GetValue(loadedObject, null).ToString();
                    index++;
                }
                newTable.Rows.Add(dtRow);
            }

            if (!string.IsNullOrEmpty(_sortByColumn))
            {
                // An empty filter selects every row, and _sortByColumn is a DataTable sort
                // expression such as "Name DESC".
                foreach (DataRow dr in newTable.Select(string.Empty, _sortByColumn))
                {
                    outputTable.Rows.Add(dr.ItemArray);
                }

                return outputTable;
            }
            else
            {
                return newTable;
            }

        }
    }
}
