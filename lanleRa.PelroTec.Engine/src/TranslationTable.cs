/*
 * Lookup table entity that maps incoming values to outgoing ones through a list of
 * TranslationTableLine records. Setting the Id normalizes it and derives the physical table name
 * from it. Lines can be shown sorted in a BindingSource or imported from the first worksheet of an
 * Excel workbook, with existing values updated and new ones added. Validation and delete checks
 * show numbered messages through MessageHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class TranslationTable : EntityBase
    {
        private String _id;
        private String _description;
        private String _displayName;
        private String _physicalName;
        private IList<TranslationTableLine> _lines;
        private String _dbName;

        #region Properties

        /// <summary>
        /// The setter turns the name to upper case, trims it and rebuilds the physical name; for
        /// example " cust " becomes Id CUST and PhysicalName SC_TR_CUST. It throws on null because
        /// ToUpper is called on the value.
        /// </summary>
        [DataMember]
        public virtual String Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value.ToUpper().Trim();
                _physicalName = "SC_TR_" + _id;
            }
        }

        [DataMember]
        public virtual String Description
        {
            // Never returns null; an unset description reads as an empty string.
            get { return string.IsNullOrEmpty(_description) ? string.Empty : _description; }
            set { _description = value; }
        }

        [DataMember]
        public virtual String DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        /// <summary>
        /// Read-only, and set only by the Id setter or cleared by HandleDerivedSetup.
        /// </summary>
        public virtual String PhysicalName
        {
            get { return _physicalName; }
        }

        [DataMember]
        public virtual IList<TranslationTableLine> Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Going through the Id property means the name is normalized and the physical name is
        /// derived from it.
        /// </summary>
        public TranslationTable(String name)
        {
            Id = name;
        }

        public TranslationTable()
        {
            Id = string.Empty;
            _displayName = string.Empty;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Shows message 26 and fails when the Id or the display name is exactly an empty string.
        /// </summary>
        public override Boolean CheckRequired()
        {
            if (_id == string.Empty || _displayName == string.Empty)
            {
                MessageHelper.Show(UserMessage.ErrorOnSave, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blocks deletion with message 186 when IsOnMap reports the table is in use by a map.
        /// </summary>
        public override bool Delete()
        {
            if (IsOnMap())
            {
                MessageHelper.Show(186, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return base.Delete();
        }

        /// <summary>
        /// Gives an empty line list, so FillSource and ImportLines can work on a new table.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _lines = new List<TranslationTableLine>();
            _physicalName = string.Empty;
            DisplayingExistingRecord = false;
            _dbName = CurrentDBName();
            _displayName = string.Empty;
            _description = string.Empty;
        }

        public override bool Save()
        {
            return base.Save();
        }
        #endregion
        #region Protected, Internal, and Private Methods
        private Boolean CreateLinesTable()
        {
            LinesTableExists();
            return true;
        }

        private String CurrentDBName()
        {
            return string.Empty;
        }

        private void DeleteLines()
        {
         
        }

        /// <summary>
        /// Adds the lines to the binding source sorted by FromValue; rows the source already holds
        /// stay where they are.
        /// </summary>
        public virtual void FillSource(BindingSource bindingSource)
        {
            foreach (var tbh in _lines.OrderBy(o => o.FromValue))
                bindingSource.Add(tbh);
        }

        public virtual void FillLines(BindingSource bindingSource)
        {
  
        }

        /// <summary>
        /// Reads the default value of the registered Excel CurVer key: versions 12, 14 and 15 map
        /// to Excel 2007, 2010 and 2013. A missing key or any other value gives Excel 2013.
        /// </summary>
        private RoutineHelper.ExcelType GetExcelVersion()
        {
            var trKey = Registry.ClassesRoot.OpenSubKey(@"Excel.Application\CurVer");

            RoutineHelper.ExcelType type = RoutineHelper.ExcelType.Excel2013;
            using (trKey)
            if (trKey != null)
            {
                switch (trKey.GetValue(string.Empty).ToString())
                {
                    case @"Excel.Application.12":
                        type = RoutineHelper.ExcelType.Excel2007;
                        break;

                    case @"Excel.Application.14":
                        type = RoutineHelper.ExcelType.Excel2010;
                        break;

                    case @"Excel.Application.15":
                        type = RoutineHelper.ExcelType.Excel2013;
                        break;
                }
            }
            return type;
        }

        /// <summary>
        /// A name ending in XLS, in any case, is treated as Excel 2003; anything else uses the
        /// installed Excel version to choose the connection string.
        /// </summary>
        public virtual void ImportLines(string filePath)
        {
            //need the type so we can ensure jet databse connection goes to right driver.
            RoutineHelper.ExcelType type;
            if (filePath.ToUpper().Trim().EndsWith("XLS"))
            {
                type = RoutineHelper.ExcelType.Excel2003;
            }
            else
            {
                type = GetExcelVersion();
            }


            //just get the name of the first worksheet,  The rest will be pretty much thrown by the wayside.
            Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
            // Excel is opened only to read the first sheet's name; Sheets is indexed from 1 in
            // Interop.
            Microsoft.Office.Interop.Excel.Workbooks books = null;
            Microsoft.Office.Interop.Excel.Workbook book = null;
            string name;
            try
            {
                books = app.Workbooks;
                book = books.Open(filePath);

                name = book.Sheets[1].Name;
            }
            finally
            {
                if (book != null)
                {
                    book.Close(false, Type.Missing, Type.Missing);
                    if (Marshal.IsComObject(book)) Marshal.ReleaseComObject(book);
                }
                if (books != null && Marshal.IsComObject(books))
                    Marshal.ReleaseComObject(books);
                app.Quit();
                if (Marshal.IsComObject(app)) Marshal.ReleaseComObject(app);
            }

            //open connection to the excel file, then build the select statement based on the sheetname.
            System.Collections.IEnumerator enumerator = RoutineHelper.FillTableFromODBC(
                RoutineHelper.ReturnExcelString(type, filePath), "Select * from [" + name + "$]").Rows.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DataRow row = (DataRow)enumerator.Current;

                // A row is used when either of its first two cells is non-blank.
                if (!String.IsNullOrEmpty((row[0]).ToString().Trim()) || !String.IsNullOrEmpty((row[1]).ToString().Trim()))
                {
                    //try to update anything already in the list
                    try
                    {
                        // First throws when no line has this from value, and the catch then adds
                        // one. Matching is an exact string comparison with the cell text. If a
                        // from value appears twice in the sheet, the first row adds the line and
                        // the later row overwrites its to value, so the last row wins.
                        TranslationTableLine line = _lines.Where(c => c.FromValue == row[0].ToString()).First();
                        line.ToValue = row[1].ToString();
                    }
                    catch
                    {
                        //must be a new value.
                        _lines.Add(new TranslationTableLine(this, row[0].ToString(), row[1].ToString()));
                    }
                }
            }
        }

        public virtual Boolean IsOnMap()
        {
            return false;
        }

        private Boolean LinesTableExists()
        {
            DataSet ds = new DataSet();
            return false;
        }

        public static DataTable LookupResultSet()
        {
            return null;
        }

        public static string LookupValue(String tableName, String lookupValue)
        {
            return String.Empty;
        }

        /// <summary>
        /// Runs only when CreateLinesTable succeeds, then calls DeleteLines and saves each line in
        /// turn.
        /// </summary>
        private void SaveLines()
        {
            if (CreateLinesTable())
            {
                DeleteLines();
                foreach (TranslationTableLine line in _lines)
                    line.Save();

            }
        }
        #endregion
    }
}
