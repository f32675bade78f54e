/*
 * Defines the abstract base that each SQL dialect provider derives from to describe its syntax to
 * the query builder. The base answers capability questions with virtual booleans, supplies default
 * quoting, aggregate, comparison and union operator lists, and maps node classes to extender
 * classes through a registry filled by derived constructors. Metadata requests either go straight
 * to the context's metadata provider or, when that provider can execute SQL, run a reload inside
 * BeginUpdate/EndUpdate that tries a server loader and then a driver loader. ValidateQuery builds
 * a scanner and a parser from the types a derived class returns, parses one SELECT, and reports
 * the first bad token.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using lanleRa.PelroTec.Engine.Properties;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Hidden from the designer toolbox. Derived classes must override GetScannerClass and
    /// GetParserClass before CreateScanner, CreateParser, ValidateQuery or GetKeywords can work,
    /// because the base versions return null.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class BaseSyntaxProvider : Component
    {
      
        /// <summary>
        /// Assigns the six union-operator images from the resource bundle. The fields are static,
        /// so every new provider instance reassigns the same shared images for all providers.
        /// </summary>
        protected BaseSyntaxProvider()
        {
            UnionImage = Resources.union;
            UnionAllImage = Resources.unionall;
            ExceptImage = Resources.except;
            ExceptAllImage = Resources.exceptall;
            IntersectImage = Resources.intersect;
            IntersectAllImage = Resources.intersectall;
        } // BaseSyntaxProvider

        /// <summary>
        /// Destroy is raised on every Dispose call, whatever the disposing flag, and before the
        /// base Component releases its site, so listeners can still reach this provider while they
        /// run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Destroy != null) Destroy(this, EventArgs.Empty);
            base.Dispose(disposing);
        } // Dispose

        /// <summary>
        /// Registry of node-class to extender-class pairs, searched in insertion order by
        /// FindExtenderClass. Each instance starts with an empty list, and Clone does not copy it.
        /// </summary>
        private List<AstClassToExtenderEntry>
          _extenders = new List<AstClassToExtenderEntry>();

      
        /// <summary>
        /// Creates a new instance of the SQLSyntaxProvider with the same options
        /// as the sql syntax provider.
        /// </summary>
        public virtual BaseSyntaxProvider Clone()
        {
            // Activator.CreateInstance(Type) needs a public parameterless constructor on the
            // concrete type, so a derived provider without one throws here. Only the two settings
            // below are copied. Event subscribers and registered extenders are not, and both
            // setters do nothing in the base class unless a derived class overrides them.
            BaseSyntaxProvider r = (BaseSyntaxProvider)Activator.CreateInstance(GetType());
            r.IdentCaseSens = IdentCaseSens;
            r.DenyIntoClause = DenyIntoClause;
            return r;
        } // Clone

        /// <summary>
        /// Copies all the settings from one sql syntax provider to another.
        /// </summary>
        /// <param name="source">
        /// <para>
        ///   The sql syntax provider that will be copied to the
        ///   new sql syntax provider.
        /// </para>
        /// </param>
        public void Assign(Component source)
        {
            // A source of any other Component type is ignored without an error, and this
            // provider's settings stay as they were.
            if (source is BaseSyntaxProvider)
            {
                IdentCaseSens = ((BaseSyntaxProvider)source).IdentCaseSens;
                DenyIntoClause = ((BaseSyntaxProvider)source).DenyIntoClause;
            } // if
        } // Assign

        /// <summary>
        /// Registers one extender per exact node class. The duplicate check calls FindExtenderClass
        /// with fromParent false, so it matches exact classes only: a subclass of an already
        /// registered class can still get its own extender, and registering the same class twice
        /// throws AstException.
        /// </summary>
        protected void RegisterExtender(Type nodeClass, Type extenderClass)
        {
            if (FindExtenderClass(nodeClass, false) == null)
            {
                AstClassToExtenderEntry entry = new AstClassToExtenderEntry();
                entry.NodeClass = nodeClass;
                entry.ExtenderClass = extenderClass;
                _extenders.Add(entry);
            }
            else
                throw new AstException("Extender for \"" + nodeClass.ToString() + "\" already registered!");
        } // RegisterExtender

        /// <summary>
        /// Registers the same extender for each class in turn. A duplicate partway through throws,
        /// and the classes before it stay registered.
        /// </summary>
        protected void RegisterExtender(Type[] nodeClasses, Type extenderClass)
        {
            for (int i = 0; i < nodeClasses.Length; i++)
                RegisterExtender(nodeClasses[i], extenderClass);
        } // RegisterExtender

        /// <summary>
        /// Hooks for derived dialects. The two class getters supply the concrete scanner and parser
        /// types for CreateScanner and CreateParser. The two Set*Params methods run right after
        /// each of those objects is created, so a dialect can configure them.
        /// </summary>
        internal virtual Type GetScannerClass() { return null; }
        internal virtual Type GetParserClass() { return null; }
        internal virtual void SetScannerParams(BaseScanner scanner) {  }
        internal virtual void SetParserParams(BaseParser parser) { }

        /// <summary>
        /// The null-conditional invoke makes this a no-op when nothing is subscribed to Changed.
        /// </summary>
        protected void SendNotifications()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        } // SendNotifications

        /// <summary>
        /// Raised by SendNotifications, which derived classes call when one of their settings
        /// changes.
        /// </summary>
        public event EventHandler Changed;
      
        /// <summary>
        /// Raised from Dispose(bool).
        /// </summary>
        public event EventHandler Destroy;

        /// <summary>
        /// Both quote properties read through the virtual getters, so an override of GetQuoteBegin
        /// or GetQuoteEnd changes what the property returns.
        /// </summary>
        [Browsable(false)]
        public string QuoteBegin
        {
            get { return GetQuoteBegin(); }
        }

        [Browsable(false)]
        public string QuoteEnd
        {
            get { return GetQuoteEnd(); }
        }

       
        /// <summary>
        /// Falls back to the runtime type name unless GetSyntaxProviderDescription is overridden.
        /// ToString returns the same text.
        /// </summary>
        [Browsable(false)]
        public string Description { get { return GetSyntaxProviderDescription(); } }

        /// <summary>
        /// Does all unquoted identifier of dialect is case-sensitive and
        /// will be automatically converted to upper-case.
        /// </summary>
        [DefaultValue(IdentCaseSensitivity.SensitiveUpperCase)]
        public virtual IdentCaseSensitivity IdentCaseSens
        {
            // Routed through virtual methods: in the base class the getter always returns
            // SensitiveUpperCase and the setter discards the value, so assigning this property has
            // no effect unless both methods are overridden.
            get { return GetIdentCaseSens(); }
            set { SetIdentCaseSens(value); }
        } // IdentCaseSens

        /// <summary>
        /// The base always reads false and drops any assigned value. Clone and Assign still copy it
        /// so that derived classes which override it keep their setting.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DefaultValue(false)]
        public virtual bool DenyIntoClause
        {
            get { return false; }
            set { /* Do nothing */ }
        } // DenyIntoClause

        /// <summary>
        /// Returns an IdentCaseSensitivity value indicating
        /// the case sensitivity of the identifiers in the database.
        /// </summary>
        /// <returns>
        /// <para>
        ///   An IdentCaseSensitivity value indicating the the case
        ///   sensitivity of the identifiers in the database.
        /// </para>
        /// </returns>
        protected virtual IdentCaseSensitivity GetIdentCaseSens()
        {
            // Matches the DefaultValue attribute on IdentCaseSens, so the designer treats the base
            // value as unchanged.
            return IdentCaseSensitivity.SensitiveUpperCase;
        } // GetIdentCaseSens

        /// <summary>
        /// Sets the IdentCaseSensitivity of the connection.
        /// </summary>
        /// <param name="Value">
        /// <para>
        ///   An IdentCaseSensitivity value indicating the IdentCaseSensitivity to be
        ///   used by the connection.
        /// </para>
        /// </param>
        protected virtual void SetIdentCaseSens(IdentCaseSensitivity Value) { }

        /// <summary>
        /// Returns a string that is used to begin quoting an identifier.
        /// </summary>
        /// <returns>
        /// <para>
        ///   A string that is used to begin quoting an identifier.
        /// </para>
        /// </returns>
        public virtual string GetQuoteBegin()
        {
            // The base dialect quotes identifiers with a double quote on both sides.
            return "\"";
        } // GetQuoteBegin

        /// <summary>
        /// Returns a string that is used to end quoting an identifier.
        /// </summary>
        /// <returns>
        /// <para>
        ///   A string that is used to end quoting an identifier.
        /// </para>
        /// </returns>
        public virtual string GetQuoteEnd()
        {
            return "\"";
        } // GetQuoteEnd

        /// <summary>
        /// Counts the BaseType steps from childClass up to parentClass. For class C : B : A,
        /// InheritanceLevel(C, A) is 2 and InheritanceLevel(C, C) is 0. If parentClass is not an
        /// ancestor, the loop runs until BaseType is null and returns the full depth of the chain.
        /// </summary>
        private int InheritanceLevel(Type childClass, Type parentClass)
        {
            int r = 0;
            while (childClass != null && childClass != parentClass)
            {
                r++;
                childClass = childClass.BaseType;
            } // while
            return r;
        } // InheritanceLevel

        /// <summary>
        /// An exact class match returns at once, whatever fromParent says. With fromParent true and
        /// no exact match, the closest registered ancestor wins. For example, with extenders for A
        /// and B where C : B : A, a lookup for C finds B at level 1 and A at level 2 and returns
        /// B's extender. Without a match, the result is null.
        /// </summary>
        public virtual Type FindExtenderClass(Type nodeClass, bool fromParent)
        {
            int inhLevel = -1;
            Type res = null;
            AstClassToExtenderEntry extEntry;
            for (int i = 0; i < _extenders.Count; i++)
            {
                extEntry = _extenders[i];
                if (extEntry.NodeClass == nodeClass)
                    return extEntry.ExtenderClass;
                // Ancestor search only runs when fromParent is set. RegisterExtender passes false
                // so that only exact duplicates are rejected.
                if (fromParent)
                {
                    if (nodeClass == extEntry.NodeClass || nodeClass.IsSubclassOf(extEntry.NodeClass))
                    {
                        int level = InheritanceLevel(nodeClass, extEntry.NodeClass);
                        // The strict comparison keeps the first entry found when two registered
                        // ancestors have the same level.
                        if (res == null || inhLevel > level)
                        {
                            res = extEntry.ExtenderClass;
                            inhLevel = level;
                        } // if
                    } // if
                } // if
            } // for i
            return res;
        } // FindExtenderClass

      
        /// <summary>
        /// Names accepted as aggregates with a star argument. The base allows only Count.
        /// </summary>
        public virtual void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Count", false);
        } // GetStarAggregateNames

      
        /// <summary>
        /// The base dialect lists no one-parameter aggregate names.
        /// </summary>
        public virtual void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
        } // Get1ParamAggregateNames

       
        /// <summary>
        /// Aggregates that accept a prefix before their single argument. The target list is cleared
        /// first, so any caller's earlier content is replaced.
        /// </summary>
        public virtual void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Avg", false);
            names.AddIdentifier("Count", false);
            names.AddIdentifier("Max", false);
            names.AddIdentifier("Min", false);
            names.AddIdentifier("Sum", false);
        } // GetPrefixed1ParamAggregateNames

      
        /// <summary>
        /// Fills the caller's list with the comparison operators offered in the builder, after
        /// clearing it.
        /// </summary>
        public virtual void GetComparisonOperators(IList sl)
        {
            sl.Clear();
            sl.Add("=");
            sl.Add(">");
            sl.Add(">=");
            sl.Add("<");
            sl.Add("<=");
            sl.Add("<>");
        } // GetComparisonOperators

      
        /// <summary>
        /// The base dialect offers only Union and Union All. Derived dialects that add Except,
        /// Intersect or Minus override this, and NormalizeUnionOperator picks up their list.
        /// </summary>
        public virtual void GetUnionOperatorList(IList sl)
        {
            sl.Clear();
            sl.Add("Union");
            sl.Add("Union All");
        } // GetUnionOperatorList

      
        /// <summary>
        /// Returns the list spelling of an operator that matches case-insensitively. For example,
        /// "union all" becomes "Union All", while text that is in no list entry, such as "minus"
        /// here, comes back unchanged. A null argument throws NullReferenceException at the ToLower
        /// call.
        /// </summary>
        public string NormalizeUnionOperator(string unionOperator)
        {
            var sl = new List<string>();
            string st = unionOperator.ToLower();
            GetUnionOperatorList(sl);
            for (int i = 0; i < sl.Count; i++)
                if (st == sl[i].ToLower())
                    return sl[i];
            // Unknown operators pass through as typed rather than being rejected.
            return unionOperator;
        } // NormalizeUnionOperator

        /// <summary>
        /// Shared by all provider instances and assigned by each constructor. They stay null until
        /// the first provider is constructed.
        /// </summary>
        internal static Image UnionImage;
        internal static Image UnionAllImage;
        internal static Image ExceptImage;
        internal static Image ExceptAllImage;
        internal static Image IntersectImage;
        internal static Image IntersectAllImage;

        /// <summary>
        /// The match is case-insensitive but needs single spaces, so "union all" finds the Union
        /// All image, while "Union  All" with two spaces returns null.
        /// </summary>
        internal Image GetUnionOperatorImage(string unionOperator)
        {
            switch (unionOperator.ToUpper())
            {
                case "UNION":
                    return UnionImage;
                case "UNION ALL":
                    return UnionAllImage;
                case "EXCEPT":
                    return ExceptImage;
                case "EXCEPT ALL":
                    return ExceptAllImage;
                case "INTERSECT":
                    return IntersectImage;
                case "INTERSECT ALL":
                    return IntersectAllImage;
                // Minus is treated as the same operation as Except and shares its image.
                case "MINUS":
                    return ExceptImage;
            } // switch
            // An operator with no image gives null, and callers must handle that.
            return null;
        } // GetUnionOperatorImage

     
        /// <summary>
        /// Returns the index of the field in fieldList, or -1 if none matches. The first pass
        /// compares full qualified names using the context's rules. Only if that fails, and the
        /// column has exactly one name part, a second pass compares that part with each field's
        /// alternate name in upper case, so a column written as id matches a field whose AltName is
        /// ID.
        /// </summary>
        public virtual int FindFieldInFieldList(SQLObjectColumn field, MetadataFieldList fieldList)
        {
            for (int i = 0; i < fieldList.Count; i++)
                if (field.SQLContext.IsQualifiedNamesEqual(fieldList[i].Name, field))
                    return i;
            if (field.Count == 1)
            {
                string s = field[0].Token.ToUpper();
                for (int i = 0; i < fieldList.Count; i++)
                {
                    // Fields without an alternate name are skipped, so an empty AltName never
                    // matches.
                    if (!string.IsNullOrEmpty(fieldList[i].AltName) && fieldList[i].AltName.ToUpper() == s)
                        return i;
                } // for i
            } // if
            return -1;
        } // FindFieldInFieldList

        /// <summary>
        /// True when columnTokens begins with every token of objectTokens and has at least one
        /// token more, which is the column name itself. For example, column tokens [dbo, Orders,
        /// Id] start from object tokens [dbo, Orders], but [Orders] does not start from [dbo,
        /// Orders].
        /// </summary>
        private bool IsColumnStartsFrom(SQLObjectColumn column, ArrayList columnTokens, ArrayList objectTokens)
        {
            // An equal count fails at once, because the last token of a column reference must be
            // the column name and cannot belong to the object.
            bool res = columnTokens.Count > objectTokens.Count;
            if (res)
            {
                for (int j = 0; j < objectTokens.Count; j++)
                {
                    res = column.SQLContext.CompareTokens((AstToken)columnTokens[j], (AstToken)objectTokens[j]) == 0;
                    if (!res)
                        break;
                } // for j
            } // if
            return res;
        } // IsColumnStartsFrom

     
        /// <summary>
        /// Returns how many of the object's name tokens appear in the column's own qualifier, or -1
        /// if the column does not belong to the object. An unqualified column returns -1 at once.
        /// Three forms are tried in turn: the column as written, then with the default database
        /// prefixed, then with the default database and each default schema prefixed.
        /// </summary>
        public virtual int IsColumnOfDBObject(SQLObjectColumn column, SQLDatabaseObject dbObject)
        {
            if (column.Count > 1)
            {
                ArrayList dbObjectTokens = new ArrayList();
                ArrayList columnTokens = new ArrayList();
                ArrayList tmpTokens = new ArrayList();
                ArrayList totalTokens = new ArrayList();

                // Both token lists are filled by the objects themselves, so the comparison sees
                // the parts of each name in the same form.
                dbObject.GetAllTokensToCompare(dbObjectTokens);
                column.GetAllTokensToCompare(columnTokens);
                // The column already spells out the whole object name. For example, Orders.Id
                // against object [Orders] returns 1.
                if (IsColumnStartsFrom(column, columnTokens, dbObjectTokens))
                    return dbObjectTokens.Count;

                // The default database tokens are prefixed to the column so that a column
                // qualified from schema level can still match an object name that includes the
                // database.
                column.SQLContext.MetadataContainer.DefaultDatabaseName.GetAllTokensToCompare(tmpTokens);
                totalTokens.AddRange(tmpTokens);
                totalTokens.AddRange(columnTokens);
                // Only the tokens the column wrote itself are counted, which is why the database
                // tokens added in front are subtracted.
                if (IsColumnStartsFrom(column, totalTokens, dbObjectTokens))
                    return dbObjectTokens.Count - tmpTokens.Count;

                // Each default schema is tried in collection order, and the first match wins.
                for (int i = 0; i < column.SQLContext.MetadataContainer.DefaultSchemaNames.Count; i++)
                {
                    totalTokens.Clear();
                    totalTokens.AddRange(tmpTokens);
                    totalTokens.Add(column.SQLContext.MetadataContainer.DefaultSchemaNames[i]);
                    totalTokens.AddRange(columnTokens);
                    // For object [db, dbo, Orders], column Orders.Id, default database [db] and
                    // default schema dbo, the candidate [db, dbo, Orders, Id] matches and the
                    // result is 3 - 1 - 1 = 1.
                    if (IsColumnStartsFrom(column, totalTokens, dbObjectTokens))
                        return dbObjectTokens.Count - tmpTokens.Count - 1;
                } // for
            } // if
            return -1;
        } // IsColumnOfDBObject

      
        /// <summary>
        /// The base class does nothing when the connection changes.
        /// </summary>
        public virtual void ConnectionChanged(BaseMetadataProvider metadataProvider) { }
      
      
        /// <summary>
        /// Only the two Sensitive values count as case-sensitive, and any other
        /// IdentCaseSensitivity value returns false.
        /// </summary>
        public bool IsIdentifiersCaseSensitive()
        {
            return IdentCaseSens == IdentCaseSensitivity.SensitiveUpperCase || IdentCaseSens == IdentCaseSensitivity.SensitiveLowerCase;
        } // IsIdentifiersCaseSensitive

        /// <summary>
        /// Because the base IdentCaseSens getter always returns SensitiveUpperCase, this returns
        /// true unless a derived class changes that getter or this method.
        /// </summary>
        public virtual bool IsNonQuotedIdentifiersToUpperCase()
        {
            return IdentCaseSens == IdentCaseSensitivity.SensitiveUpperCase;
        } // IsNonQuotedIdentifiersToUpperCase

        /// <summary>
        /// The Is* methods below are the capability switches of the dialect, and the builder reads
        /// them to decide which syntax it may offer. Each base value is the default for a dialect
        /// that does not override it.
        /// </summary>
        public virtual bool IsSupportANSIJoins()
        {
            return true;
        } // IsSupportANSIJoins

        public virtual bool IsForceBinaryANSIJoins()
        {
            return false;
        } // IsForceBinaryANSIJoins

        public virtual bool IsSupportOracleJoins()
        {
            return false;
        } // IsSupportOracleJoins

        public virtual bool IsSupportCrossJoin()
        {
            return true;
        } // IsSupportCrossJoin

        public virtual bool IsSupportFullANSIJoin()
        {
            return true;
        } // IsSupportFullANSIJoin

        public virtual bool IsUniversalExpressions()
        {
            return false;
        } // IsUniversalExpressions

        public virtual bool IsSupportAllTableFieldsSelection()
        {
            return true;
        } // IsSupportAllTableFieldsSelection

        public virtual bool IsSupportViews()
        {
            return true;
        } // IsSupportViews

        public virtual bool IsSupportProcedures()
        {
            return false;
        } // IsSupportProcedures

        public virtual bool IsSupportSynonyms()
        {
            return false;
        } // IsSupportSynonyms

        public virtual bool IsSupportUnions()
        {
            return true;
        } // IsSupportUnions

        public virtual bool IsSupportBracketsInUnions()
        {
            return true;
        } // IsSupportBracketsInUnions

        public virtual bool IsSupportDerivedTables()
        {
            return true;
        } // IsSupportDerivedTables

        public virtual bool IsSupportCTE()
        {
            return false;
        } // IsSupportCTE

        public virtual bool IsSupportNullOrdering()
        {
            return false;
        } // IsSupportNullOrdering

        public virtual bool IsSupportSubQueryUnions()
        {
            return true;
        } // IsSupportSubQueryUnions

        public virtual bool IsSupportSubQueryBracketsInUnions()
        {
            return true;
        } // IsSupportSubQueryBracketsInUnions

        public virtual bool IsSupportSubQueryDerivedTables()
        {
            return true;
        } // IsSupportSubQueryDerivedTables

        public virtual bool IsSupportSubQueryCTE()
        {
            return false;
        } // IsSupportSubQueryCTE

        /// <summary>
        /// When this returns false, GetDefaultDatabaseName throws instead of asking the metadata
        /// provider.
        /// </summary>
        public virtual bool IsSupportDatabases()
        {
            return true;
        } // IsSupportDatabases

        /// <summary>
        /// When this returns false, GetDefaultSchemaNames throws instead of asking the metadata
        /// provider.
        /// </summary>
        public virtual bool IsSupportSchemas()
        {
            return true;
        } // IsSupportSchemas

        public virtual bool IsSupportEmptyBracketsInStoredProcs()
        {
            return true;
        } // IsSupportEmptyBracketsInStoredProcs

        public virtual bool IsSupportTransactSQLJoins()
        {
            return false;
        } // IsSupportTransactSQLJoins

        /// <summary>
        /// Determines if given object supports editing.
        /// </summary>
        /// <param name="forObj">
        /// Object to test for editing support.
        /// </param>
        /// <returns>
        /// <para>
        ///  If object supports editing, its class is returned. Otherwise method returns null.
        /// </para>
        /// <para>
        ///  Method is intended to be overriden in SQL syntax providers which support editing. Base method always returns NULL.
        /// </para>
        /// </returns>
        public virtual Type GetEditPropsFormClass(object forObj)
        {
            return null;
        } // GetEditPropsFormClass

        /// <summary>
        /// Returns the syntax provider description.
        /// </summary>
        public virtual string GetSyntaxProviderDescription()
        {
            // The runtime type name is used, so each derived provider gets a distinct description
            // without overriding this.
            return GetType().Name;
        } // GetSyntaxProviderDescription

  
        /// <summary>
        /// Lets a provider display its description wherever it is shown as text.
        /// </summary>
        public override string ToString()
        {
            return GetSyntaxProviderDescription();
        } // ToString

        /// <summary>
        /// Passes the request to the context's metadata provider. A null provider throws
        /// NullReferenceException here, with no check as in LoadMetadataForTable.
        /// </summary>
        public virtual void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            sqlContext.MetadataProvider.GetDatabaseList(sqlContext, databaseList);
        } // GetDatabaseList

       
        /// <summary>
        /// Loads lists of field in views/tables/stored procs etc.
        /// </summary>
        /// <param name="sqlContext">
        /// Context of SQL statement.
        /// </param>
        /// <param name="metadataContainer">
        /// Metadata container.
        /// </param>
        /// <param name="database">
        /// Database for which load metadata.
        /// </param>
        public virtual void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Loads metadata objects through the context's metadata provider, passing the filter
            // and database unchanged.
            sqlContext.MetadataProvider.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        } // LoadMetadataObjects

 
        public virtual void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Loads relations through the context's metadata provider, passing the filter and
            // database unchanged.
            sqlContext.MetadataProvider.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
        } // LoadMetadataRelations

     
        /// <summary>
        /// The base dialect loads no custom aggregate names.
        /// </summary>
        public virtual void LoadMetadataCustomAggregateNames(BaseSQLContext sqlContext, MetadataContainer metadataContainer, SQLQualifiedName database) { }

        public virtual SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // The exception message comes from the localizer, with the built-in string as fallback
            // when no translation is found.
            if (!IsSupportDatabases())
                throw new AstException(Helpers.Localizer.GetString("strDialectDontSupportDatabases", Helpers.strDialectDontSupportDatabases));
            return sqlContext.MetadataProvider.GetDefaultDatabaseName(sqlContext);
        } // GetDefaultDatabaseName

        public virtual void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            // The same localized check as for databases, applied to schemas, before the provider
            // fills the caller's collection.
            if (!IsSupportSchemas())
                throw new AstException(Helpers.Localizer.GetString("strDialectDontSupportSchemas", Helpers.strDialectDontSupportSchemas));
            sqlContext.MetadataProvider.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
        } // GetDefaultSchemaNames

        /// <summary>
        /// Creates correct text query from storedProcCallExpression. Override to use database-specific syntax.
        /// </summary>
        public virtual string CreateWrapperForStoredProc(string storedProcCallExpression)
        {
            // The base dialect uses the call expression as the query text unchanged.
            return storedProcCallExpression;
        } // CreateWrapperForStoredProc

        /// <summary>
        /// Returns SQL-query to retrieve fields for specified SQL syntax provider.
        /// </summary>
        /// <param name="fieldName">
        /// <para>
        ///   List of comma-separated fields to select. If empty or null, all selected.
        /// </para>
        /// </param>
        /// <param name="objectExpression">
        /// <para>
        ///  Query for select.
        /// </para>
        /// </param>
        public virtual string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            // An empty or null field list selects every column. For example, fieldName null with
            // objectExpression dbo.Orders gives select * from dbo.Orders a where 0<>0.
            string sflds;
            if (string.IsNullOrEmpty(fieldName))
                sflds = "*";
            else
                sflds = fieldName;
            // The condition 0<>0 is always false, so the query returns no rows and only exposes
            // its result columns. The alias a is appended after any object expression.
            return "select " + sflds + " from " + objectExpression + " a where 0<>0";
        } // GetQueryToLoadFieldsForObject

        /// <summary>
        /// Returns SQL-query to retrieve fields for specified SQL syntax provider.
        /// </summary>
        /// <param name="fieldName">
        /// <para>
        ///  List of comma-separated fields to select. If empty or null, all selected.
        /// </para>
        /// </param>
        /// <param name="procedureExpression">
        /// <para>
        ///  Name of the procedure to select from.
        /// </para>
        /// </param>
        public virtual string GetQueryToLoadFieldsForProcedure(string fieldName, string procedureExpression, string parameters)
        {
            // The parameters are wrapped in brackets after the procedure name, so
            // procedureExpression p with parameters 1,2 gives select * from p(1,2) a where 0<>0.
            return GetQueryToLoadFieldsForObject(fieldName, procedureExpression + "(" + parameters + ")");
        } // GetQueryToLoadFieldsForProcedure

        /// <summary>
        /// Returns SQL-query to retrieve fields for specified SQL syntax provider.
        /// </summary>
        /// <param name="fieldName">
        /// <para>
        ///  List of comma-separated fields to select. If empty or null, all selected.
        /// </para>
        /// </param>
        /// <param name="synonymName">
        /// <para>
        ///  Name of the synonym to select from.
        /// </para>
        /// </param>
        public virtual string GetQueryToLoadFieldsForSynonym(string fieldName, string synonymName)
        {
            // Synonyms, tables and views all use the generic form, so an override of
            // GetQueryToLoadFieldsForObject changes all three.
            return GetQueryToLoadFieldsForObject(fieldName, synonymName);
        } // GetQueryToLoadFieldsForSynonym

        /// <summary>
        /// Returns SQL-query to retrieve fields for specified SQL syntax provider.
        /// </summary>
        /// <param name="fieldName">
        /// <para>
        ///  List of comma-separated fields to select. If empty or null, all selected.
        /// </para>
        /// </param>
        /// <param name="tableName">
        /// <para>
        ///  Name of the table to select from.
        /// </para>
        /// </param>
        public virtual string GetQueryToLoadFieldsForTable(string fieldName, string tableName)
        {
            return GetQueryToLoadFieldsForObject(fieldName, tableName);
        } // GetQueryToLoadFieldsForTable

        /// <summary>
        /// Returns SQL-query to retrieve fields for specified SQL syntax provider.
        /// </summary>
        /// <param name="fieldName">
        /// <para>
        ///  List of comma-separated fields to select. If empty or null, all selected.
        /// </para>
        /// </param>
        /// <param name="viewName">
        /// <para>
        ///  Name of the view to select from.
        /// </para>
        /// </param>
        public virtual string GetQueryToLoadFieldsForView(string fieldName, string viewName)
        {
            return GetQueryToLoadFieldsForObject(fieldName, viewName);
        } // GetQueryToLoadFieldsForView

        /// <summary>
        /// Tests the sql statement inputed in sql.
        /// </summary>
        /// <param name="sql">
        ///  SQL query to validate.
        /// </param>
        /// <param name="errorInfo">
        /// <para>
        ///  Error information of sql statement if error occured.
        /// </para>
        /// </param>
        /// <returns>
        /// <para>
        ///   Returns true if sql statement is valid, false otherwise.
        /// </para>
        /// </returns>
        public bool ValidateQuery(string sql, ref string errorInfo)
        {
            bool res;
            BaseScanner scanner;
            BaseParser parser;
            WayPointList wayPoints;
            WayPoint startPoint;
            Token token;
            BaseSQLContext sqlContext;

            res = false;

            // The context is built with null and gets this provider, so parsing uses this
            // dialect's rules without a metadata connection.
            sqlContext = new BaseSQLContext(null);
            sqlContext.SyntaxProvider = this;

            // The scanner is initialized with the whole SQL text before the parser is created over
            // it.
            scanner = CreateScanner();
            scanner.Init(sql);
            parser = CreateParser(scanner, sqlContext);

            // A start point taken from the shared cache. It is reference-counted, so _AddRef must
            // be paired with the _Release in the outer finally.
            startPoint = Helpers.WayPointCache.Get(null, 0);
            try
            {
                startPoint._AddRef();
                // The list is borrowed from a cache and returned in the inner finally, even when
                // parsing throws.
                wayPoints = Helpers.WayPointListCache.Get();
                try
                {
                    wayPoints.Add(startPoint);
                    // Parses one SELECT statement and then requires end of input, so text left
                    // after a valid SELECT makes the parse fail.
                    parser.ParseSelectWayCalc(wayPoints);
                    parser.Expect(wayPoints, Helpers.eofSym);
                    GC.Collect();
                    // Parsing paths that survive to the end stay in the list, so a non-empty list
                    // means at least one parse succeeded.
                    if (wayPoints.Count != 0)
                        res = true;
                    else
                    {
                        // Unsuccessfully parsed
                        res = false;
                        // BadToken -1 means the parser recorded no position, and the message then
                        // omits token details.
                        if (parser.BadToken != -1)
                            token = scanner.GetToken(parser.BadToken);
                        else
                            token = null;
                        // The message is written only when the caller passes a non-null string. A
                        // caller that passes null gets only the return value.
                        if (errorInfo != null)
                        {
                            // The bad token's value, line and column are passed as format
                            // arguments 0, 1 and 2 to the localized template.
                            string badStatement = Helpers.Localizer.GetString("strBadSelectStatement", Helpers.strBadSelectStatement);
                            if (token != null)
                                errorInfo = string.Format(badStatement + "\n" + Helpers.Localizer.GetString("strUnexpectedTokenAt", Helpers.strUnexpectedTokenAt), token.val, token.pos.line, token.pos.col);
                            else
                                errorInfo = badStatement;
                        } // if
                    } // else
                }
                finally
                {
                    // Returns the borrowed list to the cache.
                    Helpers.WayPointListCache.Put(wayPoints);
                } // try..finally
            }
            finally
            {
                // Releases the reference taken on the start point.
                startPoint._Release();
            } // try..finally
            return res;
        } // ValidateQuery

        /// <summary>
        /// The base dialect has no empty schema name and returns null.
        /// </summary>
        public virtual AstTokenIdentifier GetEmptySchemaName(BaseSQLContext sqlContext)
        { return null; }

        /// <summary>
        /// Maybe is returned when the base dialect cannot tell from the metadata provider whether a
        /// connected server is supported.
        /// </summary>
        public virtual SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            return SyntaxSupportsConectedServer.Maybe;
        } // IsSupportConectedServer

        public virtual bool IsOuterKeywordInLinksMandatory()
        {
            return false;
        } // IsOuterKeywordInLinksMandatory


        public virtual bool IsInnerKeywordInLinksMandatory()
        {
            return true;
        } // IsInnerKeywordInLinksMandatory

        /// <summary>
        /// Returns builtin function names.
        /// </summary>
        /// <param name="names">
        /// <para>
        ///  Builtin function names.
        /// </para>
        /// </param>
        public virtual void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            // The base dialect lists no built-in functions and leaves the list cleared.
            names.Clear();
        } // GetBuiltinFunctionNames

        public BaseParser CreateParser(BaseScanner scanner, BaseSQLContext sqlContext)
        {
            // The parser type from GetParserClass must have a constructor taking a scanner and a
            // context. The base returns null, and CreateInstance then throws
            // ArgumentNullException.
            BaseParser res = (BaseParser)Activator.CreateInstance(GetParserClass(), scanner, sqlContext);
            // Dialect-specific parser settings are applied after construction and before the
            // parser is returned.
            SetParserParams(res);
            return res;
        } // CreateParser

        public BaseScanner CreateScanner()
        {
            // A new scanner is created on every call. With the base GetScannerClass returning
            // null, CreateInstance throws ArgumentNullException.
            BaseScanner res = (BaseScanner)Activator.CreateInstance(GetScannerClass());
            SetScannerParams(res);
            return res;
        } // CreateScanner

        /// <summary>
        /// Loads table fields. A missing metadata provider throws a localized AstException. A
        /// provider that cannot execute SQL does all the work itself. Otherwise the table is
        /// updated inside BeginUpdate/EndUpdate, and fields are reloaded only if they are not
        /// already marked loaded.
        /// </summary>
        public virtual void LoadMetadataForTable(BaseSQLContext sqlContext, MetadataTable metadataTable)
        {
            if (sqlContext.MetadataProvider != null)
            {
                if (sqlContext.MetadataProvider.CanExecSQL)
                {
                    metadataTable.BeginUpdate();
                    try
                    {
                        // Fields already marked loaded are kept, so repeated calls do no work
                        // after a successful load.
                        if (!metadataTable.Fields.Loaded)
                        {
                            metadataTable.Fields.BeginUpdate();
                            try
                            {
                                // The list is emptied and marked not loaded before either loader
                                // runs, so a loader that fails partway does not leave the list
                                // flagged as loaded.
                                metadataTable.Fields.Clear();
                                metadataTable.Fields.Loaded = false;
                                try
                                {
                                    // Errors are discarded so that the driver loader below still
                                    // runs. In the base class the server loader ends in an empty
                                    // method, so the driver supplies the fields unless a dialect
                                    // overrides it.
                                    LoadFieldsForTableFromServer(sqlContext, metadataTable);
                                }
                                catch
                                {
                                }
                                // Driver errors are discarded too, so the method can finish with
                                // an empty field list and no exception.
                                try
                                {
                                    sqlContext.MetadataProvider.LoadFieldsForTableFromDriver(sqlContext, metadataTable);
                                }
                                catch
                                {
                                }
                            }
                            finally
                            {
                                // EndUpdate runs even if something outside the two inner try
                                // blocks throws, so BeginUpdate and EndUpdate always come in
                                // pairs.
                                metadataTable.Fields.EndUpdate();
                            } // try..finally
                        } // if
                    }
                    finally
                    {
                        metadataTable.EndUpdate();
                    } // try..finally
                }
                else
                    sqlContext.MetadataProvider.LoadMetadataForTable(sqlContext, metadataTable);
            }
            else
                throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
        } // LoadMetadataForTable

        /// <summary>
        /// Follows the same steps as LoadMetadataForTable, using the view loaders of the dialect
        /// and the provider.
        /// </summary>
        public virtual void LoadMetadataForView(BaseSQLContext sqlContext, MetadataView metadataView)
        {
            if (sqlContext.MetadataProvider != null)
            {
                if (sqlContext.MetadataProvider.CanExecSQL)
                {
                    metadataView.BeginUpdate();
                    try
                    {
                        if (!metadataView.Fields.Loaded)
                        {
                            metadataView.Fields.BeginUpdate();
                            try
                            {
                                metadataView.Fields.Clear();
                                metadataView.Fields.Loaded = false;
                                try
                                {
                                    LoadFieldsForViewFromServer(sqlContext, metadataView);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    sqlContext.MetadataProvider.LoadFieldsForViewFromDriver(sqlContext, metadataView);
                                }
                                catch
                                {
                                }
                            }
                            finally
                            {
                                metadataView.Fields.EndUpdate();
                            } // try..finally
                        } // if
                    }
                    finally
                    {
                        metadataView.EndUpdate();
                    } // try..finally
                }
                else
                    sqlContext.MetadataProvider.LoadMetadataForView(sqlContext, metadataView);
            }
            else
                throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
        } // LoadMetadataForView

        /// <summary>
        /// Follows the same steps as LoadMetadataForTable, in two stages: parameters are loaded
        /// only while Parameters is not marked loaded, and result fields are reloaded on every
        /// call.
        /// </summary>
        public virtual void LoadMetadataForProcedure(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
        {
            if (sqlContext.MetadataProvider != null)
            {
                if (sqlContext.MetadataProvider.CanExecSQL)
                {
                    metadataProcedure.BeginUpdate();
                    try
                    {
                        // Parameters are loaded from the server hook first and then from the
                        // driver, and errors from each are discarded.
                        if (!metadataProcedure.Parameters.Loaded)
                        {
                            metadataProcedure.Fields.BeginUpdate();
                            try
                            {
                                metadataProcedure.Parameters.Clear();
                                metadataProcedure.Parameters.Loaded = false;
                                try
                                {
                                    LoadParamsForProcedureFromServer(sqlContext, metadataProcedure);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    sqlContext.MetadataProvider.LoadParamsForProcedureFromDriver(sqlContext, metadataProcedure);
                                }
                                catch
                                {
                                }
                            }
                            finally
                            {
                                metadataProcedure.Fields.EndUpdate();
                            } // try..finally
                        } // if
                        // This block has no Loaded check, so the procedure's result fields are
                        // cleared and fetched again every time the method runs.
                        metadataProcedure.Fields.BeginUpdate();
                        try
                        {
                            metadataProcedure.Fields.Clear();
                            metadataProcedure.Fields.Loaded = false;
                            try
                            {
                                LoadFieldsForProcedureFromServer(sqlContext, metadataProcedure);
                            }
                            catch
                            {
                            }
                            try
                            {
                                sqlContext.MetadataProvider.LoadFieldsForProcedureFromDriver(sqlContext, metadataProcedure);
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            metadataProcedure.Fields.EndUpdate();
                        } // try..finally
                    }
                    finally
                    {
                        metadataProcedure.EndUpdate();
                    } // try..finally
                }
                else
                    sqlContext.MetadataProvider.LoadMetadataForProcedure(sqlContext, metadataProcedure);
            }
            else
                throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
        } // LoadMetadataForProcedure

        /// <summary>
        /// The base dialect loads no parameters from the server.
        /// </summary>
        public virtual void LoadParamsForProcedureFromServer(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
        {
        } // LoadParamsForProcedureFromServer

        /// <summary>
        /// Procedure, table, view and synonym field loading all end in
        /// LoadFieldsForObjectFromServer unless a dialect overrides the specific method.
        /// </summary>
        public virtual void LoadFieldsForProcedureFromServer(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
        {
            LoadFieldsForObjectFromServer(sqlContext, metadataProcedure);
        } // LoadFieldsForProcedureFromServer

        /// <summary>
        /// Empty in the base class, so without an override only the metadata provider's driver
        /// loaders supply fields.
        /// </summary>
        public virtual void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
        {
        } // LoadFieldsForObjectFromServer

        /// <summary>
        /// Follows the same steps as LoadMetadataForTable, using the synonym loaders of the dialect
        /// and the provider.
        /// </summary>
        public virtual void LoadMetadataForSynonym(BaseSQLContext sqlContext, MetadataSynonym metadataSynonym)
        {
            if (sqlContext.MetadataProvider != null)
            {
                if (sqlContext.MetadataProvider.CanExecSQL)
                {
                    metadataSynonym.BeginUpdate();
                    try
                    {
                        if (!metadataSynonym.Fields.Loaded)
                        {
                            metadataSynonym.Fields.BeginUpdate();
                            try
                            {
                                metadataSynonym.Fields.Clear();
                                metadataSynonym.Fields.Loaded = false;
                                try
                                {
                                    LoadFieldsForSynonymFromServer(sqlContext, metadataSynonym);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    sqlContext.MetadataProvider.LoadFieldsForSynonymFromDriver(sqlContext, metadataSynonym);
                                }
                                catch
                                {
                                }
                            }
                            finally
                            {
                                metadataSynonym.Fields.EndUpdate();
                            } // try..finally
                        } // if
                    }
                    finally
                    {
                        metadataSynonym.EndUpdate();
                    } // try..finally
                }
                else
                    sqlContext.MetadataProvider.LoadMetadataForSynonym(sqlContext, metadataSynonym);
            }
            else
                throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
        } // LoadMetadataForSynonym

        public virtual void LoadFieldsForTableFromServer(BaseSQLContext sqlContext, MetadataTable metadataTable)
        {
            LoadFieldsForObjectFromServer(sqlContext, metadataTable);
        } // LoadFieldsForTableFromServer

        public virtual void LoadFieldsForViewFromServer(BaseSQLContext sqlContext, MetadataView metadataView)
        {
            LoadFieldsForObjectFromServer(sqlContext, metadataView);
        } // LoadFieldsForViewFromServer

        public virtual void LoadFieldsForSynonymFromServer(BaseSQLContext sqlContext, MetadataSynonym metadataSynonym)
        {
            LoadFieldsForObjectFromServer(sqlContext, metadataSynonym);
        } // LoadFieldsForSynonymFromServer

        /// <summary>
        /// The base dialect caches nothing, so there is nothing to reset.
        /// </summary>
        internal virtual void ResetCachedDefaultDatabaseName()
        {
        } // ResetCachedDefaultDatabaseName

        /// <summary>
        /// The base dialect treats no type name as fixed-size.
        /// </summary>
        public virtual bool IsFixedSizeType(string type)
        {
            return false;
        } // IsFixedSizeType

        /// <summary>
        /// Compares the whole name without regard to case, so "DECIMAL" and "Numeric" return true
        /// but "decimal(10,2)" returns false.
        /// </summary>
        public virtual bool IsVariablePrecisionType(string typeName)
        {
            return String.Compare(typeName, "decimal", true) == 0 || String.Compare(typeName, "numeric", true) == 0;
        } // IsVariablePrecisionType

        /// <summary>
        /// Hands the query to the metadata provider to fill fieldList, or throws the localized
        /// AstException when the context has no provider.
        /// </summary>
        public virtual void LoadFieldsForQuery(BaseSQLContext sqlContext, string query, MetadataFieldList fieldList)
        {
            if (sqlContext.MetadataProvider != null)
                sqlContext.MetadataProvider.LoadFieldsForQuery(sqlContext, query, fieldList);
            else
                throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
        } // LoadFieldsForQuery

        /// <summary>
        /// Creates a new scanner on every call just to read its keyword list, so the dialect's
        /// scanner class must be set.
        /// </summary>
        public string[] GetKeywords()
        {
            return CreateScanner().GetKeywords();
        } // GetKeywords

        public virtual bool IsAsKeywordInExpressionAliasMandatory()
        {
            return false;
        } // IsAsKeywordInExpressionAliasMandatory

        public virtual bool IsAsKeywordInObjectAliasMandatory()
        {
            return false;
        } // IsAsKeywordInObjectAliasMandatory

        /// <summary>
        /// Function name used when the builder needs to upper-case an expression in SQL.
        /// </summary>
        public virtual string GetUpperCaseFunctionName()
        {
            return "upper";
        } // GetUpperCaseFunctionName

        public virtual void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, string fromDatabase)
        {
            // The database name is parsed into a qualified name, with quoting added where needed,
            // and then passed to the overload below. An override of that overload therefore also
            // changes this one.
            SQLQualifiedName database = sqlContext.ParseQualifiedNameQuoteIfNeed(fromDatabase);
            GetSchemaList(sqlContext, schemaList, database);
        } // GetSchemaList

        /// <summary>
        /// Passes the request to the context's metadata provider, which fills schemaList for the
        /// given database.
        /// </summary>
        public virtual void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, SQLQualifiedName fromDatabase)
        {
            sqlContext.MetadataProvider.GetSchemaList(sqlContext, schemaList, fromDatabase);
        } // GetSchemaList

    } // BaseSyntaxProvider
} // PelroTec.Engine.QueryBuilder
