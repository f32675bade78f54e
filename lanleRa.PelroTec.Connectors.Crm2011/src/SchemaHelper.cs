/*
 * Builds empty DataTable schemas for organizations, entities and attributes, naming the columns
 * with shared constants so code that fills or reads the rows can index them by the same names.
 * Each call returns a new table that has columns only and no rows.
 */
using lanleRa.PelroTec.Engine;
using System.Data;
using Microsoft.Xrm.Sdk.Metadata;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public static class SchemaHelper
    {
        /// <summary>
        /// Column keys for the tables below; code that indexes rows by literal text, such as
        /// row["Organization"], must use the same spelling.
        /// </summary>
        public const string ColumnOrganization = "Organization";
        public const string ColumnAttribute = "Attribute";
        public const string ColumnRequired = "Required";
        public const string ColumnType = "Type";
        public const string ColumnName = "Name";
        public const string ColumnNumber = "Number";
        public const string ColumnDisplayName = "DisplayName";
        public const string ColumnEntity = "Entity";
        public const string ColumnMetaUrl = "MetaUrl";
        public const string ColumnServiceUrl = "ServiceUrl";
        public const string ColumnTechnical = "TechnicalName";

        public static DataTable GetOrganizationTable()
        {
            // The collection initializer adds columns in order, so that order sets their ordinals:
            // Organization is column 0 and MetaUrl is column 3.
            DataTable table = new DataTable
            {
                Columns =
                {
                    new DataColumn(ColumnOrganization,typeof(string)), 
                    new DataColumn(ColumnDisplayName,typeof(string)),
                    new DataColumn(ColumnServiceUrl,typeof(string)),
                    new DataColumn(ColumnMetaUrl,typeof(string))
                }
            };
            return table;
        }

        public static DataTable GetEntitiesTable()
        {
            DataTable table = new DataTable
            {
                Columns =
                {
                    new DataColumn(ColumnEntity,typeof(string)), 
                    new DataColumn(ColumnDisplayName,typeof(string)),
                    new DataColumn(ColumnNumber,typeof(int))
                }
            };
            return table;
        }

        public static DataTable GetAttributesTable()
        {
            DataTable table = new DataTable
            {
                Columns =
                {
                    new DataColumn(ColumnAttribute,typeof(string)), 
                    new DataColumn(ColumnDisplayName,typeof(string)),
                    new DataColumn(ColumnType,typeof(string)),
                    new DataColumn(ColumnEntity,typeof(string)),
                    new DataColumn(ColumnRequired,typeof(bool)),
                    new DataColumn(ColumnTechnical,typeof(string))
                }
            };
            return table;
        }
    }
}
