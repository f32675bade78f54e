/*
 * Reads lists, prompts and keys for extender forms and windows through one DataHelper, and maps
 * ExtenderTypes values to display names, table names and field names. The list queries write SQL
 * into the helper's Execute property, call FillDataSet, and sort the first result table by its
 * name column with RoutineHelper. On any exception they return an empty DataTable instead of
 * throwing. Every query overwrites the helper's Execute text, so calls on one instance, or on
 * others sharing that DataHelper, must not interleave.
 */
using System;

using System.Data;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Pairs a text box with a source column position, both fixed at construction and exposed
    /// read-only.
    /// </summary>
    public class ReturnToTextBoxOption
    {
        private System.Windows.Forms.TextBox _returnToTextBox;
        private int _sourceColumnToReturnPostition;

        public System.Windows.Forms.TextBox ReturnToTextBox
        {
            get { return _returnToTextBox; }
        }

        public int SourceColumnToReturnPostition
        {
            get { return _sourceColumnToReturnPostition; }
        }

        public ReturnToTextBoxOption(System.Windows.Forms.TextBox returnToTextBox, int sourceColumnToReturnPostition)
        {
            _returnToTextBox = returnToTextBox;
            _sourceColumnToReturnPostition = sourceColumnToReturnPostition;
        }
    }

    public class ExtenderHelper
    {
        /// <summary>
        /// Supplied by the caller and kept for the object's life; after any query method it still
        /// holds the last statement run here.
        /// </summary>
        private DataHelper _helper;

        public ExtenderHelper(DataHelper helper)
        {
            _helper = helper;
        }

        /// <summary>
        /// Supported search Types
        /// </summary>
        public enum ExtenderSearchTypes
        {
            /// <summary>
            /// Adds no filter, so every form or window whose view exists is listed.
            /// </summary>
            ViewExists = 1,
            /// <summary>
            /// Keeps only IDs that also appear in SC20100 as Extender_ID with the Extender_Type
            /// matching the method.
            /// </summary>
            ViewAndRecordExists = 2,
            /// <summary>
            /// Keeps only IDs with no SC20100 row of the matching Extender_Type.
            /// </summary>
            ViewExistWithNoRecord = 3
        }

        /// <summary>
        /// Supported Extender Types
        /// </summary>
        public enum ExtenderTypes
        {
            /// <summary>
            /// These numbers serve both as SC20100 Extender_Type and as the number in view names,
            /// e.g. Window gives 'SC_1_', Form 'SC_2_', DetailForm 'SC_26_', DetailWindow 'SC_36_';
            /// LinkedForm is not handled by the static lookups below, which return an empty string
            /// for 29.
            /// </summary>
            Window = 1,
            Form = 2,
            DetailForm = 26,
            DetailWindow = 36,
            LinkedForm = 29
        }

        /// <summary>
        /// Returns a DataTable with the Extender Forms
        /// </summary>
        /// <param name="type">Search Type</param>
        public DataTable GetExtenderForms(ExtenderSearchTypes type)
        {
            DataTable retVal = null;

            try
            {
                DataSet ds = new DataSet();

                // The join condition never uses sysobjects columns. It keeps each EXT40300 row
                // whose view name, 'SC_2_' plus the ID with all spaces removed, exists as a view
                // of type 'V'. Each kept row repeats once per sysobjects row, and distinct
                // collapses the repeats. For example, ID 'MY FORM ' must match a view named
                // SC_2_MYFORM.
                _helper.Execute = "select distinct Extender_Form_ID as FormID, Extender_Form_Name as FormName from sysobjects ";
                _helper.Execute += "inner join EXT40300 on 'SC_2_' + replace(rtrim(Extender_Form_ID), ' ','') in ";
                _helper.Execute += "(select name from sysobjects where type = 'V') ";

                // At most one of these two branches appends a where clause, and ViewExists appends
                // none; the trailing space keeps the text valid if more is appended.
                if (type == ExtenderSearchTypes.ViewAndRecordExists)
                    _helper.Execute += "where Extender_Form_ID in (select Extender_ID from SC20100 where Extender_Type = " +
                                       Convert.ToInt32(ExtenderTypes.Form) + ") ";

                if (type == ExtenderSearchTypes.ViewExistWithNoRecord)
                    _helper.Execute += "where Extender_Form_ID not in (select Extender_ID from SC20100 where Extender_Type = " +
                                       Convert.ToInt32(ExtenderTypes.Form) + ") ";

                ds = _helper.FillDataSet();

                // Tables[0] throws when the result has no table; the catch turns that, like any
                // query failure, into a DataTable with no columns and no rows.
                retVal = ds.Tables[0];
                RoutineHelper.SortDataTable(retVal, "FormName");
            }
            catch
            {
                retVal = new DataTable();
            }

            return retVal;
        }

        /// <summary>
        /// Returns a DataTable with the Extender Detail Forms
        /// </summary>
        /// <param name="type">Search Type</param>
        public DataTable GetExtenderDetailForms(ExtenderSearchTypes type)
        {
            DataTable retVal = null;

            try
            {
                DataSet ds = new DataSet();

                _helper.Execute = "select distinct Extender_Form_ID as FormID, Extender_Form_Name as FormName from sysobjects ";
                // Same shape as the form list, but detail forms come from EXT43100 and their view
                // names use the prefix 'SC_26_'.
                _helper.Execute += "inner join EXT43100 on 'SC_26_' + replace(rtrim(Extender_Form_ID), ' ','') in ";
                _helper.Execute += "(select name from sysobjects where type = 'V') ";

                if (type == ExtenderSearchTypes.ViewAndRecordExists)
                    _helper.Execute += "where Extender_Form_ID in (select Extender_ID from SC20100 where Extender_Type = " +
                                       Convert.ToInt32(ExtenderTypes.DetailForm) + ") ";

                if (type == ExtenderSearchTypes.ViewExistWithNoRecord)
                    _helper.Execute += "where Extender_Form_ID not in (select Extender_ID from SC20100 where Extender_Type = " +
                                       Convert.ToInt32(ExtenderTypes.DetailForm) + ") ";

                ds = _helper.FillDataSet();

                retVal = ds.Tables[0];
                RoutineHelper.SortDataTable(retVal, "FormName");
            }
            catch
            {
                retVal = new DataTable();
            }

            return retVal;
        }

        /// <summary>
        /// Returns a DataTable with the Extender Detail Windows
        /// </summary>
        /// <param name="type">Search Type</param>
        public DataTable GetExtenderDetailWindows(ExtenderSearchTypes type)
        {
            DataTable retVal = null;

            try
            {
                DataSet ds = new DataSet();

                _helper.Execute = "select distinct PT_Window_ID as WindowID,PT_Window_Description as WindowName from sysobjects ";
                // Detail windows come from EXT40150 keyed by PT_Window_ID, their views use the
                // prefix 'SC_36_', and results are sorted by WindowName instead of FormName.
                _helper.Execute += "inner join EXT40150 on 'SC_36_' + replace(rtrim(PT_Window_ID), ' ','') in ";
                _helper.Execute += "(select name from sysobjects where type = 'V') ";

                if (type == ExtenderSearchTypes.ViewAndRecordExists)
                    _helper.Execute += "where PT_Window_ID in (select Extender_ID from SC20100 where Extender_Type = " +
                                       Convert.ToInt32(ExtenderTypes.DetailWindow) + ")";

                if (type == ExtenderSearchTypes.ViewExistWithNoRecord)
                    _helper.Execute += "where PT_Window_ID not in (select Extender_ID from SC20100 where Extender_Type = " +
                                       Convert.ToInt32(ExtenderTypes.DetailWindow) + ")";

                ds = _helper.FillDataSet();

                retVal = ds.Tables[0];
                RoutineHelper.SortDataTable(retVal, "WindowName");
            }
            catch
            {
                retVal = new DataTable();
            }

            return retVal;
        }

        /// <summary>
        /// Returns a DataTable with the Extender Linked Forms
        /// </summary>
        public DataTable GetExtenderLinkedForms()
        {
            DataTable retVal = null;

            try
            {
                DataSet ds = new DataSet();

                // Linked forms skip the view check and take no search type: every EXT43300 row is
                // returned, and distinct is not applied.
                _helper.Execute = "select Extender_Form_ID as FormID, Extender_Form_Name as FormName from EXT43300" ;
                
                ds = _helper.FillDataSet();

                retVal = ds.Tables[0];
                RoutineHelper.SortDataTable(retVal, "FormName");
            }
            catch
            {
                retVal = new DataTable();
            }

            return retVal;
        }
        /// <summary>
        /// Returns a DataTable with the Extender Windows
        /// </summary>
        /// <param name="type">Search Type</param>
        public DataTable GetExtenderWindows(ExtenderSearchTypes type)
        {
            DataTable retVal = null;

            try
            {
                DataSet ds = new DataSet();

                _helper.Execute = "select distinct PT_Window_ID as WindowID,PT_Window_Description as WindowName from sysobjects ";
                // Windows come from EXT40100 with view prefix 'SC_1_', filtered against SC20100
                // with Extender_Type 1.
                _helper.Execute += "inner join EXT40100 on 'SC_1_' + replace(rtrim(PT_Window_ID), ' ','') in ";
                _helper.Execute += "(select name from sysobjects where type = 'V') ";

                if (type == ExtenderSearchTypes.ViewAndRecordExists)
                    _helper.Execute += "where PT_Window_ID in (select Extender_ID from SC20100 where Extender_Type = " +
                                       Convert.ToInt32(ExtenderTypes.Window) + ")";

                if (type == ExtenderSearchTypes.ViewExistWithNoRecord)
                    _helper.Execute += "where PT_Window_ID not in (select Extender_ID from SC20100 where Extender_Type = " +
                                       Convert.ToInt32(ExtenderTypes.Window) + ")";

                ds = _helper.FillDataSet();

                retVal = ds.Tables[0];
                RoutineHelper.SortDataTable(retVal, "WindowName");
            }
            catch
            {
                retVal = new DataTable();
            }

            return retVal;
        }

        /// <summary>
        /// Returns a DataTable with the Extender Types
        /// </summary>
        public DataTable GetExtenderTypes()
        {
            // Built in memory with no database call. The four rows repeat what GetExtenderTypeName
            // and GetExtenderTableName return, so the three must be changed together, and
            // LinkedForm has no row.
            DataTable retVal = new DataTable();

            retVal.Columns.Add(new DataColumn("Type", typeof(string)));
            retVal.Columns.Add(new DataColumn("Value", typeof(int)));
            retVal.Columns.Add(new DataColumn("TableTechnicalName", typeof(string)));

            // Rows are added first and then filled by index, so row order here is the order the
            // types appear below.
            retVal.Rows.Add(retVal.NewRow());
            retVal.Rows.Add(retVal.NewRow());
            retVal.Rows.Add(retVal.NewRow());
            retVal.Rows.Add(retVal.NewRow());          

            retVal.Rows[0][0] = "Window";
            retVal.Rows[0][1] = (int)ExtenderHelper.ExtenderTypes.Window;
            retVal.Rows[0][2] = "EXT00100";

            retVal.Rows[1][0] = "Form";
            retVal.Rows[1][1] = (int)ExtenderHelper.ExtenderTypes.Form;
            retVal.Rows[1][2] = "EXT00200";

            retVal.Rows[2][0] = "Detail Form";
            retVal.Rows[2][1] = (int)ExtenderHelper.ExtenderTypes.DetailForm;
            retVal.Rows[2][2] = "EXT00700";

            retVal.Rows[3][0] = "Detail Window";
            retVal.Rows[3][1] = (int)ExtenderHelper.ExtenderTypes.DetailWindow;
            retVal.Rows[3][2] = "EXT00185";

            return retVal;
        }

        public static string FormatViewName(short type, string id)
        {
            // Builds the same view name the list queries rebuild in SQL, e.g. type 26 and id ' AB
            // C ' give 'SC_26_ABC'; a null id throws.
            return "SC_" + type.ToString() + "_" + id.Trim().Replace(" ","");
        }
        
        /// <summary>
        /// Returns the Extender Type Name
        /// </summary>
        /// <param name="type">Extender Type Value</param>
        /// <returns>Extender Type Name</returns>
        public static string GetExtenderTypeName(int type)
        {
            // The values are distinct, so at most one check matches; any other number, including
            // 29 for LinkedForm, yields an empty string.
            string retVal = string.Empty;

            if (type == (int)ExtenderTypes.Window)
                retVal = "Window";

            if (type == (int)ExtenderTypes.Form)
                retVal = "Form";

            if (type == (int)ExtenderTypes.DetailForm)
                retVal = "Detail Form";

            if (type == (int)ExtenderTypes.DetailWindow)
                retVal = "Detail Window";

            return retVal;
        }

        /// <summary>
        /// Returns the Extender Table Name
        /// </summary>
        /// <param name="type">Extender Type Value</param>
        /// <returns>Extender Table Name</returns>
        public static string GetExtenderTableName(int type)
        {
            // Same pattern as GetExtenderTypeName; an unmatched type gives an empty string, and a
            // SQL statement built from that would have no table name.
            string retVal = string.Empty;

            if (type == (int)ExtenderTypes.Window)
                retVal = "EXT00100";

            if (type == (int)ExtenderTypes.Form)
                retVal = "EXT00200";

            if (type == (int)ExtenderTypes.DetailForm)
                retVal = "EXT00700";

            if (type == (int)ExtenderTypes.DetailWindow)
                retVal = "EXT00185";

            return retVal;
        }

        /// <summary>
        /// Returns the Extender Field Name
        /// </summary>
        /// <param name="type">Extender Type Value</param>
        /// <returns>Extender Field Name</returns>
        public static string GetExtenderFieldName(int type)
        {
            // Forms and detail forms share one field name, windows and detail windows another; any
            // other type gives an empty string.
            string retVal = string.Empty;

            if (type == (int)ExtenderTypes.Form || type == (int)ExtenderTypes.DetailForm)
                retVal = "UD_Form_Field_ID";

            if (type == (int)ExtenderTypes.Window || type == (int)ExtenderTypes.DetailWindow)
                retVal = "PT_UD_Key";

            return retVal;
        }
        
        /// <summary>
        /// Returns the Extender Form or Window ID Field Name
        /// </summary>
        /// <param name="type">Extender Type Value</param>
        /// <returns>Extender Form or Window ID Field Name</returns>
        public static string GetExtenderFormFieldName(int type)
        {
            // Paired with GetExtenderFieldName: the same two groups of types, here giving the
            // column that holds the form or window ID.
            string retVal = string.Empty;

            if (type == (int)ExtenderTypes.Form || type == (int)ExtenderTypes.DetailForm)
                retVal = "Extender_Form_ID";

            if (type == (int)ExtenderTypes.Window || type == (int)ExtenderTypes.DetailWindow)
                retVal = "PT_Window_ID";

            return retVal;
        }
        
        /// <summary>
        /// Return View ID
        /// </summary>
        /// <param name="type">Extender Type</param>
        /// <param name="id">Extender Dex ID</param>
        /// <returns>View ID</returns>
        public string GetExtenderViewID(int type, string id)
        {
            DataSet ds = new DataSet();
            // Only Form and DetailForm set Execute here; single quotes in the id are doubled so
            // the id stays one SQL string literal.
            if (type == (int)ExtenderTypes.Form)
            _helper.Execute = "select Extender_Form_ID_Prompt as FormPrompt from EXT40300 where Extender_Form_ID = '" + id.Trim().Replace("'", "''") + "'";

             if (type == (int)ExtenderTypes.DetailForm)
            _helper.Execute = "select Extender_Form_ID_Prompt as FormPrompt from EXT43100 where Extender_Form_ID = '" + id.Trim().Replace("'", "''") + "'";

             if (type == (int)ExtenderTypes.DetailForm || type == (int)ExtenderTypes.Form)
            {
            string retVal = string.Empty;     
            // Unlike the list methods, this one has no catch, so query failures reach the caller.
            ds = _helper.FillDataSet();
            if(ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // Only the first row's prompt is used; no row gives an empty string.
                retVal = dr["FormPrompt"].ToString().Trim();
            }

                return retVal.Trim();
            }

            // Every other type, windows included, is answered by GetExtenderWindowKey, which
            // returns an empty string for types it does not handle.
            return GetExtenderWindowKey(type, id);

        }

        /// <summary>
        /// Returns the Key for a Window
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>Key</returns>
        public string GetExtenderWindowKey(int type, string id)
        {
            string retVal = string.Empty;

            DataSet ds = new DataSet();
            // Detail windows read field names from EXT40151 and windows from EXT40101, both sorted
            // alphabetically; any other type returns the empty string before a query runs.
            if (type == (int)ExtenderTypes.DetailWindow)
            _helper.Execute = "select Long_Field_Name from EXT40151 where PT_Window_ID = '" + id.Trim().Replace("'", "''") + "' ORDER BY Long_Field_Name";
            else if (type == (int)ExtenderTypes.Window)
            _helper.Execute = "select FIELDNAM from EXT40101 where PT_Window_ID = '" + id.Trim().Replace("'", "''") + "' ORDER BY FIELDNAM";
            else
                return retVal;
            
            ds = _helper.FillDataSet();
            if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
            {
                foreach(DataRow dr in ds.Tables[0].Rows)
                {
                    // Each name is trimmed and followed by ', ', e.g. rows 'A' and 'B ' build 'A,
                    // B, ', and the last two characters are cut below to give 'A, B'.
                    retVal = retVal + dr[0].ToString().Trim() + ", ";
                }
                
            }

            // With no rows the string is still empty, and returning early keeps Substring from
            // getting a negative length.
            if (retVal.Length < 2)
                return retVal;

            return retVal.Substring(0, retVal.Length - 2);

        }


    }
}
