/*
 * Adapts the SQL Server provider to SQL Server Compact by switching off databases, schemas,
 * procedures, synonyms and views, and by reading columns through INFORMATION_SCHEMA.COLUMNS.
 * Catalog objects and relations first go through the Compact-specific helpers. The inherited SQL
 * Server loading is used only when a helper returns false. Everything not overridden here is
 * inherited unchanged from MSSQLSyntaxProvider.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(MSSQLCESyntaxProvider), "Syntax.MSSQLCESyntaxProvider.bmp")]
    public class MSSQLCESyntaxProvider : MSSQLSyntaxProvider
    {
        public override string GetSyntaxProviderDescription()
        {
            return "Microsoft SQL Server Compact";
        }
        public override bool IsSupportDatabases()
        {
            return false;
        }
        public override bool IsSupportSchemas()
        {
            return false;
        }
        public override bool IsSupportProcedures()
        {
            return false;
        }
        public override bool IsSupportSynonyms()
        {
            return false;
        }
        public override bool IsSupportViews()
        {
            return false;
        }

        /// <summary>
        /// Returns no rows, both through top (0) and through the never-true 0&lt;&gt;0 condition,
        /// so only the column shape is read. With field name Id and object T it gives select top
        /// (0) Id from T a where 0&lt;&gt;0.
        /// </summary>
        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            string stFields;
            if (string.IsNullOrEmpty(fieldName))
            {
                stFields = "*";
            }
            else
            {
                stFields = fieldName;
            }

            return "select top (0) " + stFields + " from " + objectExpression + " a where 0<>0";
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // A false result from the helper means it loaded nothing, and then the SQL Server base
            // loading runs instead.
            if (!LoadMetadataHelpers.LoadMetadataObjectsMSSQLCE(sqlContext, metadataContainer, metadataFilter, database))
            {
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Relations use the same fallback: the inherited loading runs only when the Compact
            // helper returns false.
            if (!LoadMetadataHelpers.LoadMetadataRelationsMSSQLCE(sqlContext, metadataContainer, metadataFilter, database))
            {
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
        {
            string stName;
            // The name is taken unquoted because it is compared as a string literal. Since schemas
            // are unsupported, the table name alone selects the columns.
            stName = metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            MetadataFieldsFetcherFromQuery fetcher = new MetadataFieldsFetcherFromQuery(sqlContext);
            // Single quotes are doubled and a null name becomes an empty literal. Ordering by
            // ORDINAL_POSITION keeps the fields in table order.
            fetcher.Query = "select " +
                "c.TABLE_NAME, c.COLUMN_NAME, c.DATA_TYPE, c.CHARACTER_MAXIMUM_LENGTH, c.NUMERIC_PRECISION, " +
                "c.IS_NULLABLE, c.COLUMN_DEFAULT " +
                "from " +
                "INFORMATION_SCHEMA.COLUMNS c " +
                "where " +
                "c.TABLE_NAME='" + (stName ?? string.Empty).Replace("'", "''") + "' " +
                "order by " +
                "c.ORDINAL_POSITION";
            // Each property names a column of the query result, so renaming a column in the select
            // list requires changing the matching name here.
            fetcher.NameFieldName = "COLUMN_NAME";
            fetcher.ServerTypeFieldName = "DATA_TYPE";
            fetcher.SizeFieldName = "CHARACTER_MAXIMUM_LENGTH";
            fetcher.PrecisionFieldName = "NUMERIC_PRECISION";
            fetcher.DefaultValueFieldName = "COLUMN_DEFAULT";
            fetcher.NullableFieldName = "IS_NULLABLE";
            // NonNullableValue is null here, unlike the Informix provider's true, and IS_NULLABLE
            // is the column read for nullability.
            fetcher.NonNullableValue = null;

            fetcher.LoadFields(metadataObject.Fields);
        }


        public override Type GetEditPropsFormClass(object forObj)
        {
            if (forObj is Link)
            {
                return ControlFactory.GetLinkPropertiesFormType();
            }
            if (forObj is DataSource)
            {
                return ControlFactory.GetDataSourcePropertiesFormType();
            }
            // UnionSubQuery gets the Compact query properties form, and Link and DataSource get
            // the shared forms. Everything else goes to the SQL Server base provider.
            if (forObj is UnionSubQuery)
            {
                return ControlFactory.GetQueryPropertiesMSSQLCEFormType();
            }
            return base.GetEditPropsFormClass(forObj);
        }
    }
}
