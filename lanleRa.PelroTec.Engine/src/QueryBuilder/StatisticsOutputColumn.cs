/*
 * Describes one output column of a query: the expression text and its alias, the column name, the
 * object name and the object's alias, plus the column and object metadata when known. The
 * constructor stores every argument as given, with no copying or checks, so any of them may be
 * null. FieldType reports the metadata field type, or DbType.Object when there is no field
 * metadata.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Класс, содержащий выходное поле запроса
    /// </summary>
    public class StatisticsOutputColumn : StatisticsBase
    {
        /// <summary>
        /// Stored exactly as passed; it may be null or empty, like the other string fields.
        /// </summary>
        private string _expression;
        /// <summary>
        /// выражение
        /// </summary>
        public string Expression
        {
            get { return _expression; }
        }

        private string _expressionAlias;
        /// <summary>
        /// алиас выражения
        /// </summary>
        public string ExpressionAlias
        {
            get { return _expressionAlias; }
        }

        private string _columnName;
        /// <summary>
        /// имя поля
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
        }

        private string _objectAlias;
        /// <summary>
        /// алиас объекта
        /// </summary>
        public string ObjectAlias
        {
            get { return _objectAlias; }
        }

        private string _objectName;
        /// <summary>
        /// имя объекта
        /// </summary>
        public string ObjectName
        {
            get { return _objectName; }
        }

        /// <summary>
        /// тип поля
        /// </summary>
        public System.Data.DbType FieldType
        {
            get
            { return GetFieldType(); }
        }

        /// <summary>
        /// Held by reference and may be null. This class has no Dispose override, so it releases
        /// nothing of its own.
        /// </summary>
        private MetadataField _metadataField;
        /// <summary>
        /// описатель поля
        /// </summary>
        public MetadataField MetadataField
        {
            get
            {
                return _metadataField;
            }
        }

        /// <summary>
        /// Held by reference like the field metadata, and may be null on its own even when the
        /// field metadata is set.
        /// </summary>
        private MetadataObject _metadataObject;
        /// <summary>
        /// описатель объекта
        /// </summary>
        public MetadataObject MetadataObject
        {
            get
            {
                return _metadataObject;
            }
        }

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="queryBuilder">парсер</param>
        /// <param name="sqlContext">контекст sql</param>
        /// <param name="expression">выражение</param>
        /// <param name="expressionAlias">алиас выражения</param>
        /// <param name="columnName">имя поля</param>
        /// <param name="objectAlias">алиас объекта</param>
        /// <param name="objectName">имя объекта</param>
        /// <param name="metadataField">метаданные поля</param>
        /// <param name="metadataObject">метаданные объекта</param>
        public StatisticsOutputColumn(QueryBuilder queryBuilder,
            BaseSQLContext sqlContext,
            string expression,
            string expressionAlias,
            string columnName,
            string objectAlias,
            string objectName,
            MetadataField metadataField,
            MetadataObject metadataObject) : base(queryBuilder, sqlContext)
        {
            // Strings need no cloning because .NET strings are immutable. The metadata references
            // are shared with the caller.
            _expression = expression;
            _expressionAlias = expressionAlias;
            _columnName = columnName;
            _objectAlias = objectAlias;
            _objectName = objectName;
            _metadataField = metadataField;
            _metadataObject = metadataObject;
        }

        private System.Data.DbType GetFieldType()
        {
            // Without field metadata the type falls back to DbType.Object, so FieldType always
            // returns a DbType value.
            if (_metadataField == null)
            {
                return System.Data.DbType.Object;
            }
            return _metadataField.FieldType;
        }
    }
}
