/*
 * Defines a rolling-number column that draws its next value from the database instead of from the
 * map's source data. HandleIncrement ignores its arguments and calls GetNextNumber. GetNextNumber
 * passes the stored NextNumber and 1 to the dbo.E1_fnIncrementDecrement SQL function and returns
 * the first result as text. The Column attribute and the ImageIndex, GetColumnImageClass and
 * GetColumnUrl overrides repeat the same index, icon class and URL base, so changing one means
 * changing the others. Save and ValidateImportColumn both turn a null Description into an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
	/// <summary>
	/// This class holds the definition of the global rolling column.
	/// Using this class you can have a rolling column which is attached to a map and
	/// globally retrieved.
	/// </summary>
    [Serializable]
    [DataContract]
	[Column("Global Rolling Column", true, 13, "fa fa-list-ol", "../../Engine/GlobalRollingColumn")]
	public class GlobalRollingColumn : RollingColumnBase
	{
	    public GlobalRollingColumn()
		{
		}

		public GlobalRollingColumn(Map map)
			: base(map)
		{
		}

        #region ColumnBase Members

        /// <summary>
        /// Gets the Image Index for this kind of column on the map.
        /// </summary>
        public override int ImageIndex
        {
            get { return 13; }
        }

        /// <summary>
        /// Gets the URL to a page that will handle editing this column.
        /// </summary>
        /// <returns>The absolute URL path to a page in the web site that will edit an 
        /// existing column.</returns>
        public override string GetColumnUrl()
        {
            return "../../Engine/GlobalRollingColumn/" + this.Id;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-list-ol";
        }

        /// <summary>
        /// This method is called when a save call is made
        /// to make sure that all required data has been supplied.
        /// </summary>
        public override bool CheckRequired()
        {
            // Only an empty string fails. A null NextNumber passes both this check and
            // HandleValidate.
            if (this.NextNumber == string.Empty)
                return false;

            return true;
        }

        /// <summary>
        /// Creates a copy of this instance and returns a reference to the new instance.
        /// </summary>
        /// <returns></returns>
        public override ColumnBase CopyColumn()
        {
            // Id and Description are not copied, so the copy starts with whatever values a new
            // instance gets for them.
            return new GlobalRollingColumn()
                   {
                       Name = Name,
                       RollingColumnUsed = RollingColumnUsed,
                       NextNumber = NextNumber,
                       IncrementRollingColumn = IncrementRollingColumn
                   };
        }

	    private string GetNextNumber()
	    {
	        // Quotes are doubled because the value is embedded in a SQL string literal, so AB'01
	        // becomes AB''01. This method reads NextNumber but never writes the returned value
	        // back to it.
	        string safeNumber = NextNumber == null ? null : NextNumber.Replace("'", "''");
	        return ReturnSQLResults(string.Format("select dbo.E1_fnIncrementDecrement('{0}',1)",
	            safeNumber))[0].ToString();
	    }
	    
        /// <summary>
        /// Stores this object in the database using nhibernate.
        /// </summary>
        public override bool Save()
        {
            // A null or empty Description is set to string.Empty before base.Save runs, so
            // base.Save always sees a non-null Description.
            if (string.IsNullOrEmpty(this.Description))
                this.Description = string.Empty;

            return base.Save();
        }

        /// <summary>
        /// Executes the increment rolling column process.
        /// </summary>
        /// <param name="parameterRow"></param>
        /// <param name="processingValues"></param>
        /// <param name="parameter"></param>
        /// <param name="executer"></param>
        /// <param name="tenantName"></param>
        /// <returns></returns>
        public override string HandleIncrement(DataRow parameterRow, IList<KeyValuePair<string, object>> processingValues, MapLineParameter parameter,
            IRemoteInterface executer, string tenantName)
        {
            // Every parameter is ignored, so each map line gets the next database-generated value
            // regardless of row data. This is consistent with UsesDocumentData returning false.
            return GetNextNumber();
        }

        /// <summary>
        /// Validates that I'm a valid column to save.
        /// </summary>
        /// <returns></returns>
        public override bool HandleValidate()
        {
            if (NextNumber == string.Empty)
                return false;

            return true;
        }

        /// <summary>
        /// Gets whether or not this column requires data from a map node to operator.
        /// This is true if the column needs data from a source or node to operator.
        /// </summary>
        public override bool UsesDocumentData
        {
            get { return false; }
        }

        public override string ValidateColumnOrder()
        {
            // Always returns an empty string; this column checks no ordering constraint.
            return string.Empty;
        }

        // This allows us to have all the needed things saved to columns - like default info.
        public override void ValidateImportColumn()
        {
            // The same null-to-empty step as Save, applied through the import validation hook.
            if (string.IsNullOrEmpty(this.Description))
                this.Description = string.Empty;
        }

        #endregion
    }
}
