/*
 * Reads the user-defined forms, detail forms, windows, detail windows and extra windows stored in
 * a company's SQL Server database, and turns them into lists, existence checks, key and prompt
 * names, and parameter descriptions for map lines. The constructor writes version-dependent table
 * names into static fields that every other member reads, static methods included, so an
 * ExtenderHelper must be constructed before the static lookups run. List methods run a query, can
 * filter the rows against saved real-time data sources through SyncExtenderIds, and then sort by
 * name. The Gp2013+ methods call stored procedures and return the single result row as an object
 * array. Parse2013ExtenderFields indexes that array through the static position tables to rename,
 * type and flag each map-line parameter, and Get2013ExtenderListOptions uses the column tables to
 * fetch list choices. Query failures are mostly swallowed and come back as empty tables, empty
 * arrays or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using System.Windows.Forms;
using StringBuilder = System.Text.StringBuilder;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Holds no per-instance data: every member shares the three static fields below. Most methods
    /// build T-SQL text with interCompanyId placed in front of the table names as a database.dbo
    /// prefix, and hand the result to GPQueryHelper.
    /// </summary>
    public class ExtenderHelper
    {
        /// <summary>
        /// Version that MsGpConnector.Instance reported at the most recent construction. It is
        /// compared with GpVersions.GP2013 throughout to choose between the older and newer table
        /// layouts, and it holds the enum's default value until a constructor has run.
        /// </summary>
        private static MsGpConnector.GpVersions _currentVersion;
        /// <summary>
        /// Form header table for the current version: EXT20200 from Gp2013 on and EXT40300 before.
        /// It stays null until the constructor has run.
        /// </summary>
        private static string _formTableName;
        /// <summary>
        /// Window header table for the current version, chosen the same way: EXT20100 from Gp2013
        /// on and EXT40100 before.
        /// </summary>
        private static string _windowTableName;

        /// <summary>
        /// Every construction overwrites the static fields, so all instances and all static methods
        /// see the version and table names of the most recently created helper.
        /// GetExtenderFormFieldNames also constructs one internally, which refreshes these fields
        /// as a side effect.
        /// </summary>
        public ExtenderHelper()
        {
            _currentVersion = MsGpConnector.Instance.GpVersion;
            // Any GpVersions value at or above Gp2013 takes the newer table, and every lower value
            // takes the older one.
            _formTableName = _currentVersion >= MsGpConnector.GpVersions.GP2013
                                  ? "EXT20200"
                                  : "EXT40300";
            _windowTableName = _currentVersion >= MsGpConnector.GpVersions.GP2013
                                   ? "EXT20100"
                                   : "EXT40100";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted T-SQL literal: O'Neil
        /// becomes O''Neil, which SQL Server reads back as O'Neil. A null input returns null, and
        /// string.Format and AppendFormat then render it as nothing between the quotes.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when the probe query on the E1REG table of the system database completes,
        /// and false when it throws, for example because the table is missing or the connection
        /// fails. The outcome depends only on whether the query throws.
        /// </summary>
        public static bool ExtenderInstalled()
        {
            try
            {
                DataTable regTable =
                    GPQueryHelper.ExecuteSqlDataTable(
                        string.Format("select top 1 * from {0}..E1REG where PRODID = 3107",
                                      MsGpConnector.Instance.DynamicsDbName), MsGpConnector.Instance.DynamicsDbName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lists forms from the version's form table whose ID, with trailing spaces trimmed and
        /// inner spaces removed, is also the name of a view in the same database. It then filters
        /// the rows against saved data sources and sorts them by FormName. The result has FormID
        /// and FormName columns.
        /// </summary>
        public DataTable GetExtenderForms(ExtenderEnums.ExtenderSearchTypes type, string interCompanyId)
        {
            DataTable returnTable = null;
            try
            {
                // Example: form ID 'SALES NOTES ' becomes 'SALESNOTES' and is kept only if a view
                // of that name exists. distinct keeps one row per form however many sysobjects
                // rows the join pairs it with.
                returnTable = GPQueryHelper.ExecuteSqlDataSet(

                    string.Format("select distinct rtrim(Extender_Form_ID) as FormID, rtrim(Extender_Form_Name) as FormName from {0}.dbo.sysobjects ", interCompanyId) +
                    string.Format("inner join {0}.dbo.{1} on replace(rtrim(Extender_Form_ID), ' ','') in ", interCompanyId, _formTableName) +
                     string.Format("(select name from {0}.dbo.sysobjects where type = 'V') ", interCompanyId), interCompanyId).Tables[0];


                // The value 2 is passed as extenderType and becomes part of each
                // ExtenderRealTimeDataSource built for comparison, so only saved sources created
                // with the same type value match. SyncExtenderIds reads column 0, which is FormID
                // here.
                SyncExtenderIds(type, interCompanyId, 2, returnTable);


                RoutineHelper.SortDataTable(returnTable, "FormName");

            }
            catch (Exception)
            {
                // On any failure callers get a DataTable with no columns at all, not an empty
                // FormID/FormName table, so code that reads those columns by name must check for
                // them or for zero rows first.
                returnTable = new DataTable();
            }
            return returnTable;
        }


        /// <summary>
        /// Unfiltered variant: every form in the version's form table, with no view check and no
        /// data-source filtering, sorted by FormName.
        /// </summary>
        public DataTable GetExtenderForms(string interCompanyId)
        {
            DataTable returnTable = null;
            try
            {
                returnTable = GPQueryHelper.ExecuteSqlDataSet(
                     string.Format("select distinct rtrim(Extender_Form_ID) as FormID, rtrim(Extender_Form_Name) as FormName from {0}.dbo.{1}"
                                                        , interCompanyId, _formTableName), interCompanyId).Tables[0];

                RoutineHelper.SortDataTable(returnTable, "FormName");

            }
            catch (Exception)
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Same view-backed listing as the typed GetExtenderForms, but read from EXT43100 whatever
        /// the version and filtered with extender type 26.
        /// </summary>
        public DataTable GetExtenderDetailForms(ExtenderEnums.ExtenderSearchTypes type, string interCompanyId)
        {
            DataTable returnTable = null;
            try
            {
                returnTable = GPQueryHelper.ExecuteSqlDataSet(
                     "select distinct rtrim(Extender_Form_ID) as FormID, rtrim(Extender_Form_Name) as FormName from " + interCompanyId + ".dbo.sysobjects " +
                     "inner join " + interCompanyId + ".dbo.EXT43100 on replace(rtrim(Extender_Form_ID), ' ','') in " +
                     "(select name from " + interCompanyId + ".dbo.sysobjects where type = 'V') "
                    , interCompanyId).Tables[0];

                SyncExtenderIds(type, interCompanyId, 26, returnTable);

                RoutineHelper.SortDataTable(returnTable, "FormName");

            }
            catch (Exception)
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }


        /// <summary>
        /// Lists forms flagged Add_Extender_Form_Detail = 1 in the version's form table. Unlike the
        /// typed overload it does not read EXT43100 and does not check for matching views.
        /// </summary>
        public DataTable GetExtenderDetailForms(string interCompanyId)
        {
            DataTable returnTable = null;
            try
            {
                returnTable = GPQueryHelper.ExecuteSqlDataSet(
                    string.Format("select distinct rtrim(Extender_Form_ID) as FormID, rtrim(Extender_Form_Name) as FormName from {0}.dbo.{1} ", 
                                        interCompanyId, _formTableName)
                                        + "where Add_Extender_Form_Detail = 1"
                                        , interCompanyId).Tables[0];

                RoutineHelper.SortDataTable(returnTable, "FormName");
            }
            catch (Exception)
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Lists windows from EXT40150 that have a view of the same space-stripped name. It returns
        /// WindowID and WindowName, filtered with extender type 36 and sorted by WindowName, and
        /// the table does not depend on the version.
        /// </summary>
        public DataTable GetExtenderDetailWindows(ExtenderEnums.ExtenderSearchTypes type, string interCompanyId)
        {
            DataTable returnTable = null;
            try
            {
                returnTable = GPQueryHelper.ExecuteSqlDataSet(
                                 "select distinct rtrim(PT_Window_ID) as WindowID,rtrim(PT_Window_Description) as WindowName from " + interCompanyId + ".dbo.sysobjects " +
                    "inner join " + interCompanyId + ".dbo.EXT40150 on replace(rtrim(PT_Window_ID), ' ','') in " +
                    "(select name from " + interCompanyId + ".dbo.sysobjects where type = 'V') "
                   , interCompanyId).Tables[0];

                SyncExtenderIds(type, interCompanyId, 36, returnTable);
                RoutineHelper.SortDataTable(returnTable, "WindowName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// View-backed window list whose table and columns follow the version: Extender_Window_ID
        /// and Extender_Window_Name in EXT20100 from Gp2013 on, and PT_Window_ID and
        /// PT_Window_Description in EXT40100 before. Both branches alias to WindowID and
        /// WindowName, so the filtering, which reads column 0, and the sort work the same for
        /// either layout.
        /// </summary>
        public DataTable GetExtenderWindows(ExtenderEnums.ExtenderSearchTypes type, string interCompanyId)
        {
            DataTable returnTable = null;
            try
            {
                string sql = string.Empty;

                if (_currentVersion >= MsGpConnector.GpVersions.GP2013)
                {
                    sql = string.Format("select distinct rtrim(Extender_Window_ID) as WindowID," +
                                        "rtrim(Extender_Window_Name) as WindowName from {0}.dbo.sysobjects ",
                                        interCompanyId);
                    sql += string.Format("inner join {0}.dbo.EXT20100 on replace(rtrim(Extender_Window_ID), ' ','') in ",
                                         interCompanyId);
                    sql += string.Format("(select name from {0}.dbo.sysobjects where type = 'V') ",
                                         interCompanyId);
                }
                else
                {
                    sql = string.Format("select distinct rtrim(PT_Window_ID) as WindowID,rtrim(PT_Window_Description) as WindowName from {0}.dbo.sysobjects ",
                                        interCompanyId);
                    sql += string.Format("inner join {0}.dbo.EXT40100 on replace(rtrim(PT_Window_ID), ' ','') in ",
                                         interCompanyId);
                    sql += string.Format("(select name from {0}.dbo.sysobjects where type = 'V') ",
                                         interCompanyId);

                }
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql , interCompanyId).Tables[0];

                // Filtered with extender type 1, the value saved data sources for these windows
                // must carry to match.
                SyncExtenderIds(type, interCompanyId, 1, returnTable);

                RoutineHelper.SortDataTable(returnTable, "WindowName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Returns all windows without view or data-source checks. The columns are aliased FormID
        /// and FormName, like the form lists, rather than WindowID and WindowName as in the typed
        /// overload, and the sort uses FormName to match.
        /// </summary>
        public DataTable GetExtenderWindows(string interCompanyId)
        {
            DataTable returnTable = null;
            try
            {

                string sql = string.Empty;

                if (_currentVersion >= MsGpConnector.GpVersions.GP2013)
                {
                    sql = string.Format("select distinct rtrim(Extender_Window_ID) as FormID, rtrim(Extender_Window_Name) as FormName from {0}.dbo.EXT20100",
                                        interCompanyId);
                }
                else
                {
                    sql = string.Format("select distinct rtrim(PT_Window_ID) as FormID,rtrim(PT_Window_Description) as FormName from {0}.dbo.EXT40100",
                                        interCompanyId);
                }
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql, interCompanyId).Tables[0];

                RoutineHelper.SortDataTable(returnTable, "FormName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }


        /// <summary>
        /// Returns true when the version's form table has a row whose Extender_Form_ID equals
        /// formName after quotes are escaped. Any exception returns false, including a missing
        /// table or a helper that was never constructed, so a failed lookup reads the same as a
        /// form that does not exist.
        /// </summary>
        public static bool ExtenderFormExists(string interCompanyId, string formName)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                // {2} is the static table name, so this static method needs an ExtenderHelper to
                // have been constructed first. SQL Server ignores trailing spaces when comparing
                // character data with =, so 'ORDER' matches a stored 'ORDER   '.
                sql.AppendFormat("select Extender_Form_ID from {0}.dbo.{2} where Extender_Form_ID = '{1}' ", interCompanyId, SqlEscape(formName), _formTableName);

                var table = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                return table.Rows.Count > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks EXT43100 whatever the version; an error gives false, as in the other existence
        /// checks.
        /// </summary>
        public static bool ExtenderDetailFormExists(string interCompanyId, string detailFormName)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select Extender_Form_ID from {0}.dbo.EXT43100 where Extender_Form_ID = '{1}' ", interCompanyId, SqlEscape(detailFormName));

                var table = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                return table.Rows.Count > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Picks the window table and its ID column from _currentVersion, which only the
        /// constructor sets.
        /// </summary>
        public static bool ExtenderWindowExists(string interCompanyId, string windowName)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                if (_currentVersion >= MsGpConnector.GpVersions.GP2013)
                {
                    sql.AppendFormat("select Extender_Window_ID from {0}.dbo.EXT20100 where Extender_Window_ID = '{1}' ", interCompanyId, SqlEscape(windowName));
                }
                else
                {
                    sql.AppendFormat("select PT_Window_ID from {0}.dbo.EXT40100 where PT_Window_ID = '{1}' ", interCompanyId, SqlEscape(windowName));
                }
                var table = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                return table.Rows.Count > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Always checks EXT40150, with the same false-on-failure rule.
        /// </summary>
        public static bool ExtenderDetailWindowExists(string interCompanyId, string detailWindowName)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select PT_Window_ID from {0}.dbo.EXT40150 where PT_Window_ID = '{1}' ", interCompanyId, SqlEscape(detailWindowName));
 
                var table = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                return table.Rows.Count > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Filters the table in place against the saved ExtenderRealTimeDataSource list, matching
        /// each row by company, its first column trimmed, and extenderType. ViewExistWithNoRecord
        /// keeps only rows without a saved source, ViewExists keeps every row, and any other search
        /// type keeps only rows that have one. Contains tests freshly built instances, so a match
        /// depends on that type's equality and not on object identity.
        /// </summary>
        private void SyncExtenderIds(ExtenderEnums.ExtenderSearchTypes type, string interCompanyId, int extenderType, DataTable table)
        {
            // The saved list is loaded once, before the loop, so every row is checked against the
            // same snapshot.
            var extenderList = EntityBase.GetList<ExtenderRealTimeDataSource>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                if (type == ExtenderEnums.ExtenderSearchTypes.ViewExistWithNoRecord)
                {
                    if (extenderList.Contains(new ExtenderRealTimeDataSource(interCompanyId, row[0].ToString().Trim(), extenderType)))
                    {
                        table.Rows.Remove(row);
                        // Removing a row shifts the later rows down one place, so i steps back to
                        // examine the row that moved into this slot. Example: rows A, B, C with B
                        // saved; at i = 1 B is removed, i drops to 0, the loop raises it to 1, and
                        // C is examined next.
                        i--;
                    }
                }
                else
                {
                    if (type == ExtenderEnums.ExtenderSearchTypes.ViewExists)
                    {

                    }
                    else
                    {
                        if (!extenderList.Contains(new ExtenderRealTimeDataSource(interCompanyId, row[0].ToString().Trim(), extenderType)))
                        {
                            table.Rows.Remove(row);
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the type table for the current version: four rows before Gp2013, and only Window
        /// and Form from Gp2013 on.
        /// </summary>
        public DataTable GetExtenderTypes()
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return GetExtenderTypes2010();
            return GetExtenderTypes2013();
        }

        /// <summary>
        /// Turns an ID into a view name by trimming it and removing every remaining space, the same
        /// change the list queries make in SQL with replace(rtrim(...), ' ', ''). For example ' AR
        /// NOTES ' becomes 'ARNOTES'. The result depends only on id, and a null id throws.
        /// </summary>
        public static string FormatViewName(short type, string id)
        {
            return id.Trim().Replace(" ", "");
        }

        /// <summary>
        /// Maps an extender type value to its display name through separate checks against the
        /// MsgpExtenderTypes values; a value that matches none returns an empty string.
        /// </summary>
        public static string GetExtenderTypeName(int type)
        {
            var name = string.Empty;
            if (type == (int)ExtenderEnums.ExtenderTypes.Window) name = "Window";
            if (type == (int)ExtenderEnums.ExtenderTypes.Form) name = "Form";
            if (type == (int)ExtenderEnums.ExtenderTypes.DetailForm) name = "Detail Form";
            if (type == (int)ExtenderEnums.ExtenderTypes.DetailWindow) name = "Detail Window";
            return name;
        }

        /// <summary>
        /// Returns the column that holds the user-defined field ID: UD_Form_Field_ID for both form
        /// kinds, PT_UD_Key for both window kinds, and an empty string for anything else.
        /// </summary>
        public static string GetExtenderFieldName(int type)
        {
            var name = string.Empty;
            if (type == (int)ExtenderEnums.ExtenderTypes.Form || type == (int)ExtenderEnums.ExtenderTypes.DetailForm) name = "UD_Form_Field_ID";
            if (type == (int)ExtenderEnums.ExtenderTypes.Window || type == (int)ExtenderEnums.ExtenderTypes.DetailWindow) name = "PT_UD_Key";
            return name;
        }

        /// <summary>
        /// Returns the header ID column: Extender_Form_ID for form kinds and PT_Window_ID for
        /// window kinds, whatever the version. The Gp2013+ window ID column name comes from
        /// GetExtenderWindowFieldName instead.
        /// </summary>
        public static string GetExtenderFormFieldName(int type)
        {
            var name = string.Empty;
            if (type == (int)ExtenderEnums.ExtenderTypes.Form || type == (int)ExtenderEnums.ExtenderTypes.DetailForm) name = "Extender_Form_ID";
            if (type == (int)ExtenderEnums.ExtenderTypes.Window || type == (int)ExtenderEnums.ExtenderTypes.DetailWindow) name = "PT_Window_ID";
            return name;
        }

        /// <summary>
        /// Key column names of the Gp2013+ window table: the window ID followed by five key value
        /// columns. A new array is built on each call.
        /// </summary>
        public static string[] GetExtenderWindowFieldName()
        {
            return new[] { "Extender_Window_ID", "Extender_Key_Values_1", "Extender_Key_Values_2", "Extender_Key_Values_3", "Extender_Key_Values_4", "Extender_Key_Values_5" };
        }



        /// <summary>
        /// For forms, returns the ID column plus one or two user-defined field columns, depending
        /// on whether the form table has an Extender_Second_Prompt column. For windows, returns the
        /// version's key column list. Example: a Form whose table lacks that column gives {
        /// Extender_Form_ID, UD_Form_Field_ID }.
        /// </summary>
        public static string[] GetExtenderFieldNames(int type, string interCompanyId)
        {
            if (type == (int)ExtenderEnums.ExtenderTypes.Form || type == (int)ExtenderEnums.ExtenderTypes.DetailForm)
            {
                var name = GetExtenderFormFieldName(type);
                // Schema probe: the syscolumns rows of the user table (xtype 'U') named by the
                // placeholder, narrowed to the Extender_Second_Prompt column, so the count is 0 or
                // 1. The table names are unqualified, so they resolve in the current database of
                // the connection the query runs on.
                var sql = @"SELECT [name]
	            FROM syscolumns 
	            WHERE [id] IN (SELECT [id] 
	            FROM sysobjects where xtype = 'U' AND [name] = '[TABLENAME]')
	            AND [name] = 'Extender_Second_Prompt'";
                // Form probes the version's form table and DetailForm always probes EXT43100.
                // [TABLENAME] is a plain text marker inside a quoted literal that Replace swaps
                // out, not a bracketed SQL identifier.
                if (type == (int)ExtenderEnums.ExtenderTypes.Form)
                    sql = sql.Replace("[TABLENAME]", _formTableName);
                else
                    sql = sql.Replace("[TABLENAME]", "EXT43100");
                if (GPQueryHelper.ExecuteSqlDataTable(sql, interCompanyId).Rows.Count == 0)
                {
                    return new[] { name, "UD_Form_Field_ID" };
                }
                else
                {
                    return new[] { name, "UD_Form_Field_ID", "UD_Form_Field_ID_2" };
                }
            }
            else
            {
                // Before Gp2013 windows have a window ID and four key string columns instead of
                // five key values.
                if (_currentVersion >= MsGpConnector.GpVersions.GP2013)
                    return GetExtenderWindowFieldName();
                return new[] { "PT_Window_ID", "Key_Strings_1", "Key_Strings_2", "Key_Strings_3", "Key_Strings_4" };
            }
        }

        /// <summary>
        /// Returns the prompt labels of a form's record keys, or the key field names of a window.
        /// Forms give { first prompt, second prompt } when the second prompt column exists and
        /// holds text, { first prompt } otherwise, and null when the form is not found. Windows
        /// give the key names split at commas, or null on Gp2013+ when the window is missing.
        /// </summary>
        public static string[] GetExtenderFormFieldNames(int type, string id, string interCompanyId)
        {
            if (type == (int)ExtenderEnums.ExtenderTypes.Form || type == (int)ExtenderEnums.ExtenderTypes.DetailForm)
            {
                var sql = @"SELECT [name]
	            FROM syscolumns 
	            WHERE [id] IN (SELECT [id] 
	            FROM sysobjects where xtype = 'U' AND [name] = '[TABLENAME]')
	            AND [name] = 'Extender_Second_Prompt'";
                var secondPromptSql = string.Empty;
                if (type == (int)ExtenderEnums.ExtenderTypes.Form)
                {
                    sql = sql.Replace("[TABLENAME]", _formTableName);
                    // The second prompt is queried only when the column exists, because selecting
                    // a missing column would raise a SQL error.
                    if (GPQueryHelper.ExecuteSqlDataTable(sql, interCompanyId).Rows.Count > 0)
                    {
                        secondPromptSql = string.Format("Select Extender_Form_ID_Prompt, Extender_Second_Prompt from {0} where Extender_Form_ID = '{1}'", _formTableName, SqlEscape(id.Trim()));
                        var secondPromptTable = GPQueryHelper.ExecuteSqlDataTable(secondPromptSql, interCompanyId);
                        // A row whose second prompt is blank falls through to the single-prompt
                        // query below, which reads the same row again.
                        if (secondPromptTable.Rows.Count > 0 && secondPromptTable.Rows[0]["Extender_Second_Prompt"].ToString().Trim() != string.Empty)
                        {
                            return new[] { secondPromptTable.Rows[0]["Extender_Form_ID_Prompt"].ToString(), secondPromptTable.Rows[0]["Extender_Second_Prompt"].ToString() };
                        }
                    }
                    secondPromptSql = string.Format("Select Extender_Form_ID_Prompt from {0} where Extender_Form_ID = '{1}'", _formTableName, SqlEscape(id.Trim()));
                    var table = GPQueryHelper.ExecuteSqlDataTable(secondPromptSql, interCompanyId);
                    if (table.Rows.Count > 0)
                    {
                        // Prompts here are returned untrimmed, while GetExtenderViewId trims the
                        // same value.
                        return new[] { table.Rows[0]["Extender_Form_ID_Prompt"].ToString() };
                    }
                }
                else
                {
                    // Detail forms follow the same two steps against EXT43100.
                    sql = sql.Replace("[TABLENAME]", "EXT43100");
                    if (GPQueryHelper.ExecuteSqlDataTable(sql, interCompanyId).Rows.Count > 0)
                    {
                        secondPromptSql = "Select Extender_Form_ID_Prompt, Extender_Second_Prompt from EXT43100 where Extender_Form_ID = '" + SqlEscape(id) + "'";
                        var secondPromptTable = GPQueryHelper.ExecuteSqlDataTable(secondPromptSql, interCompanyId);
                        if (secondPromptTable.Rows.Count > 0 && secondPromptTable.Rows[0]["Extender_Second_Prompt"].ToString().Trim() != string.Empty)
                        {
                            return new[] { secondPromptTable.Rows[0]["Extender_Form_ID_Prompt"].ToString(), secondPromptTable.Rows[0]["Extender_Second_Prompt"].ToString() };
                        }
                    }
                    secondPromptSql = "Select Extender_Form_ID_Prompt from EXT43100 where Extender_Form_ID = '" + SqlEscape(id) + "'";
                    var table = GPQueryHelper.ExecuteSqlDataTable(secondPromptSql, interCompanyId);
                    if (table.Rows.Count > 0)
                    {
                        return new[] { table.Rows[0]["Extender_Form_ID_Prompt"].ToString() };
                    }
                }
                // Reached when no form or detail form row was found, so callers get null rather
                // than an empty array.
                return null;
            }
            else
            {
                var sql = string.Empty;
                if (_currentVersion >= MsGpConnector.GpVersions.GP2013)
                {
                    // Gp2013+ window keys: the non-blank Extender_Key_Fields_1..5 are joined with
                    // ', ' and then split on ','. Example: 'Customer', 'Document' and three blanks
                    // give 'Customer, Document', then { 'Customer', ' Document' }, so later items
                    // keep a leading space.
                    sql = string.Format("Select * from EXT20100 where Extender_Window_ID = '{0}'", SqlEscape(id.Trim()));
                    var ds = GPQueryHelper.ExecuteSqlDataSet(sql, interCompanyId);
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        var keyString = string.Empty;
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // keyString is reassigned at the start of each row, so if several rows
                            // match, only the last row's keys are returned.
                            keyString = row["Extender_Key_Fields_1"].ToString().Trim();
                            if (!string.IsNullOrEmpty(row["Extender_Key_Fields_2"].ToString().Trim()))
                                keyString += ", " + row["Extender_Key_Fields_2"].ToString().Trim();
                            if (!string.IsNullOrEmpty(row["Extender_Key_Fields_3"].ToString().Trim()))
                                keyString += ", " + row["Extender_Key_Fields_3"].ToString().Trim();
                            if (!string.IsNullOrEmpty(row["Extender_Key_Fields_4"].ToString().Trim()))
                                keyString += ", " + row["Extender_Key_Fields_4"].ToString().Trim();
                            if (!string.IsNullOrEmpty(row["Extender_Key_Fields_5"].ToString().Trim()))
                                keyString += ", " + row["Extender_Key_Fields_5"].ToString().Trim();
                        }
                        return keyString.Split(',');
                    }
                }
                else
                {
                    // Before Gp2013 the keys come from GetExtenderWindowKey as one comma-joined
                    // string, which needs an instance, and constructing one also refreshes the
                    // static fields. An empty key string splits into a one-element array holding
                    // "", not null.
                    var helper = new ExtenderHelper();
                    return helper.GetExtenderWindowKey(type, id, interCompanyId).Split(',');
                }
            }
            // Only reached on Gp2013+ when no window row matched.
            return null;
        }

        /// <summary>
        /// Returns true when the EXT40300 table in the connector's current company has an
        /// Extender_Second_Prompt column. It always checks EXT40300 whatever the version, and uses
        /// MsGpConnector.Instance.InterCompanyId rather than a parameter.
        /// </summary>
        public static bool IsSecondKeyAvailable()
        {
            var sql = @"SELECT [name]
	            FROM syscolumns 
	            WHERE [id] IN (SELECT [id] 
	            FROM sysobjects where xtype = 'U' AND [name] = 'EXT40300')
	            AND [name] = 'Extender_Second_Prompt'";

            if (GPQueryHelper.ExecuteSqlDataTable(sql, MsGpConnector.Instance.InterCompanyId).Rows.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// For the two form kinds, returns the trimmed Extender_Form_ID_Prompt of the given form,
        /// or an empty string when there is no row. Every other type is passed to
        /// GetExtenderWindowKey, which returns the comma-joined key field names.
        /// </summary>
        public string GetExtenderViewId(int type, string id, string interCompanyId)
        {
            var sql = string.Empty;
            var ds = new DataSet();
            if (type == (int)ExtenderEnums.ExtenderTypes.DetailForm ||
                type == (int)ExtenderEnums.ExtenderTypes.Form)
            {
                if (type == (int)ExtenderEnums.ExtenderTypes.Form)
                    sql = string.Format("select Extender_Form_ID_Prompt as FormPrompt from {0} where Extender_Form_ID = '{1}'", _formTableName, SqlEscape(id.Trim()));

                if (type == (int)ExtenderEnums.ExtenderTypes.DetailForm)
                    sql = "select Extender_Form_ID_Prompt as FormPrompt from EXT43100 where Extender_Form_ID = '" + SqlEscape(id.Trim()) + "'";

                var formatName = string.Empty;
                // The guard covers a null result and a result with no table as well as zero rows,
                // so a missing form gives an empty string rather than an exception.
                ds = GPQueryHelper.ExecuteSqlDataSet(sql, interCompanyId);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    formatName = ds.Tables[0].Rows[0]["FormPrompt"].ToString().Trim();
                }
                return formatName.Trim();
            }
            else
            {
                return GetExtenderWindowKey(type, id, interCompanyId);
            }
        }

        /// <summary>
        /// Builds one comma-separated string of a window's key field names. On Gp2013+ it reads
        /// Extender_Key_Fields_1..5 from EXT20100 and skips blanks. Before Gp2013 it lists the
        /// field names stored for the window in EXT40151 for detail windows or EXT40101 for
        /// windows, in alphabetical order.
        /// </summary>
        public string GetExtenderWindowKey(int type, string id, string interCompanyId)
        {
            var keyString = string.Empty;
            var sql = string.Empty;
            var ds = new DataSet();

            if (_currentVersion >= MsGpConnector.GpVersions.GP2013)
            {

                sql = string.Format("Select * from EXT20100 where Extender_Window_ID = '{0}'", SqlEscape(id.Trim()));
                ds = GPQueryHelper.ExecuteSqlDataSet(sql, interCompanyId);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Blank keys after the first are skipped, so 'CUSTNMBR', '', 'DOCNUMBR'
                        // gives 'CUSTNMBR, DOCNUMBR'. The first key is appended even when it is
                        // blank.
                        keyString += row["Extender_Key_Fields_1"].ToString().Trim();
                        if (!string.IsNullOrEmpty(row["Extender_Key_Fields_2"].ToString().Trim()))
                            keyString += ", " + row["Extender_Key_Fields_2"].ToString().Trim();
                        if (!string.IsNullOrEmpty(row["Extender_Key_Fields_3"].ToString().Trim()))
                            keyString += ", " + row["Extender_Key_Fields_3"].ToString().Trim();
                        if (!string.IsNullOrEmpty(row["Extender_Key_Fields_4"].ToString().Trim()))
                            keyString += ", " + row["Extender_Key_Fields_4"].ToString().Trim();
                        if (!string.IsNullOrEmpty(row["Extender_Key_Fields_5"].ToString().Trim()))
                            keyString += ", " + row["Extender_Key_Fields_5"].ToString().Trim();
                    }
                }
                return keyString;
            }

            // Ordering by name makes the joined keys come out alphabetically, not in any stored
            // sequence.
            if (type == (int)ExtenderEnums.ExtenderTypes.DetailWindow)
                sql = "select Long_Field_Name from EXT40151 where PT_Window_ID = '" + SqlEscape(id.Trim()) + "' ORDER BY Long_Field_Name";
            else if (type == (int)ExtenderEnums.ExtenderTypes.Window)
                sql = "select FIELDNAM from EXT40101 where PT_Window_ID = '" + SqlEscape(id.Trim()) + "' ORDER BY FIELDNAM";
            ds = GPQueryHelper.ExecuteSqlDataSet(sql, interCompanyId);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Every name is followed by ', ', and the final separator is cut off below.
                    keyString += row[0].ToString().Trim() + ", ";
                }
            }
            // Example: names A and B build 'A, B, ', and dropping the last two characters gives
            // 'A, B'. With no rows keyString stays empty and is returned unchanged, because its
            // length is below 2.
            return keyString.Length >= 2 ? keyString.Substring(0, keyString.Length - 2) : keyString;
        }

        /// <summary>
        /// Builds a four-row table of Type (display name), Value (the MsgpExtenderTypes number) and
        /// TableTechnicalName for the versions before Gp2013. The rows are added empty and then
        /// filled by index, so the order here is the order callers see.
        /// </summary>
        public DataTable GetExtenderTypes2010()
        {
            //1-Windows
            //2-Forms
            //26-Detail forms
            var dt = new DataTable();
            dt.Columns.Add(new DataColumn("Type", typeof(string)));
            dt.Columns.Add(new DataColumn("Value", typeof(int)));
            dt.Columns.Add(new DataColumn("TableTechnicalName", typeof(string)));
            dt.Rows.Add(dt.NewRow());
            dt.Rows.Add(dt.NewRow());
            dt.Rows.Add(dt.NewRow());
            dt.Rows.Add(dt.NewRow());
            dt.Rows[0][0] = "Window";
            dt.Rows[0][1] = (int)ExtenderEnums.ExtenderTypes.Window;
            dt.Rows[0][2] = "EXT00100";

            dt.Rows[1][0] = "Form";
            dt.Rows[1][1] = (int)ExtenderEnums.ExtenderTypes.Form;
            dt.Rows[1][2] = "EXT00200";

            dt.Rows[2][0] = "Detail Form";
            dt.Rows[2][1] = (int)ExtenderEnums.ExtenderTypes.DetailForm;
            dt.Rows[2][2] = "EXT00700";

            dt.Rows[3][0] = "Detail Window";
            dt.Rows[3][1] = (int)ExtenderEnums.ExtenderTypes.DetailWindow;
            dt.Rows[3][2] = "EXT00185";

            return dt;
        }

        /// <summary>
        /// Two-row version of the same table for Gp2013 and later, with Window and Form only and no
        /// rows for the detail kinds.
        /// </summary>
        public DataTable GetExtenderTypes2013()
        {
            //1-Windows
            //2-Forms
            var dt = new DataTable();
            dt.Columns.Add(new DataColumn("Type", typeof(string)));
            dt.Columns.Add(new DataColumn("Value", typeof(int)));
            dt.Columns.Add(new DataColumn("TableTechnicalName", typeof(string)));
            dt.Rows.Add(dt.NewRow());
            dt.Rows.Add(dt.NewRow());
            dt.Rows[0][0] = "Window";
            dt.Rows[0][1] = (int)ExtenderEnums.ExtenderTypes.Window;
            dt.Rows[0][2] = "EXT01100";

            dt.Rows[1][0] = "Form";
            dt.Rows[1][1] = (int)ExtenderEnums.ExtenderTypes.Form;
            dt.Rows[1][2] = "EXT01200";
            return dt;
        }

        #region 2013+ only
        /// <summary>
        /// Positions in the object array returned by ExtenderGetFormFields, keyed by the
        /// parameter's technical name. Parse2013ExtenderFields reads the prompt at the position and
        /// the field type 30 places further on: Field_Value_Col_1_Row_1 at 6 has its type at 36,
        /// and Field_Value_Col_2_Row_15 at 35 has it at 65. ProcessSpecificFormFields reads
        /// positions 1, 2 and 5 directly.
        /// </summary>
        public static List<KeyValuePair<string, int>> _formFields = new List<KeyValuePair<string, int>>(){
            new KeyValuePair<string,int>("RecordID",0),
            new KeyValuePair<string,int>("RecordID2",4),
            new KeyValuePair<string,int>("RecordDesc",3),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_1",6),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_2",7),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_3",8),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_4",9),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_5",10),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_6",11),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_7",12),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_8",13),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_9",14),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_10",15),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_11",16),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_12",17),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_13",18),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_14",19),
            new KeyValuePair<string,int>("Field_Value_Col_1_Row_15",20),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_1",21),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_2",22),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_3",23),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_4",24),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_5",25),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_6",26),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_7",27),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_8",28),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_9",29),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_10",30),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_11",31),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_12",32),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_13",33),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_14",34),
            new KeyValuePair<string,int>("Field_Value_Col_2_Row_15",35),}; 

        /// <summary>
        /// Positions in the ExtenderGetFormDetailFields result row, with each type 10 places later:
        /// Field_Value_Row_1_Column_1 at 5 has its type at 15, and Field_Value_Row_2_Column_5 at 14
        /// has it at 24.
        /// </summary>
        public static List<KeyValuePair<string, int>> _detailFormFields = new List<KeyValuePair<string, int>>(){
            new KeyValuePair<string,int>("RecordID",0),
            new KeyValuePair<string,int>("RecordID2",3),
            new KeyValuePair<string,int>("Field_Value_Row_1_Column_1",5),
            new KeyValuePair<string,int>("Field_Value_Row_1_Column_2",6),
            new KeyValuePair<string,int>("Field_Value_Row_1_Column_3",7),
            new KeyValuePair<string,int>("Field_Value_Row_1_Column_4",8),
            new KeyValuePair<string,int>("Field_Value_Row_1_Column_5",9),
            new KeyValuePair<string,int>("Field_Value_Row_2_Column_1",10),
            new KeyValuePair<string,int>("Field_Value_Row_2_Column_2",11),
            new KeyValuePair<string,int>("Field_Value_Row_2_Column_3",12),
            new KeyValuePair<string,int>("Field_Value_Row_2_Column_4",13),
            new KeyValuePair<string,int>("Field_Value_Row_2_Column_5",14),};

        /// <summary>
        /// Positions in the ExtenderGetFormExtraWindowFields result row, starting at 5, with types
        /// 15 places later; for example Field_Value_1 at 7 has its type at 22.
        /// </summary>
        public static List<KeyValuePair<string, int>> _formExtraWindowFields = new List<KeyValuePair<string, int>>(){
            new KeyValuePair<string,int>("RecordID",5),
            new KeyValuePair<string,int>("RecordID2",6),
            new KeyValuePair<string,int>("Field_Value_1",7),
            new KeyValuePair<string,int>("Field_Value_2",8),
            new KeyValuePair<string,int>("Field_Value_3",9),
            new KeyValuePair<string,int>("Field_Value_4",10),
            new KeyValuePair<string,int>("Field_Value_5",11),
            new KeyValuePair<string,int>("Field_Value_6",12),
            new KeyValuePair<string,int>("Field_Value_7",13),
            new KeyValuePair<string,int>("Field_Value_8",14),
            new KeyValuePair<string,int>("Field_Value_9",15),
            new KeyValuePair<string,int>("Field_Value_10",16),
            new KeyValuePair<string,int>("Field_Value_11",17),
            new KeyValuePair<string,int>("Field_Value_12",18),
            new KeyValuePair<string,int>("Field_Value_13",19),
            new KeyValuePair<string,int>("Field_Value_14",20),
            new KeyValuePair<string,int>("Field_Value_15",21)};

        /// <summary>
        /// Positions in the ExtenderGetWindowFields result row, used for both ordinary and note
        /// windows. The five keys sit at 0 to 4 and the fifteen field values at 5 to 19, each with
        /// its type 15 places later, so FieldValue1 at 5 has its type at 20.
        /// </summary>
        public static IList<KeyValuePair<string, int>> _windowFields = new List<KeyValuePair<string, int>>()
                                                                           {
                                                                               new KeyValuePair<string,int>("Key1",0),
                                                                               new KeyValuePair<string,int>("Key2", 1),
                                                                               new KeyValuePair<string,int>("Key3",2),
                                                                               new KeyValuePair<string,int>("Key4",3),
                                                                               new KeyValuePair<string,int>("Key5",4),
                                                                               new KeyValuePair<string,int>("FieldValue1",5),
                                                                               new KeyValuePair<string,int>("FieldValue2",6),
                                                                               new KeyValuePair<string,int>("FieldValue3",7),
                                                                               new KeyValuePair<string,int>("FieldValue4",8),
                                                                               new KeyValuePair<string,int>("FieldValue5",9),
                                                                               new KeyValuePair<string,int>("FieldValue6",10),
                                                                               new KeyValuePair<string,int>("FieldValue7",11),
                                                                               new KeyValuePair<string,int>("FieldValue8",12),
                                                                               new KeyValuePair<string,int>("FieldValue9",13),
                                                                               new KeyValuePair<string,int>("FieldValue10",14),
                                                                               new KeyValuePair<string,int>("FieldValue11",15),
                                                                               new KeyValuePair<string,int>("FieldValue12",16),
                                                                               new KeyValuePair<string,int>("FieldValue13",17),
                                                                               new KeyValuePair<string,int>("FieldValue14",18),
                                                                               new KeyValuePair<string,int>("FieldValue15",19)};

        /// <summary>
        /// Positions in the ExtenderGetWindowDetailFields result row, with types 20 places later.
        /// The keys start at 1 and the second row of values jumps from 10 to 16, so the entries
        /// cannot be derived by counting; Field_Value_Row_2_Column_1 at 16 has its type at 36.
        /// </summary>
        public static IList<KeyValuePair<string, int>> _detailWindowFields = new List<KeyValuePair<string, int>>()
                                                                                 {
                                                                                     new KeyValuePair<string,int>("Key1",1),
                                                                                     new KeyValuePair<string,int>("Key2", 2),
                                                                                     new KeyValuePair<string,int>("Key3",3),
                                                                                     new KeyValuePair<string,int>("Key4",4),
                                                                                     new KeyValuePair<string,int>("Key5",5),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_1_Column_1",6),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_1_Column_2",7),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_1_Column_3",8),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_1_Column_4",9),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_1_Column_5",10),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_2_Column_1",16),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_2_Column_2",17),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_2_Column_3",18),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_2_Column_4",19),
                                                                                     new KeyValuePair<string,int>("Field_Value_Row_2_Column_5",20)};

        /// <summary>
        /// Maps each form value parameter to the EXT20200 column that holds its field ID, which
        /// Get2013ExtenderListOptions joins to EXT20010.Field_ID. The second column uses the _2_n
        /// names, so Field_Value_Col_2_Row_3 maps to Extender_Field_IDs_2_3.
        /// </summary>
        public static IList<KeyValuePair<string, string>> _formFieldColumns = new List<KeyValuePair<string, string>>(){
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_1","Extender_Field_IDs_1"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_2","Extender_Field_IDs_2"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_3","Extender_Field_IDs_3"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_4","Extender_Field_IDs_4"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_5","Extender_Field_IDs_5"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_6","Extender_Field_IDs_6"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_7","Extender_Field_IDs_7"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_8","Extender_Field_IDs_8"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_9","Extender_Field_IDs_9"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_10","Extender_Field_IDs_10"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_11","Extender_Field_IDs_11"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_12","Extender_Field_IDs_12"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_13","Extender_Field_IDs_13"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_14","Extender_Field_IDs_14"),
                new KeyValuePair<string, string>("Field_Value_Col_1_Row_15","Extender_Field_IDs_15"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_1","Extender_Field_IDs_2_1"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_2","Extender_Field_IDs_2_2"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_3","Extender_Field_IDs_2_3"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_4","Extender_Field_IDs_2_4"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_5","Extender_Field_IDs_2_5"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_6","Extender_Field_IDs_2_6"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_7","Extender_Field_IDs_2_7"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_8","Extender_Field_IDs_2_8"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_9","Extender_Field_IDs_2_9"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_10","Extender_Field_IDs_2_10"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_11","Extender_Field_IDs_2_11"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_12","Extender_Field_IDs_2_12"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_13","Extender_Field_IDs_2_13"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_14","Extender_Field_IDs_2_14"),
                new KeyValuePair<string, string>("Field_Value_Col_2_Row_15","Extender_Field_IDs_2_15")
        };

        /// <summary>
        /// Maps detail-form value parameters to the Detail_Field_IDs columns read from EXT20200 in
        /// the list option query.
        /// </summary>
        public static IList<KeyValuePair<string, string>> _formDetailFieldColumns = new List<KeyValuePair<string, string>>(){
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_1","Detail_Field_IDs_1"),
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_2","Detail_Field_IDs_2"),
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_3","Detail_Field_IDs_3"),
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_4","Detail_Field_IDs_4"),
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_5","Detail_Field_IDs_5"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_1","Detail_Field_IDs_2_1"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_2","Detail_Field_IDs_2_2"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_3","Detail_Field_IDs_2_3"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_4","Detail_Field_IDs_2_4"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_5","Detail_Field_IDs_2_5")
        };

        /// <summary>
        /// Maps extra-window value parameters to the Extender_Field_IDs columns of EXT20201.
        /// </summary>
        public static IList<KeyValuePair<string, string>> _formExtraWindowColumns = new List<KeyValuePair<string, string>>(){
                new KeyValuePair<string, string>("Field_Value_1","Extender_Field_IDs_1"),
                new KeyValuePair<string, string>("Field_Value_2","Extender_Field_IDs_2"),
                new KeyValuePair<string, string>("Field_Value_3","Extender_Field_IDs_3"),
                new KeyValuePair<string, string>("Field_Value_4","Extender_Field_IDs_4"),
                new KeyValuePair<string, string>("Field_Value_5","Extender_Field_IDs_5"),
                new KeyValuePair<string, string>("Field_Value_6","Extender_Field_IDs_6"),
                new KeyValuePair<string, string>("Field_Value_7","Extender_Field_IDs_7"),
                new KeyValuePair<string, string>("Field_Value_8","Extender_Field_IDs_8"),
                new KeyValuePair<string, string>("Field_Value_9","Extender_Field_IDs_9"),
                new KeyValuePair<string, string>("Field_Value_10","Extender_Field_IDs_10"),
                new KeyValuePair<string, string>("Field_Value_11","Extender_Field_IDs_11"),
                new KeyValuePair<string, string>("Field_Value_12","Extender_Field_IDs_12"),
                new KeyValuePair<string, string>("Field_Value_13","Extender_Field_IDs_13"),
                new KeyValuePair<string, string>("Field_Value_14","Extender_Field_IDs_14"),
                new KeyValuePair<string, string>("Field_Value_15","Extender_Field_IDs_15")
        };

        /// <summary>
        /// Maps window value parameters to the Extender_Field_IDs columns of EXT20100. The key
        /// parameters have no entry here, so they never get list options.
        /// </summary>
        public static IList<KeyValuePair<string, string>> _windowColumns = new List<KeyValuePair<string, string>>(){
                new KeyValuePair<string, string>("FieldValue1","Extender_Field_IDs_1"),
                new KeyValuePair<string, string>("FieldValue2","Extender_Field_IDs_2"),
                new KeyValuePair<string, string>("FieldValue3","Extender_Field_IDs_3"),
                new KeyValuePair<string, string>("FieldValue4","Extender_Field_IDs_4"),
                new KeyValuePair<string, string>("FieldValue5","Extender_Field_IDs_5"),
                new KeyValuePair<string, string>("FieldValue6","Extender_Field_IDs_6"),
                new KeyValuePair<string, string>("FieldValue7","Extender_Field_IDs_7"),
                new KeyValuePair<string, string>("FieldValue8","Extender_Field_IDs_8"),
                new KeyValuePair<string, string>("FieldValue9","Extender_Field_IDs_9"),
                new KeyValuePair<string, string>("FieldValue10","Extender_Field_IDs_10"),
                new KeyValuePair<string, string>("FieldValue11","Extender_Field_IDs_11"),
                new KeyValuePair<string, string>("FieldValue12","Extender_Field_IDs_12"),
                new KeyValuePair<string, string>("FieldValue13","Extender_Field_IDs_13"),
                new KeyValuePair<string, string>("FieldValue14","Extender_Field_IDs_14"),
                new KeyValuePair<string, string>("FieldValue15","Extender_Field_IDs_15")
        };

        /// <summary>
        /// Maps detail-window value parameters to the Detail_Field_IDs columns read from EXT20100
        /// in the list option query.
        /// </summary>
        public static IList<KeyValuePair<string, string>> _windowDetailColumns = new List<KeyValuePair<string, string>>(){
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_1","Detail_Field_IDs_1"),
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_2","Detail_Field_IDs_2"),
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_3","Detail_Field_IDs_3"),
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_4","Detail_Field_IDs_4"),
                new KeyValuePair<string, string>("Field_Value_Row_1_Column_5","Detail_Field_IDs_5"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_1","Detail_Field_IDs_2_1"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_2","Detail_Field_IDs_2_2"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_3","Detail_Field_IDs_2_3"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_4","Detail_Field_IDs_2_4"),
                new KeyValuePair<string, string>("Field_Value_Row_2_Column_5","Detail_Field_IDs_2_5")
        };

        

        /// <summary>
        /// Gp2013+ form list: every form in the form table as FormID and FormName, sorted by name.
        /// On older versions it returns an empty table with no columns and runs no query.
        /// </summary>
        public DataTable Get2013Forms(string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new DataTable();

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select distinct rtrim(Extender_Form_ID) as FormID, rtrim(Extender_Form_Name) as FormName from {0}.dbo.{1} ", interCompanyId, _formTableName);
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                RoutineHelper.SortDataTable(returnTable, "FormName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Same as Get2013Forms, but limited to forms flagged Add_Extender_Form_Detail = 1.
        /// </summary>
        public DataTable Get2013DetailForms(string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new DataTable();

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select distinct rtrim(Extender_Form_ID) as FormID, rtrim(Extender_Form_Name) as FormName from {0}.dbo.{1} ", interCompanyId, _formTableName);
                sql.AppendFormat("where Add_Extender_Form_Detail = 1", interCompanyId, _formTableName);
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                RoutineHelper.SortDataTable(returnTable, "FormName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Lists the extra windows of forms from EXT20201, joined to their form in EXT20200. FormID
        /// packs the form ID and the first button prompt as 'form___prompt', so 'ORDER' and 'Notes'
        /// give 'ORDER___Notes', and Parse2013ExtenderFields later splits that value at '___'.
        /// fieldWindow true selects Extra_Window_Type 1, and false selects every other type.
        /// </summary>
        public DataTable Get2013ExtraWindows(string interCompanyId, bool fieldWindow)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new DataTable();

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                if (fieldWindow)
                {
                    sql.AppendFormat("select rtrim(EXT20201.Extender_Form_ID) + '___' + rtrim(Button_Prompts_1) as FormID, rtrim(EXT20200.Extender_Form_Name)", interCompanyId);
                    sql.AppendFormat(" + ' : ' + rtrim(EXT20201.WINNAME) as FormName from {0}.dbo.EXT20201 ", interCompanyId);
                    sql.AppendFormat("inner join {0}.dbo.EXT20200 on EXT20200.Extender_Form_ID = EXT20201.Extender_Form_ID where Extra_Window_Type = 1", interCompanyId);
                }
                else
                {
                    sql.AppendFormat("select rtrim(EXT20201.Extender_Form_ID) + '___' + rtrim(Button_Prompts_1) as FormID, rtrim(EXT20200.Extender_Form_Name)", interCompanyId);
                    // FormName reads 'form name : window name', with ' (Note)' added for type 2
                    // and ' (Note List)' for any other type that is not 1.
                    sql.AppendFormat(" + ' : ' + rtrim(EXT20201.WINNAME) + case EXT20201.Extra_Window_Type when 2 then ' (Note)' else ' (Note List)' end as FormName", interCompanyId);
                    sql.AppendFormat(" from {0}.dbo.EXT20201 ", interCompanyId);
                    sql.AppendFormat("inner join {0}.dbo.EXT20200 on EXT20200.Extender_Form_ID = EXT20201.Extender_Form_ID where Extra_Window_Type <> 1", interCompanyId);
                }
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                RoutineHelper.SortDataTable(returnTable, "FormName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Gp2013+ windows flagged AddExtenderWindowDetails = 1, in the FormID/FormName shape.
        /// </summary>
        public DataTable Get2013DetailWindows(string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new DataTable();

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select distinct rtrim(Extender_Window_ID) as FormID, rtrim(Extender_Window_Name) as FormName from {0}.dbo.EXT20100 ", interCompanyId);
                sql.AppendFormat("where AddExtenderWindowDetails = 1", interCompanyId);
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                RoutineHelper.SortDataTable(returnTable, "FormName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Gp2013+ windows with Extender_Window_Type = 1, in the FormID/FormName shape.
        /// </summary>
        public DataTable Get2013Windows(string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new DataTable();

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select distinct rtrim(Extender_Window_ID) as FormID, rtrim(Extender_Window_Name) as FormName from {0}.dbo.EXT20100 where Extender_Window_Type = 1", interCompanyId);
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                RoutineHelper.SortDataTable(returnTable, "FormName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Gp2013+ windows with Extender_Window_Type = 2, in the same shape.
        /// </summary>
        public DataTable Get2013NoteWindows(string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new DataTable();

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select distinct rtrim(Extender_Window_ID) as FormID, rtrim(Extender_Window_Name) as FormName from {0}.dbo.EXT20100 where Extender_Window_Type = 2", interCompanyId);
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                RoutineHelper.SortDataTable(returnTable, "FormName");
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable;
        }

        /// <summary>
        /// Runs the ExtenderGetFormFields procedure for one form and returns its first result row
        /// as an object array, indexed through _formFields. If the procedure returns no rows,
        /// Rows[0] throws, the catch falls through to an empty array, and Parse2013ExtenderFields
        /// treats that as a missing form.
        /// </summary>
        public object[] Get2013ExtenderFormFields(string formId, string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new object[] { };

            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("execute {0}.dbo.ExtenderGetFormFields '{1}'", interCompanyId, SqlEscape(formId));
                var table = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                return table.Rows[0].ItemArray;
            }
            catch
            {
            }
            return new object[] { };
        }

        /// <summary>
        /// Window version using ExtenderGetWindowFields; the same empty array covers both errors
        /// and a window with no row.
        /// </summary>
        public object[] Get2013ExtenderWindowFields(string windowId, string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new object[] { };

            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("execute {0}.dbo.ExtenderGetWindowFields '{1}'", interCompanyId, SqlEscape(windowId));
                var table = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
                return table.Rows[0].ItemArray;
            }
            catch
            {
            }
            return new object[] { };
        }

        /// <summary>
        /// Detail-window fields from ExtenderGetWindowDetailFields. Here the row count is checked
        /// explicitly and a failure becomes an empty table, so both cases end in an empty array.
        /// </summary>
        public object[] Get2013ExtenderDetailWindowFields(string windowId, string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new object[] { };

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("execute {0}.dbo.ExtenderGetWindowDetailFields '{1}'", interCompanyId, SqlEscape(windowId));
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable.Rows.Count > 0 ? returnTable.Rows[0].ItemArray : new object[] { };
        }

        /// <summary>
        /// Detail-form fields from ExtenderGetFormDetailFields, with the same empty-array rule.
        /// </summary>
        public object[] Get2013ExtenderDetailFormFields(string formId, string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new object[] { };

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("execute {0}.dbo.ExtenderGetFormDetailFields '{1}'", interCompanyId, SqlEscape(formId));
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable.Rows.Count > 0 ? returnTable.Rows[0].ItemArray : new object[] { };
        }

        /// <summary>
        /// Extra-window fields from ExtenderGetFormExtraWindowFields, passing the form ID and the
        /// window ID as two escaped string arguments.
        /// </summary>
        public object[] Get2013ExtenderFormExtraWindowFields(string formId, string windowId, string interCompanyId)
        {
            if (_currentVersion < MsGpConnector.GpVersions.GP2013)
                return new object[] { };

            DataTable returnTable = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("execute {0}.dbo.ExtenderGetFormExtraWindowFields '{1}','{2}'", interCompanyId, SqlEscape(formId), SqlEscape(windowId));
                returnTable = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), interCompanyId).Tables[0];
            }
            catch
            {
                returnTable = new DataTable();
            }
            return returnTable.Rows.Count > 0 ? returnTable.Rows[0].ItemArray : new object[] { };
        }

        /// <summary>
        /// Describes a map line's parameters from the form or window definition in the given
        /// company. Each parameter listed in the matching position table gets the user's prompt as
        /// its Name and a type name from GetFormFieldType, and a parameter whose prompt is blank is
        /// marked unused. The ProcessSpecific helpers then add key handling and constant columns.
        /// The list passed in is changed in place and returned; the method throws when the
        /// definition row cannot be read.
        /// </summary>
        public IList<MapLineParameter> Parse2013ExtenderFields(IList<MapLineParameter> parameters, MapLine line, string intercompanyId)
        {
            // The switch uses only the part before '___', so technical names that carry a suffix
            // still reach their case.
            var technicalName = Get2013MapLineTechnicalName(line.TechnicalName);
            switch (technicalName)
            {
                case "taExtenderFormAddUpdate":
                case "taExtenderFormSetValue":
                case "taExtenderFormDelete":
                    var formFields = Get2013ExtenderFormFields(line.TechnicalValue.Trim(), intercompanyId);
                    // An empty array means a missing form or a failed lookup, and the line fails
                    // here instead of reading positions from nothing.
                    if (!formFields.Any())
                        throw new Exception(string.Format("The Extender form '{0}' does not exist in the destination company.", line.TechnicalValue.Trim()));
                    foreach (var parameter in parameters)
                    {
                        try
                        {
                            // First throws for a parameter with no position entry, and the empty
                            // catch then leaves its Name and TypeString as they were. The same
                            // catch absorbs a DBNull or out-of-range type value.
                            var valueRef = _formFields.First(t => t.Key == parameter.TechnicalName).Value;
                            var val = formFields[valueRef].ToString().Trim();
                            if (!string.IsNullOrEmpty(val))
                            {
                                parameter.Name = formFields[valueRef].ToString();
                                // The type code sits 30 positions after the prompt. For example,
                                // Field_Value_Col_1_Row_2 reads its prompt at 7 and its type at
                                // 37, and a type of 3 becomes 'Date'.
                                var type = Convert.ToInt32(formFields[valueRef + 30]);
                                parameter.TypeString = GetFormFieldType(type);
                                if (parameter.TypeString == "Label")
                                {
                                    parameter.TypeString = "Label : Cannot update on this form";
                                }
                            }
                            else
                            {
                                // A blank prompt means the slot is not set up on this form, so the
                                // default name gets a suffix and the type is left unchanged.
                                parameter.Name += " : Not used by this form";
                            }
                        }
                        catch { }
                        // This call is outside the try, so an exception from the key handling,
                        // such as First finding no ColumnSetting, leaves Parse2013ExtenderFields.
                        ProcessSpecificFormFields(parameter, formFields);
                    }
                    return parameters;
                case "taExtenderFormLineAddUpdate":
                case "taExtenderFormDeleteLine":
                    var formDetailFields = Get2013ExtenderDetailFormFields(line.TechnicalValue.Trim(), intercompanyId);
                    if (!formDetailFields.Any())
                        throw new Exception(string.Format("The Extender form '{0}' does not exist in the destination company.", line.TechnicalValue.Trim()));
                    foreach (var parameter in parameters)
                    {
                        try
                        {
                            var valueRef = _detailFormFields.First(t => t.Key == parameter.TechnicalName).Value;
                            var val = formDetailFields[valueRef].ToString().Trim();
                            if (!string.IsNullOrEmpty(val))
                            {
                                parameter.Name = formDetailFields[valueRef].ToString();
                                // Detail forms keep the type 10 positions after the prompt.
                                var type = Convert.ToInt32(formDetailFields[valueRef + 10]);
                                parameter.TypeString = GetFormFieldType(type);
                                if (parameter.TypeString == "Label")
                                {
                                    parameter.TypeString = "Label : Cannot update on this form";
                                }
                            }
                            else
                            {
                                parameter.Name += " : Not used by this form";
                            }
                        }
                        catch { }
                        ProcessSpecificFormFields(parameter, formDetailFields);
                    }
                    return parameters;
                case "taExtenderFormExtraWindowAddUpdate":
                case "taExtenderFormExtraWindowNoteAdd":
                case "taExtenderFormExtraWindowNoteDelete":
                    // TechnicalValue must hold 'form___window' as built by Get2013ExtraWindows, so
                    // 'ORDER___Notes' splits into 'ORDER' and 'Notes'. Without the separator
                    // IndexOf returns -1, Substring throws, and nothing in this method catches it.
                    var formId = line.TechnicalValue.Substring(0, line.TechnicalValue.IndexOf("___"));
                    var winId = line.TechnicalValue.Substring(line.TechnicalValue.IndexOf("___") + 3);
                    var formWindowFields = Get2013ExtenderFormExtraWindowFields(formId, winId, intercompanyId);
                    if (!formWindowFields.Any())
                        throw new Exception(string.Format("The Extender extra window '{0}' does not exist in the destination company.", line.TechnicalValue.Trim()));
                    foreach (var parameter in parameters)
                    {
                        try
                        {
                            var valueRef = _formExtraWindowFields.First(t => t.Key == parameter.TechnicalName).Value;
                            var val = formWindowFields[valueRef].ToString().Trim();
                            if (!string.IsNullOrEmpty(val))
                            {
                                parameter.Name = formWindowFields[valueRef].ToString();
                                // Extra-window types sit 15 positions after the prompt.
                                var type = Convert.ToInt32(formWindowFields[valueRef + 15]);
                                parameter.TypeString = GetFormFieldType(type);
                                if (parameter.TypeString == "Label")
                                {
                                    parameter.TypeString = "Label : Cannot update on this form";
                                }
                            }
                            else
                            {
                                parameter.Name += " : Not used by this form";
                            }
                        }
                        catch { }
                        ProcessSpecificFormFields(parameter, formWindowFields);
                    }
                    return parameters;
                case "taExtenderWindowAddUpdate":
                case "taExtenderWindowDelete":
                case "taExtenderWindowSetValue":
                    // The window cases read ExtenderGetWindowFields and put the Label note on the
                    // Name, not on TypeString.
                    var windowFields = Get2013ExtenderWindowFields(line.TechnicalValue.Trim(), intercompanyId);
                    if (!windowFields.Any())
                        throw new Exception(string.Format("The Extender window '{0}' does not exist in the destination company.", line.TechnicalValue.Trim()));
                    foreach (var parameter in parameters)
                    {
                        try
                        {
                            var valueRef = _windowFields.First(t => t.Key == parameter.TechnicalName).Value;
                            var val = windowFields[valueRef].ToString().Trim();
                            if (!string.IsNullOrEmpty(val))
                            {
                                parameter.Name = windowFields[valueRef].ToString();
                                // Example: FieldValue3 reads its prompt at 7 and its type at 22.
                                var type = Convert.ToInt32(windowFields[valueRef + 15]);
                                parameter.TypeString = GetFormFieldType(type);
                                if (parameter.TypeString == "Label")
                                {
                                    // A Label field keeps its prompt as its name, with a suffix
                                    // saying it cannot be updated on this window.
                                    parameter.Name += " : Label, cannot update on this window";
                                }
                            }
                            else
                            {
                                parameter.Name += " : Not used by this window";
                            }
                        }
                        catch { }
                        ProcessSpecificWindowFields(parameter, windowFields);
                    }
                    return parameters;
                case "taExtenderWindowLineAddUpdate":
                case "taExtenderWindowDeleteLine":
                    var windowDetailFields = Get2013ExtenderDetailWindowFields(line.TechnicalValue.Trim(), intercompanyId);
                    if (!windowDetailFields.Any())
                        throw new Exception(string.Format("The Extender window '{0}' does not exist in the destination company.", line.TechnicalValue.Trim()));
                    foreach (var parameter in parameters)
                    {
                        try
                        {
                            var valueRef = _detailWindowFields.First(t => t.Key == parameter.TechnicalName).Value;
                            var val = windowDetailFields[valueRef].ToString().Trim();
                            if (!string.IsNullOrEmpty(val))
                            {
                                parameter.Name = windowDetailFields[valueRef].ToString();
                                // Detail-window types sit 20 positions on, so Key1 at 1 reads its
                                // type at 21.
                                var type = Convert.ToInt32(windowDetailFields[valueRef + 20]);
                                parameter.TypeString = GetFormFieldType(type);
                                if (parameter.TypeString == "Label")
                                {
                                    parameter.Name += " : Label, cannot update on this window";
                                }
                            }
                            else
                            {
                                parameter.Name += " : Not used by this window";
                            }
                        }
                        catch { }
                        ProcessSpecificWindowFields(parameter, windowDetailFields);
                    }
                    return parameters;
                case "taExtenderNoteAdd":
                case "taExtenderNoteDelete":
                    // Note windows are read with the same procedure and position table as ordinary
                    // windows; only the error message differs.
                    var noteWindowFields = Get2013ExtenderWindowFields(line.TechnicalValue.Trim(), intercompanyId);
                    if (!noteWindowFields.Any())
                        throw new Exception(string.Format("The Extender note window '{0}' does not exist in the destination company.", line.TechnicalValue.Trim()));
                    foreach (var parameter in parameters)
                    {
                        try
                        {
                            var valueRef = _windowFields.First(t => t.Key == parameter.TechnicalName).Value;
                            var val = noteWindowFields[valueRef].ToString().Trim();
                            if (!string.IsNullOrEmpty(val))
                            {
                                parameter.Name = noteWindowFields[valueRef].ToString();
                                var type = Convert.ToInt32(noteWindowFields[valueRef + 15]);
                                parameter.TypeString = GetFormFieldType(type);
                                if (parameter.TypeString == "Label")
                                {
                                    parameter.Name += " : Label, cannot update on this window";
                                }
                            }
                            else
                            {
                                parameter.Name += " : Not used by this window";
                            }
                        }
                        catch { }
                        ProcessSpecificWindowFields(parameter, noteWindowFields);
                    }
                    return parameters;
                // Any other operation returns the parameters unchanged.
                default:
                    return parameters;
            }
        }

        /// <summary>
        /// Returns the list choices for one list-type parameter, built from field definitions in
        /// EXT20010 and their list items in EXT20021, ordered by LNITMSEQ. The source table and the
        /// field-ID column depend on the map line's operation and on the parameter's entry in the
        /// matching column table. An empty TechnicalValue, an operation not in the switch, a
        /// parameter with no column entry or a query error all give an empty list.
        /// </summary>
        public IList<MapLineParameterOption> Get2013ExtenderListOptions(MapLineParameter parameter)
        {
            IList<MapLineParameterOption> options = new List<MapLineParameterOption>();
            if (parameter.MapLine.TechnicalValue == string.Empty)
                return options;
            try
            {
                var sql = new StringBuilder();
                var technicalName = Get2013MapLineTechnicalName(parameter.MapLine.TechnicalName);
                switch (technicalName)
                {
                    case "taExtenderFormAddUpdate":
                    case "taExtenderFormSetValue":
                    case "taExtenderFormDelete":
                        // The column name comes from the mapping table, not from the parameter's
                        // text; a parameter with no entry makes First throw, which ends in the
                        // empty list.
                        sql.AppendFormat("select l.Extender_List_Item_ID, l.STRNG132 from EXT20200 ext ");
                        sql.AppendFormat("inner join EXT20010 f on f.Field_ID = ext.{0} ", _formFieldColumns.First(t => t.Key == parameter.TechnicalName).Value);
                        sql.AppendFormat("inner join EXT20021 l on l.Extender_List_ID = f.Extender_List_ID ");
                        sql.AppendFormat("where ext.Extender_Form_ID = '{0}' ", SqlEscape(parameter.MapLine.TechnicalValue.Trim()));
                        sql.AppendFormat("order by l.LNITMSEQ");
                        break;
                    case "taExtenderFormDeleteLine":
                    case "taExtenderFormLineAddUpdate":
                        sql.AppendFormat("select l.Extender_List_Item_ID, l.STRNG132 from EXT20200 ext ");
                        sql.AppendFormat("inner join EXT20010 f on f.Field_ID = ext.{0} ", _formDetailFieldColumns.First(t => t.Key == parameter.TechnicalName).Value);
                        sql.AppendFormat("inner join EXT20021 l on l.Extender_List_ID = f.Extender_List_ID ");
                        sql.AppendFormat("where ext.Extender_Form_ID = '{0}' ", SqlEscape(parameter.MapLine.TechnicalValue.Trim()));
                        sql.AppendFormat("order by l.LNITMSEQ");
                        break;
                    case "taExtenderFormExtraWindowAddUpdate":
                        sql.AppendFormat("select l.Extender_List_Item_ID, l.STRNG132 from EXT20201 ext ");
                        sql.AppendFormat("inner join EXT20010 f on f.Field_ID = ext.{0} ", _formExtraWindowColumns.First(t => t.Key == parameter.TechnicalName).Value);
                        sql.AppendFormat("inner join EXT20021 l on l.Extender_List_ID = f.Extender_List_ID ");
                        // TechnicalValue holds 'form___window' as built by Get2013ExtraWindows.
                        var extraWindow = parameter.MapLine.TechnicalValue;
                        sql.AppendFormat("where ext.Extender_Form_ID = '{0}' and ext.Button_Prompts_1 = '{1}' ", SqlEscape(extraWindow.Substring(0, extraWindow.IndexOf("___"))), SqlEscape(extraWindow.Substring(extraWindow.IndexOf("___") + 3)));
                        sql.AppendFormat("order by l.LNITMSEQ");
                        break;
                    case "taExtenderWindowAddUpdate":
                    case "taExtenderWindowSetValue":
                    case "taExtenderWindowDelete":
                        sql.AppendFormat("select l.Extender_List_Item_ID, l.STRNG132 from EXT20100 ext ");
                        sql.AppendFormat("inner join EXT20010 f on f.FIeld_ID = ext.{0} ", _windowColumns.First(t => t.Key == parameter.TechnicalName).Value);
                        sql.AppendFormat("inner join EXT20021 l on l.Extender_List_ID = f.Extender_List_ID ");
                        sql.AppendFormat("where ext.Extender_Window_ID = '{0}' ", SqlEscape(parameter.MapLine.TechnicalValue.Trim()));
                        sql.AppendFormat("order by l.LNITMSEQ");
                        break;
                    case "taExtenderWindowLineAddUpdate":
                    case "taExtenderWindowDeleteLine":
                        sql.AppendFormat("select l.Extender_List_Item_ID, l.STRNG132 from EXT20100 ext ");
                        sql.AppendFormat("inner join EXT20010 f on f.FIeld_ID = ext.{0} ", _windowDetailColumns.First(t => t.Key == parameter.TechnicalName).Value);
                        sql.AppendFormat("inner join EXT20021 l on l.Extender_List_ID = f.Extender_List_ID ");
                        sql.AppendFormat("where ext.Extender_Window_ID = '{0}' ", SqlEscape(parameter.MapLine.TechnicalValue.Trim()));
                        sql.AppendFormat("order by l.LNITMSEQ");
                        break;
                }
                if (sql.Length > 0)
                {
                    // Runs against MsGpConnector.Instance.DefaultInterCompanyId, not a company
                    // passed in by the caller.
                    var table = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), MsGpConnector.Instance.DefaultInterCompanyId).Tables[0];
                    foreach (DataRow row in table.Rows)
                    {
                        // The display and return values both come from the item text in the second
                        // column, and only the display copy is trimmed.
                        var option = new MapLineParameterOption(parameter)
                        {
                            DisplayValue = row[1].ToString().Trim(),
                            ReturnValue = row[1].ToString()
                        };
                        options.Add(option);
                    }
                    return options;
                }
            }
            catch
            {
            }
            return options;
        }

        /// <summary>
        /// Returns the text before the first '___', or the whole name when there is none, so
        /// 'abc___def' gives 'abc'. A null name throws.
        /// </summary>
        public string Get2013MapLineTechnicalName(string technicalName)
        {
            if (technicalName.Contains("___"))
                return technicalName.Substring(0, technicalName.IndexOf("___"));
            return technicalName;
        }


        /// <summary>
        /// Applies rules for the fixed form parameters, using the definition row as fields.
        /// Technical names without a case fall through the switch unchanged.
        /// </summary>
        private void ProcessSpecificFormFields(MapLineParameter parameter, object[] fields)
        {
            switch (parameter.TechnicalName)
            {
                case "RecordID":
                    // Position 2 holds the auto-increment flag as text. When it is '1' the record
                    // ID is generated, so the parameter is labelled and no longer required.
                    if (fields[2].ToString() == "1")
                    {
                        //Auto increment field
                        parameter.Name += " : Auto increment";
                        parameter.IsRequired = false;
                        return;
                    }
                    return;
                // Binds the form ID parameter to a constant column named after the form. If the
                // map already has a column of that name it is reused, and the line must then
                // already hold a ColumnSetting for it, since First throws otherwise. If not, a
                // LocalConstantColumn is added to the map and a new setting is given to the
                // parameter.
                case "FormID":
                    var form = parameter.MapLine.TechnicalValue;
                    // Extra-window values look like 'form___window', and only the form part is
                    // used.
                    if (form.Contains("___"))
                        form = form.Substring(0, form.IndexOf("___"));
                    if (parameter.MapLine.Map.Columns.Any(t => t.Name == form))
                    {
                        if (parameter.ColumnSetting == null)
                            parameter.ColumnSetting = parameter.MapLine.ColumnSettings.First(t => t.ColumnName == form);
                    }
                    else
                    {
                        var constantColumn = new LocalConstantColumn(parameter.MapLine.Map) { Name = form, ReturnValue = form };
                        parameter.MapLine.Map.Columns.Add(constantColumn);
                        var columnSetting = new ColumnSetting(parameter.MapLine, constantColumn);
                        parameter.ColumnSetting = columnSetting;
                    }
                    return;
                case "RecordDesc":
                    // The record description is required only when position 5 equals '1'.
                    parameter.IsRequired = fields[5].ToString() == "1";
                    return;
                case "WindowNumber":
                    try
                    {
                        // The window number at position 1 becomes a constant column named and
                        // valued with its digits, so 3 gives a column named '3'. A conversion
                        // error is swallowed and the parameter is left as it was.
                        var winNum = Convert.ToInt32(fields[1]);
                        if (parameter.MapLine.Map.Columns.Any(t => t.Name == winNum.ToString()))
                        {
                            if (parameter.ColumnSetting == null)
                                parameter.ColumnSetting = parameter.MapLine.ColumnSettings.First(t => t.ColumnName == winNum.ToString());
                        }
                        else
                        {
                            var constantColumn = new LocalConstantColumn(parameter.MapLine.Map) { Name = winNum.ToString(), ReturnValue = winNum.ToString() };
                            parameter.MapLine.Map.Columns.Add(constantColumn);
                            var columnSetting = new ColumnSetting(parameter.MapLine, constantColumn);
                            parameter.ColumnSetting = columnSetting;
                        }
                    }
                    catch
                    {
                    }
                    return;
                // UpdateIfExists defaults to a list column named 'FALSE' with selected value '0'.
                // The column is shared by name across the map's lines, and a newly created setting
                // is added both to the line's ColumnSettings and to the parameter.
                case "UpdateIfExists":
                    if (parameter.MapLine.Map.Columns.Any(t => t.Name == "FALSE"))
                    {
                        if (parameter.ColumnSetting == null)
                            parameter.ColumnSetting = parameter.MapLine.ColumnSettings.First(t => t.ColumnName == "FALSE");
                    }
                    else
                    {
                        var listColumn = new ListColumn(parameter.MapLine.Map) { Name = "FALSE", SelectedValue = "0" };
                        parameter.MapLine.Map.Columns.Add(listColumn);
                        var columnSetting = new ColumnSetting(parameter.MapLine, listColumn);
                        parameter.MapLine.ColumnSettings.Add(columnSetting);
                        parameter.ColumnSetting = columnSetting;
                    }
                    return;
            }
        }

        /// <summary>
        /// Window version: binds WindowID to a constant column named after the whole
        /// TechnicalValue, and gives UpdateIfExists the shared 'FALSE' list column.
        /// </summary>
        private void ProcessSpecificWindowFields(MapLineParameter parameter, object[] fields)
        {
            switch (parameter.TechnicalName)
            {
                case "WindowID":
                    if (parameter.MapLine.Map.Columns.Any(t => t.Name == parameter.MapLine.TechnicalValue))
                    {
                        if (parameter.ColumnSetting == null)
                            parameter.ColumnSetting = parameter.MapLine.ColumnSettings.First(t => t.ColumnName == parameter.MapLine.TechnicalValue);
                    }
                    else
                    {
                        var constantColumn = new LocalConstantColumn(parameter.MapLine.Map) { Name = parameter.MapLine.TechnicalValue, ReturnValue = parameter.MapLine.TechnicalValue };
                        parameter.MapLine.Map.Columns.Add(constantColumn);
                        var columnSetting = new ColumnSetting(parameter.MapLine, constantColumn);
                        parameter.ColumnSetting = columnSetting;
                    }
                    return;
                case "UpdateIfExists":
                    if (parameter.MapLine.Map.Columns.Any(t => t.Name == "FALSE"))
                    {
                        if (parameter.ColumnSetting == null)
                            parameter.ColumnSetting = parameter.MapLine.ColumnSettings.First(t => t.ColumnName == "FALSE");
                    }
                    else
                    {
                        var listColumn = new ListColumn(parameter.MapLine.Map) { Name = "FALSE", SelectedValue = "0" };
                        parameter.MapLine.Map.Columns.Add(listColumn);
                        var columnSetting = new ColumnSetting(parameter.MapLine, listColumn);
                        parameter.MapLine.ColumnSettings.Add(columnSetting);
                        parameter.ColumnSetting = columnSetting;
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns the numeric field type stored in the definition row into the name shown for a
        /// parameter. Codes without a case, such as 13, 19 or 0, return 'String'.
        /// </summary>
        public static string GetFormFieldType(int type)
        {
            switch (type)
            {
                case 1:
                    return "Long String";
                case 2:
                    return "Short String";
                case 3:
                    return "Date";
                case 4:
                    return "Currency";
                case 5:
                    return "Number";
                case 6:
                    return "List";
                case 7:
                    return "Checkbox";
                case 8:
                    return "Lookup";
                case 9:
                    return "Percentage";
                case 10:
                    return "Quantity";
                case 11:
                    return "File";
                case 12:
                    return "Folder";
                case 14:
                    return "Time";
                case 15:
                    return "Account";
                case 16:
                    return "Phone Number";
                case 17:
                    return "Email";
                case 18:
                    return "Linked Lookup";
                case 20:
                    return "Label";
                default:
                    return "String";

            }
        }

        #endregion
    }
}
