/*
 * Holds one From/To pair of a translation table and reads and writes such pairs in the table named
 * by the parent's PhysicalName. Save keys on From, updating To when a row with that From exists
 * and inserting a row otherwise. GetTranslationLines reads every row into a new list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class TranslationTableLine
    {
        private string _from;
        private string _to;
        private TranslationTable _parent;

        /// <summary>
        /// The setter trims, but the constructor stores its arguments as given.
        /// </summary>
        public string From
        {
            get { return _from; }
            set { _from = value.Trim(); }
        }

        public string To
        {
            get { return _to; }
            set { _to = value.Trim(); }
        }

        public TranslationTable Parent
        {
            get { return _parent; }
        }
        
        public TranslationTableLine(TranslationTable parent, string from, string to)
        {
            _to = to;
            _from = from;
            _parent = parent;
        }

        /// <summary>
        /// Wraps the name in brackets and doubles any closing bracket, so "a]b" becomes "[a]]b]".
        /// </summary>
        private static string QuoteTableName(string physicalName)
        {
            return "[" + physicalName.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The insert branch supplies values by position, so the table's first two columns must
        /// take From and To in that order. Returns true when the batch runs; an exception from
        /// ExecuteNonQuery is not caught here.
        /// </summary>
        public bool Save()
        {
            string tableName = QuoteTableName(_parent.PhysicalName);

            _parent.Connection.Execute = "if exists(select [From] from DYNAMICS.dbo." + tableName + " where [From] = '" +
                _from.Replace("'", "''") + "') " +
                " begin " +
                "     update DYNAMICS.dbo."+tableName + " set [To] = '" +
                _to.Replace("'", "''") +
                "' where [From] = '" +
                _from.Replace("'", "''") +
                "' " +
                "  end  " +
                " else " +
                " begin " +
                "     insert DYNAMICS.dbo."+tableName + 
                " Select '" +
                _from.Replace("'", "''") +
                "','" +
                _to.Replace("'", "''") +
                "' " +
                " end";
            
            _parent.Connection.ExecuteNonQuery();

            return true;
        }      

        /// <summary>
        /// Replaces whatever list the caller passed with a new one holding every row, with From and
        /// To trimmed.
        /// </summary>
        public static void GetTranslationLines(TranslationTable table, ref List<TranslationTableLine> list)
        {
            list = null;
            list = new List<TranslationTableLine>();
            DataSet ds = new DataSet();

            table.Connection.Execute = "SELECT * FROM DYNAMICS.dbo." + QuoteTableName(table.PhysicalName);
            ds = table.Connection.FillDataSet();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                TranslationTableLine transLine = new TranslationTableLine(table, row["From"].ToString().Trim(),
                    row["To"].ToString().Trim());
                list.Add(transLine);
            }
        }
    }
}
