/*
 * A lookup option whose rows come from a fixed SQL string given at construction, run through the
 * base class's DataHelper each time GetData is called.
 */
using System.Collections.Generic;
using System.Data;
using System.Security.Permissions;

namespace lanleRa.PelroTec.Engine
{
    public class SqlLookupOption : LookupOption
    {
        #region Declarations

        string _sqlString;

        #endregion

        #region Properties

        public string SqlString
        {
            get { return _sqlString; }
        }
        #endregion

        #region Constructors

        public SqlLookupOption(
            string sqlString,
            DataHelper dataHelper,
            string windowTitle,
            string listTitle,
            int column1Width,
            int column2Width,
            List<ReturnToTextBoxOption> returnToOptions)
            : base(
            dataHelper,
            windowTitle,
            listTitle,
            column1Width,
            column2Width,
            returnToOptions)
        {
            _sqlString = sqlString;
        }
        #endregion

        /// <summary>
        /// Returns a copy of the first result table, so the caller's table is separate from the
        /// DataSet that FillDataSet built. The helper's Execute text is left set to this query.
        /// </summary>
        public override DataTable GetData()
        {
            DataHelper.Execute = _sqlString;
            return DataHelper.FillDataSet().Tables[0].Copy();
        }
    }
}
