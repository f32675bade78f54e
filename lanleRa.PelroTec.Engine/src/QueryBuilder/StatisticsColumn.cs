/*
 * Describes one database column used by a query. It holds the column's name parts, the metadata of
 * the column and of its object when known, and whether the column is selected or used in query
 * text. The constructor clones every name it receives so the instance owns its copies, and builds
 * a full name from the database, schema, object and column parts. Dispose releases those copies.
 * FieldType comes from the column metadata, or is DbType.Object when there is none.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// класс статистики, описывающий поле БД с его метаданными
    /// </summary>
    public class StatisticsColumn : StatisticsBase
    {
        /// <summary>
        /// An owned clone, released in Dispose, like the other name fields.
        /// </summary>
        private SQLQualifiedName _name;
        /// <summary>
        /// имя поля
        /// </summary>
        public SQLQualifiedName Name
        {
            get { return _name; }
        }

        private AstTokenIdentifier _schema;
        /// <summary>
        /// имя схемы
        /// </summary>
        public AstTokenIdentifier Schema
        {
            get { return _schema; }
        }

        private AstTokenIdentifier _objectName;
        /// <summary>
        /// имя объекта (таблицы)
        /// </summary>
        public AstTokenIdentifier ObjectName
        {
            get { return _objectName; }
        }

        private SQLQualifiedName _database;
        /// <summary>
        /// имя БД
        /// </summary>
        public SQLQualifiedName Database
        {
            get { return _database; }
        }

        private SQLQualifiedName _fullName;
        /// <summary>
        /// полное имя
        /// </summary>
        public SQLQualifiedName FullName
        {
            get { return _fullName; }
        }

        private bool _selected;
        /// <summary>
        /// атрибут того, что это поле выбирается
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
        }

        private bool _usedInQueryText;
        /// <summary>
        /// атрибут того, что это поле применяется в запросе
        /// </summary>
        public bool UsedInQueryText
        {
            get { return _usedInQueryText; }
        }

        /// <summary>
        /// тип поля
        /// </summary>
        public System.Data.DbType FieldType
        {
            get { return GetFieldType(); }
        }

        /// <summary>
        /// Held by reference, not cloned and not disposed here; it may be null.
        /// </summary>
        private MetadataField _metadataField;
        /// <summary>
        /// описыватель поля 
        /// </summary>
        public MetadataField MetadataField
        {
            get
            {
                return _metadataField;
            }
        }

        private MetadataObject _metadataObject;
        /// <summary>
        /// описыватель объекта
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
        /// <param name="queryBuilder">запросостроитель</param>
        /// <param name="sqlContext">контекст</param>
        /// <param name="metadataField">описатель поля</param>
        /// <param name="name">имя</param>
        /// <param name="metadataObject">описатель объекта</param>
        /// <param name="schema">схема</param>
        /// <param name="objectName">имя объекта</param>
        /// <param name="database">имя БД</param>
        /// <param name="selected">выбирался</param>
        /// <param name="usedInQueryText">используется</param>
        public StatisticsColumn(QueryBuilder queryBuilder,
            BaseSQLContext sqlContext,
            MetadataField metadataField,
            SQLQualifiedName name,
            MetadataObject metadataObject,
            AstTokenIdentifier schema,
            AstTokenIdentifier objectName,
            SQLQualifiedName database,
            bool selected,
            bool usedInQueryText) : base(queryBuilder, sqlContext)
        {
            _metadataField = metadataField;
            // name, schema, objectName and database are cloned with no null check, so all four
            // must be non-null. metadataField and metadataObject may be null.
            _name = name.Clone(SQLContext);
            _metadataObject = metadataObject;
            _schema = schema.Clone(SQLContext);
            _objectName = objectName.Clone(SQLContext);
            _database = database.Clone(SQLContext);
            _selected = selected;
            _usedInQueryText = usedInQueryText;
            // Datasource is cleared on this object's own clone before the full name is cloned from
            // it.
            if (_database is SQLDatabaseObject)
            {
                ((SQLDatabaseObject)_database).Datasource = null;
            }
            _fullName = _database.Clone(SQLContext);
            // The schema is added only when its token is non-empty, so an empty schema leaves no
            // empty part in the full name.
            if (!string.IsNullOrEmpty(_schema.Token))
            {
                _fullName.AddName(_schema.Clone(SQLContext));
            }
            _fullName.AddName(_objectName.Clone(SQLContext));
            // Column name parts are added from the last index down to the first. With parts at
            // indexes 0 and 1, part 1 is added before part 0.
            for (int I = _name.Count - 1; I >= 0; I--)
            {
                _fullName.AddName(_name[I].Clone(SQLContext));
            }
        }

        /// <summary>
        /// уничтожение
        /// </summary>
        public override void Dispose()
        {
            // Only the clones made in the constructor are disposed; the metadata objects are not
            // touched.
            if (_name != null) _name.Dispose();
            if (_schema != null) _schema.Dispose();
            if (_objectName != null) _objectName.Dispose();
            if (_database != null) _database.Dispose();
            if (_fullName != null) _fullName.Dispose();
            base.Dispose();
        }

        private System.Data.DbType GetFieldType()
        {
            // Without column metadata the type is reported as DbType.Object.
            if (_metadataField != null)
            {
                return _metadataField.FieldType;
            }
            return DbType.Object;
        }
    }
}
