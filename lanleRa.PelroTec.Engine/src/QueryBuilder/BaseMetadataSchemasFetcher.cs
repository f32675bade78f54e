/*
 * Reads schema names from a provider's record source into a collection. LoadSchemas calls Init,
 * asks CalcSchemaName for a name on each NextRecord, adds only non-empty names and always calls
 * Close.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class BaseMetadataSchemasFetcher
    {
        private BaseSQLContext _sqlContext;
        private bool _trimSpaces;

        public BaseSQLContext SQLContext
        {
            get { return _sqlContext; }
        }

        public bool TrimSpaces
        {
            get { return _trimSpaces; }
            set { _trimSpaces = value; }
        }

        public BaseMetadataSchemasFetcher(BaseSQLContext sqlContext)
        {
            _sqlContext = sqlContext;
        }

        protected virtual void Init()
        {
        }

        protected virtual void Close()
        {
        }

        protected virtual bool NextRecord()
        {
            return false;
        }

        protected string TrimName(string name)
        {
            return TrimSpaces ? name.Trim() : name;
        }

        protected virtual void CalcSchemaName(AstTokenIdentifier name)
        {
            // The base leaves the name empty, so nothing is added unless a subclass overrides
            // this.
            name.Token = "";
        }

        public void LoadSchemas(SQLIdentifiersCollection schemas)
        {
            Init();
            try
            {
                while (NextRecord())
                {
                    // A fresh identifier for each record; the new collection item is assigned from
                    // it before it is disposed at the end of the block.
                    using (AstTokenIdentifier name = new AstTokenIdentifier(SQLContext))
                    {
                        CalcSchemaName(name);
                        if (!name.IsEmpty()) schemas.Add().Assign(name);
                    }
                }
            }
            finally
            {
                Close();
            }
        }
    }
}
