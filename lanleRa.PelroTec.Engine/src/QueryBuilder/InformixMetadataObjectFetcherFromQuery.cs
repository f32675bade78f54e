/*
 * Chooses the metadata class for each catalog row while Informix objects load, by reading the
 * row's type code from TypeField and mapping only a few codes itself.
 */
using System;


namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class InformixMetadataObjectFetcherFromQuery : MetadataObjectFetcherFromQuery
    {
        public InformixMetadataObjectFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override System.Type CalcMetadataObjectClass()
        {
            // TABTYPE : T – Permanent base table in a standard database
            //    D – Dynamic-management table (SMI database)
            //    E – External table
            //    G – Generated table (SELECT INTO TEMP, WITH NO LOG, CREATE TABLE AS (SELECT))
            //    I – Index-organized table
            //    N – Non-static (MGM database)
            //    P – Permanent table in an ANSI-compliant database
            //    R – Remote table (Enterprise Replication database)
            //    S – Synonym
            //    U – Table including nested type table column data (In a typed table, all rows have a common structure described in a named row type.)
            //    V – View table
            //    X – Type table (in which all rows have a common structure, as defined by a named ROW type)
            //    W - System table

            string stType;
            // Convert.ToString turns DBNull into an empty string. That matches no case below, so
            // the row falls through to the base choice.
            stType = Convert.ToString(DataReader[TypeField]);

            // Only T becomes a table, and only V and S become views, so synonyms are treated as
            // views. P, E and the other listed codes are left to the base class, and the
            // comparison is case-sensitive.
            if (stType == "T")
            {
                return typeof(MetadataTable);
            }
            else if (stType == "V" || stType == "S")
            {
                return typeof(MetadataView);
            }

            return base.CalcMetadataObjectClass();
        }

    }

}
