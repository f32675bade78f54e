using System;
using System.Data;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>Represents PostgreSQLMetadataObjectFetcherFromQuery class.</summary>
    internal class PostgreSQLMetadataObjectFetcherFromQuery: MetadataObjectFetcherFromQuery
    {
        #region Methods
        /// <summary>Initializes a new instance of the <see cref="PostgreSQLMetadataObjectFetcherFromQuery" /> class.</summary>
        /// <param name="sqlContext">The SQL context.</param>
        public PostgreSQLMetadataObjectFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext) {
        }
        /// <summary>
        /// Should be overridden in descendants. <see cref="FillMetadataObject" />
        /// </summary>
        /// <returns>
        /// True if System Object.
        /// </returns>
        /// <devdoc>This method will be called in ForEach - Next
        /// for fill dosSystem field value</devdoc>
        protected override bool CalcSystemFlag() {
            // The default is false, so a missing name column or a short name marks the object as
            // not system.
            bool result = false;
            try {
                // Names beginning with pg_ are flagged as system; Substring throws
                // ArgumentOutOfRangeException on names under three characters, and that case is
                // caught below.
                if ((NameField != -1) && (Convert.ToString(DataReader.GetValue(NameField)).Substring(0, 3) == "pg_")) {
                    result = true;
                }
            }
            catch (ArgumentOutOfRangeException) {
            }
            // Reached either from the pg_ check or from the swallowed exception, which leaves
            // result false.
            return result;
        }

        #endregion
    }
}    
