/*
 * Reads schema names from a forward-only reader opened by running Query through the metadata
 * provider; NameFieldName names the column that holds the schema name. ValidateQuery opens a
 * reader and closes it at once, giving false when the query fails.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class MetadataSchemasFetcherFromQuery : BaseMetadataSchemasFetcher
    {
        private IDataReader _dataReader;
        private int _nameField = -1;

        public MetadataSchemasFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <summary>
        /// SQL query that lists the schemas.
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// Column of the query that holds the schema name.
        /// </summary>
        public string NameFieldName { get; set; }

        public bool ValidateQuery()
        {
            IDataReader reader = null;
            try
            {
                reader = SQLContext.MetadataProvider.ExecSQL(Query, true);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
            }
        }

        protected override void Init()
        {
            if (!SQLContext.MetadataProvider.CanExecSQL)
                throw new AstException(Helpers.Localizer.GetString("strMetadataProviderCantExecSQL", Helpers.strMetadataProviderCantExecSQL));
            _dataReader = SQLContext.MetadataProvider.ExecSQL(Query, false);
            _nameField = string.IsNullOrEmpty(NameFieldName) ? -1 : _dataReader.GetOrdinal(NameFieldName);
        }

        protected override bool NextRecord()
        {
            return _dataReader.Read();
        }

        protected override void CalcSchemaName(AstTokenIdentifier name)
        {
            if (_nameField != -1)
            {
                name.Token = TrimName(Convert.ToString(_dataReader.GetValue(_nameField)));
                name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
            }
            else
                base.CalcSchemaName(name);
        }

        protected override void Close()
        {
            if (_dataReader != null && !_dataReader.IsClosed)
                _dataReader.Close();
            _dataReader = null;
        }
    }
}
