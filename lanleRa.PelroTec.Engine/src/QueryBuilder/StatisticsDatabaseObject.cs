/*
 * Describes one database object used by a query: its schema, name, database and full name, its
 * metadata when known, and the aliases the query refers to it by. The constructor clones the names
 * it receives so the instance owns them, and replaces a missing schema, name or database with an
 * empty one. Dispose releases those owned parts along with the alias list.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// класс статистики, описывающий объект БД с его метаданными
    /// </summary>
    public class StatisticsDatabaseObject : StatisticsBase
    {
        private AstTokenIdentifier _schema;
        /// <summary>
        /// имя схемы
        /// </summary>
        public AstTokenIdentifier Schema
        {
            get { return _schema; }
        }

        private AstTokenIdentifier _name;
        /// <summary>
        /// имя объекта
        /// </summary>
        public AstTokenIdentifier Name
        {
            get { return _name; }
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

        /// <summary>
        /// Held by reference; it may be null and is not disposed here.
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
        /// Created empty in the constructor; StatisticsDatabaseObjectList fills it with Assign
        /// after construction.
        /// </summary>
        private AstIdentifierList _aliases;
        /// <summary>
        /// список алиасов
        /// </summary>
        public AstIdentifierList Aliases
        {
            get { return _aliases; }
        }

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="queryBuilder">построитель запросов</param>
        /// <param name="sqlContext">контекст</param>
        /// <param name="metadataObject">метаданные объекта</param>
        /// <param name="schema">схема</param>
        /// <param name="name">имя объекта</param>
        /// <param name="database">БД</param>
        /// <param name="fullName">полное имя</param>
        public StatisticsDatabaseObject(
            QueryBuilder queryBuilder, 
            BaseSQLContext sqlContext,
            MetadataObject metadataObject,
            AstTokenIdentifier schema, 
            AstTokenIdentifier name, 
            SQLQualifiedName database, 
            SQLQualifiedName fullName) : base(queryBuilder, sqlContext)
        {
            _metadataObject = metadataObject;
            // A null schema, name or database becomes an empty value of the same kind, so these
            // getters never return null.
            if (schema != null)
            {
                _schema = schema.Clone(SQLContext);
            }
            else
            {
                _schema = new AstTokenIdentifier(SQLContext);
            }
            if (name != null)
            {
                _name = name.Clone(SQLContext);
            }
            else
            {
                _name = new AstTokenIdentifier(SQLContext);
            }
            if (database != null)
            {
                _database = database.Clone(SQLContext);
            }
            else
            {
                _database = new SQLQualifiedName(SQLContext);
            }
            // fullName has no null check and must be non-null. Datasource is cleared on the clone,
            // which is a separate object from the caller's fullName.
            _fullName = fullName.Clone(SQLContext);
            if (_fullName is SQLDatabaseObject)
            {
                ((SQLDatabaseObject)_fullName).Datasource = null;
            }
            _aliases = new AstIdentifierList(SQLContext);
        }

        /// <summary>
        /// Disposes the owned clones and the alias list, but leaves the metadata object alone.
        /// </summary>
        public override void Dispose()
        {
            if (_schema != null) _schema.Dispose();
            if (_name != null) _name.Dispose();
            if (_database != null) _database.Dispose();
            if (_fullName != null) _fullName.Dispose();
            if (_aliases != null) _aliases.Dispose();
            base.Dispose();
        }
    }
}
