/*
 * Abstract root for all data sources: it holds the query string and defines the build, schema and
 * query-builder members that each source implements. It also finds types by reflection.
 * CreateMapDataSource builds the concrete source named by a map. GetSetupFormAll builds the
 * matching setup form from a UI assembly. GetRunableTypes lists the direct bulk and change source
 * types, as full names that CreateMapDataSource can resolve again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Base data source
    /// </summary>
    public abstract class DataSource : EntityBase
    {
        private string _queryString;

        #region Properties

        public String QueryString
        {
            get { return this._queryString; }
            set
            {
                // QueryStringCustomLogic runs only on a real change, so setting the same value
                // twice fires the hook once. HandleDerivedSetup writes the field directly and
                // never fires it.
                if (this._queryString != value)
                {
                    this._queryString = value;
                    this.QueryStringCustomLogic();
                }
            }
        }

        #endregion

        /// <summary>
        /// Base constructor
        /// </summary>
        public DataSource(DataHelper connection, Int32 languageID)
            : base(connection, languageID)
        {
        }

        public DataSource()
            : base()
        {
        }


        public override void HandleDerivedSetup()
        {
            this._queryString = String.Empty;
        }

        /// <summary>
        /// Factory method to create the part of connector data engine that we need based on what the user
        /// picked when creating a new connector
        /// </summary>
        /// <param name="map">Map</param>
        /// <returns>Data engine object</returns>
        public static DataSource CreateMapDataSource(Map map)
        {
            // Type.GetType returns null for an unknown name, and that null is passed back to the
            // caller. A full name without an assembly resolves only for types in this engine
            // assembly or the core library.
            Type type = Type.GetType(map.DataSourceType);
            if (type == null) return null;

            Type[] types = new Type[] { typeof(Map), typeof(DataHelper), typeof(Int32) };
            object[] objs = new object[] { map, map.Connection, map.LanguageID };

            // The type must declare a public constructor taking exactly (Map, DataHelper, Int32),
            // as ODBCDataSource does, with the map's own connection and language passed through.
            ConstructorInfo ci = type.GetConstructor(types);
            return ci.Invoke(objs) as DataSource;
            
        }

        public Form GetSetupFormAll(Assembly uiAssembly, Boolean allowCreateNew)
        {
            // Setup forms are found by name, e.g. ODBCDataSource maps to
            // lanleRa.PelroTec.UI.FormODBCDataSource. That form must take (its source type,
            // Boolean).
            Type type = uiAssembly.GetType("lanleRa.PelroTec.UI.Form" + this.GetType().Name);

            Type[] types = new Type[] { this.GetType(), typeof(Boolean) };
            object[] objs = new object[] { this, (object)allowCreateNew };

            // The lookup matches the runtime type exactly, so each form needs a constructor taking
            // that concrete source type, not a base type.
            ConstructorInfo ci = type.GetConstructor(types);
            return ci.Invoke(objs) as Form;

        }

        public abstract bool BuildData(out DataTable table);
        public abstract bool BuildDataPreview(out DataTable table, int previewCount);
        public abstract bool BuildSchema(out DataTable table, string queryString);
        public abstract void QueryStringCustomLogic();
        public abstract void SetQueryBuilder(lanleRa.PelroTec.QueryBuilder.QueryBuilder queryBuilder);
        public abstract Boolean ValidateQueryString();
        public abstract String HandleDefaultQueryString();

        /// <summary>
        /// Builds a one-column table of full type names. Only types whose immediate base is
        /// ChangeDataSource or BulkDataSource are included, so a class deriving from
        /// ODBCDataSource, for example, would not be listed.
        /// </summary>
        public static DataTable GetRunableTypes()
        {
            var assm = Assembly.GetAssembly(typeof(DataSource));
            var desired = new List<Type>();
            const string col = "Type";
            DataRow row;
            var returnVal = new DataTable();
            returnVal.Columns.Add(col);            
            foreach (var t in assm.GetTypes())
            {
                if (t.BaseType == typeof(ChangeDataSource) || t.BaseType == typeof(BulkDataSource))
                {
                    if (t != typeof(SmartListDataSource)) //remove these catch-alls
                    {
                        desired.Add(t);
                    }
                }
            }
            foreach (var t in desired)
            {
                row = returnVal.NewRow();
                // FullName carries the namespace but no assembly. CreateMapDataSource can still
                // resolve it because these types live in the same assembly as that method.
                row[col] = t.FullName;
                returnVal.Rows.Add(row);
            }
            return returnVal;

        }
    }
}
