/*
 * Reads database names from a forward-only reader opened by running Query through the metadata
 * provider, instead of from a DataTable. Init opens the reader and resolves NameFieldName with
 * GetOrdinal. NextRecord advances the reader, CalcDatabaseName reads the column on the current
 * row, and Close releases the reader. Unlike the parent, CalcDatabaseName does not call the base
 * implementation, so only the read column is appended. ValidateQuery stands apart: it opens a
 * reader and closes it at once.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// MetadataDatabasesFetcher implementation that takes data from IDataReader.
    /// </summary>
    public class MetadataDatabasesFetcherFromQuery: MetadataDatabasesFetcherFromDatatable
    {
        /// <summary>
        /// Open source query and fetch data.
        /// </summary>
        public MetadataDatabasesFetcherFromQuery(BaseSQLContext sqlContext): base(sqlContext) {
        }

        IDataReader _dataReader;
        
        /// <summary>
        /// Source reader (null if DataTable specified).
        /// </summary>
        public IDataReader Datareader {
            get { return _dataReader; }
        }
        
        string _query;
        
        /// <summary>
        /// SQL-query to get databases list.
        /// </summary>
        public string Query {
            get { return _query; }
            set { _query = value; }
        }

        /// <summary>
        /// Validate SQL-query specified in Query property.
        /// </summary>
        public bool ValidateQuery() {
            // Any exception from executing the query makes the result false; the finally block
            // closes whatever reader was opened, whether the query succeeded or not.
            bool result = true;
            IDataReader tableReader = null;       
            
            try {
                tableReader = SQLContext.MetadataProvider.ExecSQL(Query, true);
            } catch {
                result = false;
            } finally {
                if (tableReader != null && !tableReader.IsClosed) {
                    tableReader.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Prepare before fetch data. Implementation must define NameField.
        /// </summary>
        public override void Init() {
            // When the provider cannot run SQL, this throws before any reader is opened or
            // NameField is changed.
            if (SQLContext.MetadataProvider.CanExecSQL) {
                if (!string.IsNullOrEmpty(Query)) {
                    _dataReader = SQLContext.MetadataProvider.ExecSQL(Query, false);
                } else {
                    // With an empty Query the reader is null. The members below use Datareader
                    // without a null check, so they rely on a query having been set.
                    _dataReader = null;
                }
            } else {
                throw new AstException(Helpers.Localizer.GetString("strMetadataProviderCantExecSQL", Helpers.strMetadataProviderCantExecSQL));
            }
            if (!string.IsNullOrEmpty(NameFieldName)) {
                // IDataRecord.GetOrdinal throws IndexOutOfRangeException for an unknown column,
                // whereas the parent's IndexOf returns -1.
                NameField = Datareader.GetOrdinal(NameFieldName);
            } else {
                NameField = -1;
            }
        }

        /// <summary>
        /// Update databases name.
        /// </summary>
        protected override void CalcDatabaseName(SQLQualifiedName name) {
            // Convert.ToString accepts any column type and turns DBNull into an empty string
            // before TrimName.
            if(NameField != -1)
                name.AddName(TrimName(System.Convert.ToString(Datareader.GetValue(NameField))), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
        }

        /// <summary>
        /// Move to next record.
        /// </summary>
        protected override bool NextRecord() {
            // Read returns false once the rows are exhausted; the reader cannot go back.
            return Datareader.Read();
        }

        /// <summary>
        /// Finally close data reader.
        /// </summary>
        protected override void Close() {
            Datareader.Close();
        }
    }
}
