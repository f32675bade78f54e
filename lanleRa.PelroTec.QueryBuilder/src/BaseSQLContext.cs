/*
 * Holds the syntax provider, metadata provider, metadata container and six preconfigured SQL
 * builders that AST nodes share, and turns SQL text into AST nodes through the syntax provider's
 * scanner and parser. When a syntax provider is set, the Parse methods share one two-pass path: a
 * fresh scanner and parser are created, the parser first computes ways through the input into a
 * pooled way-point list, and only if a way remains is it unrolled and the node-building parse run.
 * Metadata loading is forwarded to the syntax provider or, for query fields, to the metadata
 * provider, each time with this context as an argument. Identifier and qualified-name comparison
 * normalizes case by the provider's rules and compares names from their last part backwards.
 * Changing the syntax provider drops the cached identifier scanner and parser and sets a flag that
 * DoUpdated turns into the SyntaxProviderChanged event; DoUpdated also calls
 * OnSyntaxProviderChanged on every registered AST node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms; 

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Context object for the SQL builders and AST nodes created here, which receive this instance
    /// in their constructors; the attribute keeps the class off the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class BaseSQLContext : UpdatablePersistent
    {
        #region events
        /// <summary>
        /// Raised from DoUpdated only while a syntax provider change is pending, after
        /// SetSyntaxProvider has set fSyntaxProviderChangedFlag, so handlers already see the new
        /// provider in place.
        /// </summary>
        public event EventHandler SyntaxProviderChanged;
        #endregion events

        #region private fields
        /// <summary>
        /// Cached scanner and parser used by IsValidIdent; both are created lazily from the current
        /// syntax provider and set back to null by DoSyntaxProviderChanged, so the next access
        /// builds them from the new provider.
        /// </summary>
        BaseScanner fIdentifiersScanner;
        BaseParser fIdentifiersParser;

        /// <summary>
        /// These start as null; most parse and metadata methods throw AstException when the
        /// provider they need is null.
        /// </summary>
        BaseSyntaxProvider fSyntaxProvider;
        BaseMetadataProvider fMetadataProvider;
        MetadataContainer fMetadataContainer;
        /// <summary>
        /// The builders are created once in the constructor and owned by this context: their
        /// setters copy settings into them with Assign instead of replacing the references, so code
        /// holding one of them keeps a live object.
        /// </summary>
        SQLBuilder fSQLBuilderExpression;

        SQLBuilder fSQLBuilderExpressionQuoted;
        SQLBuilder fSQLBuilderExpressionNonQuoted;
        SQLBuilder fSQLBuilderExpressionForServer;
        SQLBuilder fSQLBuilderExpressionForServerWithoutQuotes;
        SQLBuilder fSQLBuilderMetadata;

        /// <summary>
        /// Used as a set of registered nodes: the key is the node and the stored 0 is never read,
        /// so registering the same node twice leaves one entry. DoUpdated walks these keys to
        /// notify each node.
        /// </summary>
        private Hashtable AstNodes = new Hashtable();

        /// <summary>
        /// Set by NotifySyntaxProviderChanged and cleared in DoUpdated after the event is raised,
        /// so an update that does not follow a provider change raises no SyntaxProviderChanged
        /// event.
        /// </summary>
        private  bool fSyntaxProviderChangedFlag;
        #endregion private fields

        #region protected properties
        /// <summary>
        /// Created on first access from SyntaxProvider, so a syntax provider must be set before
        /// this is read after each provider change.
        /// </summary>
        protected BaseScanner IdentifiersScanner
        {
            get
            {
                return GetIdentifiersScanner();
            }
        }

        /// <summary>
        /// The parser returned here is built on IdentifiersScanner, so it reads whatever text that
        /// scanner was last initialized with.
        /// </summary>
        protected BaseParser IdentifiersParser
        {
            get
            {
                return GetIdentifiersParser();
            }
        }
        #endregion protected properties

        #region public properties
        /// <summary>
        /// Assigning a different provider goes through SetSyntaxProvider, which clears the cached
        /// identifier scanner and parser and sets the pending change flag; assigning the current
        /// one does nothing.
        /// </summary>
        public BaseSyntaxProvider SyntaxProvider
        {
            get
            {
                return fSyntaxProvider;
            }
            set
            {
                SetSyntaxProvider(value);
            }
        }

        /// <summary>
        /// Assigning moves the AfterConnect subscription from the old provider to the new one; see
        /// SetMetadataProvider.
        /// </summary>
        public BaseMetadataProvider MetadataProvider
        {
            get
            {
                return fMetadataProvider;
            }
            set
            {
                SetMetadataProvider(value);
            }
        }

        /// <summary>
        /// The reference is stored as given; only a change of reference triggers NotifyUpdated.
        /// </summary>
        public MetadataContainer MetadataContainer
        {
            get
            {
                return fMetadataContainer;
            }
            set
            {
                SetMetadataContainer(value);
            }
        }

        /// <summary>
        /// Setting copies the given builder's settings into the owned builder via Assign, so the
        /// getter keeps returning the same instance before and after.
        /// </summary>
        public SQLBuilder SQLBuilderExpression
        {
            get
            {
                return fSQLBuilderExpression;
            }
            set
            {
                SetSQLBuilderExpression(value);
            }
        }

        public SQLBuilder SQLBuilderExpressionQuoted
        {
            get
            {
                return fSQLBuilderExpressionQuoted;
            }
            set
            {
                SetSQLBuilderExpressionQuoted(value);
            }
        }

        public SQLBuilder SQLBuilderExpressionNonQuoted
        {
            get
            {
                return fSQLBuilderExpressionNonQuoted;
            }
            set
            {
                SetSQLBuilderExpressionNonQuoted(value);
            }
        }

        public SQLBuilder SQLBuilderExpressionForServer
        {
            get
            {
                return fSQLBuilderExpressionForServer;
            }
            set
            {
                SetSQLBuilderExpressionForServer(value);
            }
        }

        public SQLBuilder SQLBuilderExpressionForServerWithoutQuotes
        {
            get
            {
                return fSQLBuilderExpressionForServerWithoutQuotes;
            }
            set
            {
                SetSQLBuilderExpressionForServerWithoutQuotes(value);
            }
        }

        public SQLBuilder SQLBuilderMetadata
        {
            get
            {
                return fSQLBuilderMetadata;
            }
            set
            {
                SetSQLBuilderMetadata(value);
            }
        }
        #endregion public properties

        #region construction and destruction
		/// <summary>
		/// Starts with no providers or container and builds the six builders, each differing from
		/// the default only in the options set right after it.
		/// </summary>
		public BaseSQLContext(UpdatablePersistent parent)
			:base(parent)
		{
            fSyntaxProviderChangedFlag = false;
            fSyntaxProvider = null;
            fMetadataProvider = null;
            fMetadataContainer = null;
            // Default builder, with no quotation or alt-name option changed.
            fSQLBuilderExpression = new SQLBuilderFast(this);

            // The Quoted variant forces quotation of every identifier; the NonQuoted one after it
            // turns quotation off.
            fSQLBuilderExpressionQuoted = new SQLBuilderFast(this);
            fSQLBuilderExpressionQuoted.QuoteIdentifiers = IdentQuotation.All;

            fSQLBuilderExpressionNonQuoted = new SQLBuilderFast(this);
            fSQLBuilderExpressionNonQuoted.QuoteIdentifiers = IdentQuotation.None;

            // ForServer disables alternate names; the variant after it also turns off identifier
            // quotation.
            fSQLBuilderExpressionForServer = new SQLBuilderFast(this);
            fSQLBuilderExpressionForServer.UseAltNames = false;

            fSQLBuilderExpressionForServerWithoutQuotes = new SQLBuilderFast(this);
            fSQLBuilderExpressionForServerWithoutQuotes.UseAltNames = false;
            fSQLBuilderExpressionForServerWithoutQuotes.QuoteIdentifiers = IdentQuotation.None;

            // Builder used for metadata text, with identifier quotation off.
            fSQLBuilderMetadata = new SQLBuilderFast(this);
            fSQLBuilderMetadata.QuoteIdentifiers = IdentQuotation.None;

        }

        /// <summary>
        /// Adds the node to the set notified by DoUpdated; the node stays referenced by this
        /// context until UnregisterAstNode is called for it.
        /// </summary>
        public void RegisterAstNode(AstNode node)
        {
            AstNodes[node] = 0;
        }

        /// <summary>
        /// Removing a node that was never registered has no effect, as Hashtable.Remove ignores
        /// missing keys.
        /// </summary>
        public void UnregisterAstNode(AstNode node)
        {
            AstNodes.Remove(node);
        }
        #endregion construction and destruction

        #region private methods

        /// <summary>
        /// Returns the cached scanner, creating it from SyntaxProvider on first use; the cache
        /// lives until DoSyntaxProviderChanged clears it.
        /// </summary>
        private BaseScanner GetIdentifiersScanner()
        {
            BaseScanner result;

            if (fIdentifiersScanner != null)
            {
                result = fIdentifiersScanner;
            }
            else
            {
                fIdentifiersScanner = SyntaxProvider.CreateScanner();
                result = fIdentifiersScanner;
            }

            return result;
        }

        private BaseParser GetIdentifiersParser()
        {
            BaseParser result;

            if (fIdentifiersParser != null)
            {
                result = fIdentifiersParser;
            }
            else
            {
                // Reading IdentifiersScanner here creates the scanner first when needed, so the
                // cached parser and scanner always come from the same provider.
                fIdentifiersParser = SyntaxProvider.CreateParser(IdentifiersScanner, this);
                result = fIdentifiersParser;
            }

            return result;
        }

        #region property setters
        /// <summary>
        /// Assigning the same provider again does nothing. Otherwise the field is replaced first,
        /// then the cached identifier objects are dropped and the change flag set, all between
        /// BeginUpdate and EndUpdate, with EndUpdate in finally so the update count is restored
        /// even if a step throws.
        /// </summary>
        private void SetSyntaxProvider(BaseSyntaxProvider value)
        {
            if (fSyntaxProvider != value)
            {
                BeginUpdate();
                try
                {
                    fSyntaxProvider = value;
                    // Must follow the field assignment: the cached scanner and parser are cleared
                    // so they will be recreated from the new provider.
                    DoSyntaxProviderChanged(this);
                    // Sets the flag that DoUpdated checks before raising SyntaxProviderChanged.
                    NotifySyntaxProviderChanged();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// The handler is detached from the previous provider and attached to the new one, so only
        /// the current provider calls back into this context after connecting.
        /// </summary>
        private void SetMetadataProvider(BaseMetadataProvider value)
        {
            // A same-reference assignment is ignored, which also keeps the handler from being
            // attached twice to one provider.
            if (fMetadataProvider != value)
            {
                if (fMetadataProvider != null)
                {
                    fMetadataProvider.AfterConnect -= new EventHandler(fMetadataProvider_AfterConnect);
                }

                fMetadataProvider = value;

                if (fMetadataProvider != null)
                {
                    fMetadataProvider.AfterConnect += new EventHandler(fMetadataProvider_AfterConnect);
                }

                // Signals the change even when the new provider is null.
                NotifyUpdated();
            }
        }

        /// <summary>
        /// After the metadata provider connects, the syntax provider is told to reset its cached
        /// default database name; without a syntax provider nothing happens.
        /// </summary>
        void fMetadataProvider_AfterConnect(object sender, EventArgs e)
        {
            if (fSyntaxProvider != null)
            {
                fSyntaxProvider.ResetCachedDefaultDatabaseName();
            }
        }

        /// <summary>
        /// Stores the container reference; NotifyUpdated runs only when the reference actually
        /// changes.
        /// </summary>
        private void SetMetadataContainer(MetadataContainer value)
        {
            if (fMetadataContainer != value)
            {
                fMetadataContainer = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Clears through the property rather than the field, so the setter's comparison and
        /// notification run as for any other assignment; the metadata variant below also detaches
        /// the AfterConnect handler that way.
        /// </summary>
        private void SyntaxProviderDestroying(object sender)
        {
            SyntaxProvider = null;
        }

        private void MetadataProviderDestroying(Object sender)
        {
            MetadataProvider = null;
        }

        /// <summary>
        /// The comparison is by reference: passing the owned builder itself is ignored, while any
        /// other builder has its settings copied in and triggers NotifyUpdated. The five setters
        /// below follow the same rule for their builders.
        /// </summary>
        private void SetSQLBuilderExpression(SQLBuilder value)
        {
            if (fSQLBuilderExpression != value)
            {
                fSQLBuilderExpression.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderExpressionQuoted(SQLBuilder value)
        {
            if (fSQLBuilderExpressionQuoted != value)
            {
                fSQLBuilderExpressionQuoted.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderExpressionNonQuoted(SQLBuilder value)
        {
            if (fSQLBuilderExpressionNonQuoted != value)
            {
                fSQLBuilderExpressionNonQuoted.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderExpressionForServer(SQLBuilder value)
        {
            if (fSQLBuilderExpressionForServer != value)
            {
                fSQLBuilderExpressionForServer.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderExpressionForServerWithoutQuotes(SQLBuilder value)
        {
            if (fSQLBuilderExpressionForServerWithoutQuotes != value)
            {
                fSQLBuilderExpressionForServerWithoutQuotes.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderMetadata(SQLBuilder value)
        {
            if (fSQLBuilderMetadata != value)
            {
                fSQLBuilderMetadata.Assign(value);
                NotifyUpdated();
            }
        }
        #endregion property setters
        #endregion private methods

        #region public methods
        /// <summary>
        /// Parses a complete SELECT statement. Unlike ParseIdentifier and similar methods, a failed
        /// parse throws SQLError rather than returning null, and a missing syntax provider throws
        /// AstException.
        /// </summary>
        public SQLSelectStatement ParseSelect(string sql)
        {
            SQLSelectStatement result;

            if (SyntaxProvider != null)
            {
                BaseScanner scanner;

                // A fresh scanner and parser are created per call, so parsing here never disturbs
                // the cached identifier pair used by IsValidIdent.
                scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser ScriptParser;
                ScriptParser = SyntaxProvider.CreateParser(scanner, this);

                // The start way point and the list come from shared caches; the nested finally
                // blocks give them back in reverse order of acquisition whether parsing succeeds
                // or throws.
                WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                try
                {
                    // This reference is balanced by _Release in the outer finally.
                    startWP._AddRef();
                    WayPointList wayList = Helpers.WayPointListCache.Get();
                    try
                    {
                        wayList.Add(startWP);

                        // First pass: the parser computes the ways through the input for a SELECT,
                        // extending wayList from the start point, and Expect(wayList, 0) is then
                        // applied; the code treats an empty list afterwards as a failed parse.
                        ScriptParser.ParseSelectWayCalc(wayList);
                        ScriptParser.Expect(wayList, 0);
                        GC.Collect();

                        if (wayList.Count != 0)
                        {
                            // Second pass: the first remaining way is unrolled and the parser
                            // builds the statement node by following it.
                            ScriptParser.UnrollWay((WayPoint)wayList[0]);
                            ScriptParser.GetWayNode();

                            result = ScriptParser.ParseSelect();

                        }
                        else
                        {
                            result = null;
                            Token token;
                            // A BadToken of -1 means the parser recorded no failing token
                            // position, so the error carries a null token; otherwise the scanner's
                            // token at that index is attached to the error.
                            if (ScriptParser.BadToken != -1)
                            {
                                token = scanner.GetToken(ScriptParser.BadToken);
                            }
                            else
                            {
                                token = null;
                            }
                            throw new SQLError(Helpers.Localizer.GetString("strBadSelectStatement", Helpers.strBadSelectStatement), token);
                        }
                    }
                    finally
                    {
                        Helpers.WayPointListCache.Put(wayList);
                    }
                }
                finally
                {
                    startWP._Release();
                }

            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }

            return result;
        }

        /// <summary>
        /// Parses one identifier. With a syntax provider, null or empty input and text that does
        /// not parse as an identifier both return null instead of throwing. Without a provider the
        /// text is wrapped unparsed into a token with false as the last argument, even when it is
        /// null or empty.
        /// </summary>
        public AstTokenIdentifier ParseIdentifier(string identifier)
        {
            AstTokenIdentifier result;

            if (SyntaxProvider != null)
            {
                if (identifier != null && identifier.Length > 0)
                {
                    BaseScanner scanner;

                    scanner = SyntaxProvider.CreateScanner();
                    scanner.Init(identifier);

                    BaseParser ScriptParser;
                    ScriptParser = SyntaxProvider.CreateParser(scanner, this);

                    WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                    try
                    {
                        startWP._AddRef();
                        WayPointList wayList = Helpers.WayPointListCache.Get();
                        try
                        {
                            wayList.Add(startWP);

                            ScriptParser.ParseIdentifierWayCalc(wayList);
                            ScriptParser.Expect(wayList, 0);

                            if (wayList.Count != 0)
                            {
                                ScriptParser.UnrollWay((WayPoint)wayList[0]);
                                ScriptParser.GetWayNode();

                                result = ScriptParser.ParseIdentifier();

                            }
                            else
                            {
                                result = null;
                            }
                        }
                        finally
                        {
                            Helpers.WayPointListCache.Put(wayList);
                        }
                    }
                    finally
                    {
                        startWP._Release();
                    }
                }
                else
                {
                    result = null;
                }
            }
            else
            {
                result = new AstTokenIdentifier(this, identifier, false);
            }

            return result;
        }

        /// <summary>
        /// Retries with the provider's quote characters around the text when the plain parse
        /// returns null: text that fails as a bare identifier is parsed a second time as QuoteBegin
        /// + text + QuoteEnd. Without a syntax provider ParseIdentifier never returns null, so the
        /// retry that reads SyntaxProvider is reached only when a provider is set.
        /// </summary>
        public AstTokenIdentifier ParseIdentifierQuoteIfNeed(string identifier)
        {
            AstTokenIdentifier result = ParseIdentifier(identifier);

            if (result == null)
            {
                result = ParseIdentifier(SyntaxProvider.QuoteBegin + identifier + SyntaxProvider.QuoteEnd);
            }

            return result;
        }

        /// <summary>
        /// Parses a possibly dotted name with the same object-name way calculation and parse call
        /// as ParseObjectName. Null or empty input returns null, as does a failed parse. Without a
        /// provider the whole string becomes a single name part, so text such as a.b is not split.
        /// </summary>
        public SQLQualifiedName ParseQualifiedName(string qualifiedName)
        {
            SQLQualifiedName result;

            if (SyntaxProvider != null)
            {
                if (qualifiedName != null && qualifiedName.Length > 0)
                {
                    BaseScanner scanner;

                    scanner = SyntaxProvider.CreateScanner();
                    scanner.Init(qualifiedName);

                    BaseParser ScriptParser;
                    ScriptParser = SyntaxProvider.CreateParser(scanner, this);

                    WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                    try
                    {
                        startWP._AddRef();
                        WayPointList wayList = Helpers.WayPointListCache.Get();
                        try
                        {
                            wayList.Add(startWP);

                            ScriptParser.ParseObjectNameWayCalc(wayList);
                            ScriptParser.Expect(wayList, 0);

                            if (wayList.Count != 0)
                            {
                                ScriptParser.UnrollWay((WayPoint)wayList[0]);
                                ScriptParser.GetWayNode();

                                result = ScriptParser.ParseObjectName();
                            }
                            else
                            {
                                result = null;
                            }
                        }
                        finally
                        {
                            Helpers.WayPointListCache.Put(wayList);
                        }
                    }
                    finally
                    {
                        startWP._Release();
                    }
                }
                else
                {
                    result = null;
                }
            }
            else
            {
                result = new SQLQualifiedName(this);
                result.AddName(qualifiedName, false);
            }

            return result;
        }

        /// <summary>
        /// Same quote-and-retry rule as ParseIdentifierQuoteIfNeed; the whole string, dots
        /// included, is wrapped once, so a failing a.b is retried as one quoted part holding a.b.
        /// </summary>
        public SQLQualifiedName ParseQualifiedNameQuoteIfNeed(string qualifiedName)
        {
            SQLQualifiedName result = ParseQualifiedName(qualifiedName);

            if (result == null)
            {
                result = ParseQualifiedName(SyntaxProvider.QuoteBegin + qualifiedName + SyntaxProvider.QuoteEnd);
            }

            return result;
        }

        /// <summary>
        /// Unlike ParseQualifiedName there is no null or empty check: the text goes straight to the
        /// scanner, and a failed parse returns null. Without a provider the string becomes a single
        /// unparsed name part.
        /// </summary>
        public SQLDatabaseObject ParseObjectName(string objectName)
        {
            SQLDatabaseObject result;

            if (SyntaxProvider != null)
            {
                BaseScanner scanner;

                scanner = SyntaxProvider.CreateScanner();
                scanner.Init(objectName);

                BaseParser ScriptParser;
                ScriptParser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                try
                {
                    startWP._AddRef();
                    WayPointList wayList = Helpers.WayPointListCache.Get();
                    try
                    {
                        wayList.Add(startWP);

                        ScriptParser.ParseObjectNameWayCalc(wayList);
                        ScriptParser.Expect(wayList, 0);

                        if (wayList.Count != 0)
                        {
                            ScriptParser.UnrollWay((WayPoint)wayList[0]);
                            ScriptParser.GetWayNode();

                            result = ScriptParser.ParseObjectName();

                        }
                        else
                        {
                            result = null;
                        }
                    }
                    finally
                    {
                        Helpers.WayPointListCache.Put(wayList);
                    }
                }
                finally
                {
                    startWP._Release();
                }
            }
            else
            {
                result = new SQLDatabaseObject(this);
                result.AddName(objectName, false);
            }

            return result;
        }

        /// <summary>
        /// Quote-and-retry wrapper over ParseObjectName, used by CreateSQLFromObject(string,
        /// string).
        /// </summary>
        public SQLDatabaseObject ParseObjectNameQuoteIfNeed(string objectName)
        {
            SQLDatabaseObject result = ParseObjectName(objectName);

            if (result == null)
            {
                result = ParseObjectName(SyntaxProvider.QuoteBegin + objectName + SyntaxProvider.QuoteEnd);
            }

            return result;
        }

        /// <summary>
        /// Parses a scalar expression; like ParseSelect it throws SQLError on a failed parse, here
        /// with a literal message string rather than a localizer lookup.
        /// </summary>
        public SQLExpressionItem ParseExpression(string sql, List<string> errors)
        {
            SQLExpressionItem result;

            if (SyntaxProvider != null)
            {
                BaseScanner scanner;

                scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser ScriptParser;
                ScriptParser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                try
                {
                    startWP._AddRef();
                    WayPointList wayList = Helpers.WayPointListCache.Get();
                    try
                    {
                        wayList.Add(startWP);

                        ScriptParser.ParseExpressionWayCalc(wayList);
                        ScriptParser.Expect(wayList, 0);

                        if (wayList.Count != 0)
                        {
                            ScriptParser.UnrollWay((WayPoint)wayList[0]);
                            ScriptParser.GetWayNode();

                            result = ScriptParser.ParseExpression();
                        }
                        else
                        {
                            result = null;
                            Token token;
                            if (ScriptParser.BadToken != -1)
                            {
                                token = scanner.GetToken(ScriptParser.BadToken);
                            }
                            else
                            {
                                token = null;
                            }
                            throw new SQLError("Bad expression", token);

                        }
                    }
                    finally
                    {
                        Helpers.WayPointListCache.Put(wayList);
                    }
                }
                finally
                {
                    startWP._Release();
                }
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
            return result;
        }

        /// <summary>
        /// Parses a single select-list item; a failed parse returns null instead of throwing, while
        /// a missing provider still throws AstException.
        /// </summary>
        public SQLSelectItem ParseSelectItem(string sql)
        {
            SQLSelectItem result;

            if (SyntaxProvider != null)
            {
                BaseScanner scanner;

                scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser ScriptParser;
                ScriptParser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                try
                {
                    startWP._AddRef();
                    WayPointList wayList= Helpers.WayPointListCache.Get();
                    try
                    {
                        wayList.Add(startWP);

                        ScriptParser.ParseSelectItemWayCalc(wayList);
                        ScriptParser.Expect(wayList, 0);

                        if (wayList.Count != 0)
                        {
                            ScriptParser.UnrollWay((WayPoint)wayList[0]);
                            ScriptParser.GetWayNode();

                            result = ScriptParser.ParseSelectItem();

                        }
                        else
                        {
                            result = null;
                        }
                    }
                    finally
                    {
                        Helpers.WayPointListCache.Put(wayList);
                    }
                }
                finally
                {
                    startWP._Release();
                }
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }

            return result;
        }

        /// <summary>
        /// Parses a logical expression; strict is set on the parser before either pass runs. Text
        /// that does not parse returns null.
        /// </summary>
        public SQLExpressionItem ParseLogicalExpression(string sql, bool strict)
        {
            SQLExpressionItem result;

            if (SyntaxProvider != null)
            {
                BaseScanner scanner;

                scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser ScriptParser;
                ScriptParser = SyntaxProvider.CreateParser(scanner, this);
                ScriptParser.StrictLogicalExpressions = strict;

                WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                try
                {
                    startWP._AddRef();
                    WayPointList wayList = Helpers.WayPointListCache.Get();
                    try
                    {
                        wayList.Add(startWP);

                        ScriptParser.ParseLogicalExpressionWayCalc(wayList);
                        ScriptParser.Expect(wayList, 0);

                        if (wayList.Count != 0)
                        {
                            ScriptParser.UnrollWay((WayPoint)wayList[0]);
                            ScriptParser.GetWayNode();

                            result = ScriptParser.ParseLogicalExpression();
                        }
                        else
                        {
                            result = null;
                        }
                    }
                    finally
                    {
                        Helpers.WayPointListCache.Put(wayList);
                    }
                }
                finally
                {
                    startWP._Release();
                }
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }

            return result;
        }

        /// <summary>
        /// Parses a FROM-clause source; a failed parse throws SQLError carrying the bad token when
        /// the parser recorded one, as in ParseSelect.
        /// </summary>
        public SQLFromSource ParseDatasource(string datasourceExpression)
        {
            SQLFromSource result;

            if (SyntaxProvider != null)
            {
                BaseScanner scanner;

                scanner = SyntaxProvider.CreateScanner();
                scanner.Init(datasourceExpression);

                BaseParser ScriptParser;
                ScriptParser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                try
                {
                    startWP._AddRef();
                    WayPointList wayList = Helpers.WayPointListCache.Get();
                    try
                    {
                        wayList.Add(startWP);

                        ScriptParser.ParseFromSourceWayCalc(wayList);
                        ScriptParser.Expect(wayList, 0);

                        if (wayList.Count != 0)
                        {
                            ScriptParser.UnrollWay((WayPoint)wayList[0]);
                            ScriptParser.GetWayNode();

                            result = ScriptParser.ParseFromSource();

                        }
                        else
                        {
                            result = null;
                            Token token;
                            if (ScriptParser.BadToken != -1)
                            {
                                token = scanner.GetToken(ScriptParser.BadToken);
                            }
                            else
                            {
                                token = null;
                            }
                            throw new SQLError(Helpers.Localizer.GetString("strBadFromObjectExpression", Helpers.strBadFromObjectExpression), token);
                        }
                    }
                    finally
                    {
                        Helpers.WayPointListCache.Put(wayList);
                    }
                }
                finally
                {
                    startWP._Release();
                }
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }

            return result;
        }

        /// <summary>
        /// Builds a FROM object from text. The name is parsed with quote-and-retry, and if even the
        /// quoted form fails the method throws AstException. The alias is parsed the same way only
        /// when it is non-empty, so null or an empty string leaves Alias unset.
        /// </summary>
        public SQLFromObject CreateSQLFromObject(string objectName, string alias)
        {
            SQLFromObject result;

            SQLDatabaseObject objectNameNode;

            objectNameNode = ParseObjectNameQuoteIfNeed(objectName);

            if (objectNameNode != null)
            {
                result = new SQLFromObject(this);

                result.FromObj = objectNameNode;
                // Back-link from the name node to the FROM object that owns it.
                result.FromObj.Datasource = result;

                if (alias != null && alias.Length > 0)
                {
                    result.Alias = new SQLAliasObjectAlias(this);
                    result.Alias.Alias = ParseIdentifierQuoteIfNeed(alias);
                }
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));

            }
            return result;
        }

        /// <summary>
        /// Builds a new SQLDatabaseObject filled via Assign from the given name, and takes the
        /// alias from alias.Clone(this), rather than placing the caller's instances in the result;
        /// a null alias leaves Alias unset.
        /// </summary>
        public SQLFromObject CreateSQLFromObject(SQLQualifiedName objectName, AstTokenIdentifier alias)
        {
            SQLFromObject result;

            result = new SQLFromObject(this);
            result.FromObj = new SQLDatabaseObject(this);
            result.FromObj.Assign(objectName);
            result.FromObj.Datasource = result;

            if (alias != null)
            {
                result.Alias = new SQLAliasObjectAlias(this);
                result.Alias.Alias = (AstTokenIdentifier)alias.Clone(this);
            }

            return result;
        }

        /// <summary>
        /// A non-empty AltName is used as a single name part in preference to FullName, so with
        /// AltName set the result has one part even if FullName has several. The metadata object is
        /// recorded on the result.
        /// </summary>
        public SQLFromObject CreateSQLFromObject(MetadataObject metadataObject, AstTokenIdentifier alias)
        {
            SQLFromObject result;

            result = new SQLFromObject(this);
            result.FromObj = new SQLDatabaseObject(this);

            if (!string.IsNullOrEmpty(metadataObject.AltName))
            {
                result.FromObj.AddName(metadataObject.AltName, false);
            }
            else
            {
                result.FromObj.Assign(metadataObject.FullName);
            }
            result.FromObj.Datasource = result;
            result.MetadataObject = metadataObject;

            if (alias != null)
            {
                result.Alias = new SQLAliasObjectAlias(this);
                result.Alias.Alias = (AstTokenIdentifier)alias.Clone(this);
            }

            return result;
        }
        #endregion public methods

        #region metadata access methods
        /// <summary>
        /// This and the metadata loaders below forward to the syntax provider with this context as
        /// the first argument and throw AstException when no syntax provider is set.
        /// </summary>
        public void GetDatabasesList(SQLQualifiedNameList databaseList)
        {
            if (SyntaxProvider != null)
            {
                SyntaxProvider.GetDatabaseList(this, databaseList);
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
        }

        public void LoadMetadataObjects(
            MetadataContainer metadataContainer,
            MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (SyntaxProvider != null)
            {
                SyntaxProvider.LoadMetadataObjects(this, metadataContainer, metadataFilter, database);
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
        }

        public void LoadMetadataRelations(
            MetadataContainer metadataContainer,
            MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (SyntaxProvider != null)
            {
                SyntaxProvider.LoadMetadataRelations(this, metadataContainer, metadataFilter, database);
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
        }

        public void LoadMetadataForTable(MetadataTable metadataTable)
        {
            if (SyntaxProvider != null)
            {
                SyntaxProvider.LoadMetadataForTable(this, metadataTable);
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
        }

        public void LoadMetadataForView(MetadataView metadataView)
        {
            if (SyntaxProvider != null)
            {
                SyntaxProvider.LoadMetadataForView(this, metadataView);
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
        }

        public void LoadMetadataForProcedure(MetadataProcedure metadataProcedure)
        {
            if (SyntaxProvider != null)
            {
                SyntaxProvider.LoadMetadataForProcedure(this, metadataProcedure);
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
        }

        public void LoadMetadataForSynonym(MetadataSynonym metadataSynonym)
        {
            if (SyntaxProvider != null)
            {
                SyntaxProvider.LoadMetadataForSynonym(this, metadataSynonym);
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
        }

        /// <summary>
        /// Unlike the loaders above, this one needs the metadata provider rather than the syntax
        /// provider, and throws the missing-metadata-provider error.
        /// </summary>
        public void LoadFieldsForQuery(
            string query, 
            MetadataFieldList fieldList
            )
        {
            if (MetadataProvider != null)
            {
                MetadataProvider.LoadFieldsForQuery(this, query, fieldList);
            }
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
            }
        }

        /// <summary>
        /// Each IsNameOf check fills a temporary list from one of the provider's name sets and
        /// reports whether FindByName finds the name; -1 means no match. The list is disposed
        /// before returning.
        /// </summary>
        public bool IsNameOfPrefixedAggregate(SQLQualifiedName name)
        {
            SQLQualifiedNameList names = new SQLQualifiedNameList(this);

            SyntaxProvider.GetPrefixed1ParamAggregateNames(names);
            int nameIndex = names.FindByName(name);

            bool result = nameIndex != -1;

            names.Dispose();

            return result;
        }

        public bool IsNameOfAggregate(SQLQualifiedName name)
        {
            SQLQualifiedNameList names = new SQLQualifiedNameList(this);

            SyntaxProvider.Get1ParamAggregateNames(names);
            int nameIndex = names.FindByName(name);

            bool result = nameIndex != -1;

            names.Dispose();

            return result;
        }

        public bool IsNameOfStarAggregate(SQLQualifiedName name)
        {
            SQLQualifiedNameList names = new SQLQualifiedNameList(this);

            SyntaxProvider.GetStarAggregateNames(names);
            int nameIndex = names.FindByName(name);

            bool result = nameIndex != -1;

            names.Dispose();

            return result;
        }

        /// <summary>
        /// Looks the name up in star aggregates, then one-parameter aggregates, then prefixed
        /// one-parameter aggregates, stopping at the first lookup that matches. The list is not
        /// cleared between lookups, so each later search runs over every name added so far; the
        /// finally block disposes the list even if a lookup throws.
        /// </summary>
        public void AggregateNormalize(SQLQualifiedName name)
        {
            SQLQualifiedNameList names = new SQLQualifiedNameList(this);

            try
            {
				SyntaxProvider.GetStarAggregateNames(names);
				int nameIndex = names.FindByName(name);

				if (nameIndex == -1)
				{
					SyntaxProvider.Get1ParamAggregateNames(names);
					nameIndex = names.FindByName(name);

					if (nameIndex == -1)
					{
						SyntaxProvider.GetPrefixed1ParamAggregateNames(names);
						nameIndex = names.FindByName(name);
					}
				}

				// On a match the caller's name is cleared and refilled from the list entry, so it
				// takes the provider's form of that aggregate name; with no match the name is left
				// unchanged.
				if (nameIndex != -1)
				{
					name.Clear();
					name.Assign(names[nameIndex]);
				}
			}
            finally
            {
                names.Dispose();
            }
		}

        /// <summary>
        /// Same check as the aggregate variants, over the provider's built-in function names.
        /// </summary>
        public bool IsNameOfBuiltinFunction(SQLQualifiedName name)
        {
            SQLQualifiedNameList names = new SQLQualifiedNameList(this);

            SyntaxProvider.GetBuiltinFunctionNames(names);
            int nameIndex = names.FindByName(name);

            bool result = nameIndex != -1;

            names.Dispose();

            return result;
        }

        /// <summary>
        /// Same in-place replacement as AggregateNormalize, using only the built-in function names.
        /// </summary>
        public void BuiltinFunctionNormalize(SQLQualifiedName name)
        {
            SQLQualifiedNameList names = new SQLQualifiedNameList(this);

            SyntaxProvider.GetBuiltinFunctionNames(names);
            int nameIndex = names.FindByName(name);

            if (nameIndex != -1)
            {
                name.Clear();
                name.Assign(names[nameIndex]);
            }

            names.Dispose();
        }

        /// <summary>
        /// Checks whether the text is one identifier without building a node. Null or empty text
        /// returns false at once. The cached identifier scanner and parser are reused, so no
        /// scanner or parser is created per call.
        /// </summary>
        public bool IsValidIdent(string ident)
        {
            bool result = false;

            if (ident != null && ident.Length > 0)
            {
                BaseScanner scanner = IdentifiersScanner;

                // Set before Init, so the scanner allows neither comments nor spaces in the text;
                // these settings stay on the cached scanner afterwards.
                scanner.AllowComments = false;
                scanner.AllowSpaces = false;
                scanner.Init(ident);

                BaseParser parser = IdentifiersParser;

                WayPoint startWP = Helpers.WayPointCache.Get(null, 0);
                try
                {
                    startWP._AddRef();
                    WayPointList wayList = Helpers.WayPointListCache.Get();
                    try
                    {
                        wayList.Add(startWP);

                        parser.ParseIdentifierWayCalc(wayList);
                        parser.Expect(wayList, 0);

                        // Only the first pass runs: a non-empty way list after Expect is taken as
                        // a valid identifier.
                        result = wayList.Count != 0;
                    }
                    finally
                    {
                        Helpers.WayPointListCache.Put(wayList);
                    }
                }
                finally
                {
                    startWP._Release();
                }
            }
            else 
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns false when the metadata provider cannot execute SQL, when no syntax provider is
        /// set, when the name does not parse as a qualified name, or when the probe query throws
        /// for any reason.
        /// </summary>
        public bool IsTableExists(string tableName)
        {
            // MetadataProvider is read outside the try block, so it must be set when this method
            // is called.
            if (MetadataProvider.CanExecSQL)
            {
                IDataReader reader;

                try
                {
                    if (SyntaxProvider == null || ParseQualifiedName(tableName) == null)
                    {
                        return false;
                    }

                    // The probe selects a constant under a condition that is always false, so it
                    // returns no rows and succeeds only if the table name resolves on the server;
                    // the reader is closed at once. The text is inserted as passed; the parse
                    // above only decides whether the probe runs.
                    reader = MetadataProvider.ExecSQL("select 1 as dummy_value from " + tableName + " where 0<>0", false);
                    reader.Close();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Produces the string used for identifier comparison. Case-insensitive provider: always
        /// upper case. Case-sensitive provider: tokens flagged CaseSensitive keep their text,
        /// others are upper- or lower-cased by the provider's rule for non-quoted names. No
        /// provider: upper case unless flagged. Example: Orders and ORDERS compare equal under a
        /// case-insensitive provider, but not under a case-sensitive one if either is flagged
        /// CaseSensitive.
        /// </summary>
        private string CalcIdString(AstTokenIdentifier id)
        {
            if (SyntaxProvider != null)
            {
                if (SyntaxProvider.IsIdentifiersCaseSensitive())
                {
                    if (id.CaseSensitive)
                    {
                        return id.Token;
                    }
                    else
                    {
                        if (SyntaxProvider.IsNonQuotedIdentifiersToUpperCase())
                        {
                            return id.Token.ToUpper();
                        }
                        else
                        {
                            return id.Token.ToLower();
                        }
                    }
                }
                else
                {
                    return id.Token.ToUpper();
                }
            }
            else
            {
                if (!id.CaseSensitive)
                {
                    return id.Token.ToUpper();
                }
                else
                {
                    return id.Token;
                }
            }
        }

        /// <summary>
        /// Compares the two normalized strings with string.Compare, which is culture-sensitive; the
        /// sign follows the usual negative, zero, positive convention.
        /// </summary>
        public int CompareIdentifiers(AstTokenIdentifier id1, AstTokenIdentifier id2)
        {
            string id1String = CalcIdString(id1);
            string id2String = CalcIdString(id2);

            return string.Compare(id1String, id2String);
        }

        /// <summary>
        /// Identifier pairs use the case rules of CalcIdString; any other pair, including an
        /// identifier against a non-identifier token, compares the raw Token text.
        /// </summary>
        public int CompareTokens(AstToken t1, AstToken t2)
        {
            if (t1 is AstTokenIdentifier && t2 is AstTokenIdentifier)
            {
                return CompareIdentifiers((AstTokenIdentifier)t1, (AstTokenIdentifier)t2);
            }
            else
            {
                return string.Compare(t1.Token, t2.Token);
            }
        }

        /// <summary>
        /// Orders first by how many tokens GetTokensToCompare returns for each name, so a name with
        /// fewer tokens is always less; only equal-length names are compared token by token,
        /// returning the first non-zero result. Example: db.orders against orders gives 1 from the
        /// count alone; a.x against b.x finds x equal, then compares a with b.
        /// </summary>
        public int CompareQualifiedNames(
            SQLQualifiedName n1,
            SQLQualifiedName n2
            )
        {
            int result = 0;

            //compare qualified names
            AstToken t1;
            AstToken t2;

            ArrayList tokens1 = new ArrayList();
            ArrayList tokens2 = new ArrayList();

            n1.GetTokensToCompare(tokens1);
            n2.GetTokensToCompare(tokens2);

            if (tokens1.Count < tokens2.Count)
            {
                result = -1;
            }
            else if (tokens1.Count > tokens2.Count)
            {
                result = 1;
            }
            else if (tokens1.Count == 0 && tokens2.Count == 0)
            {
                result = 0;
            }
            else
            {
                result = 0;
                // Walks from the last token towards the first, so the final name part decides
                // before any qualifier.
                for (int tokenIndex = tokens1.Count - 1; tokenIndex >= 0; tokenIndex--)
                {
                    t1 = (AstToken)tokens1[tokenIndex];
                    t2 = (AstToken)tokens2[tokenIndex];

                    result = CompareTokens(t1, t2);

                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same ordering as CompareQualifiedNames but over the tokens from GetAllTokensToCompare;
        /// virtual so a derived context can replace it.
        /// </summary>
        public virtual int CompareQualifiedNamesFull(
            SQLQualifiedName n1,
            SQLQualifiedName n2
            )
        {
            int result;

            //compare qualified names
            AstToken t1;
            AstToken t2;

            ArrayList tokens1 = new ArrayList();
            ArrayList tokens2 = new ArrayList();

            n1.GetAllTokensToCompare(tokens1);
            n2.GetAllTokensToCompare(tokens2);

            if (tokens1.Count < tokens2.Count)
            {
                result = -1;
            }
            else if (tokens1.Count > tokens2.Count)
            {
                result = 1;
            }
            else if (tokens1.Count == 0 && tokens2.Count == 0)
            {
                result = 0;
            }
            else
            {
                result = 0;

                for (int tokenIndex = tokens1.Count - 1; tokenIndex >= 0; tokenIndex--)
                {
                    t1 = (AstToken)tokens1[tokenIndex];
                    t2 = (AstToken)tokens2[tokenIndex];

                    result = CompareTokens(t1, t2);

                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Two nulls, the same instance, and a null against an empty name (Count 0) are all equal;
        /// a null against a non-empty name is unequal; anything else goes to CompareQualifiedNames.
        /// </summary>
        public bool IsQualifiedNamesEqual(SQLQualifiedName name1, SQLQualifiedName name2)
        {
            if (object.ReferenceEquals(name1, name2) || name1 == null && name2 == null)
            {
                return true;
            }
            else if (name1 == null && name2.Count == 0 || name2 == null && name1.Count == 0)
            {
                return true;
            }
            else if (name1 == null || name2 == null)
            {
                return false;
            }
            else
            {
                return CompareQualifiedNames(name1, name2) == 0;
            }
        }

        /// <summary>
        /// Stricter null handling than IsQualifiedNamesEqual: a null name never equals an empty
        /// one, and two non-null names are compared with CompareQualifiedNamesFull.
        /// </summary>
        public bool IsQualifiedNamesFullEqual(SQLQualifiedName name1, SQLQualifiedName name2)
        {
            if (object.ReferenceEquals(name1, name2) || name1 == null && name2 == null)
            {
                return true;
            }
            else if (name1 == null || name2 == null)
            {
                return false;
            }
            else
            {
                return CompareQualifiedNamesFull(name1, name2) == 0;
            }
        }

        /// <summary>
        /// Two nulls or the same instance are equal at once; otherwise CompareIdentifiers decides,
        /// which reads the Token of both.
        /// </summary>
        public bool IsIdentifiersEqual(AstTokenIdentifier id1, AstTokenIdentifier id2)
        {
            return object.ReferenceEquals(id1, id2) || CompareIdentifiers(id1, id2) == 0;
        }

        #endregion metadata access methods
        #region overrides
        /// <summary>
        /// Raises SyntaxProviderChanged only if a provider change is pending and clears the flag,
        /// then calls OnSyntaxProviderChanged on every registered node on every update, whatever
        /// caused it, before the base handling runs.
        /// </summary>
        protected override void DoUpdated()
        {
            if (fSyntaxProviderChangedFlag)
            {
                if (SyntaxProviderChanged != null)
                {
                    SyntaxProviderChanged(this, EventArgs.Empty);
                }
                fSyntaxProviderChangedFlag = false;
            }

            // The table must not change during this loop, since modifying a Hashtable while
            // enumerating it throws InvalidOperationException.
            foreach (AstNode node in AstNodes.Keys)
            {
                node.OnSyntaxProviderChanged(this);
            }

            base.DoUpdated();
        }

        /// <summary>
        /// Drops the cached identifier scanner and parser inside its own BeginUpdate and EndUpdate
        /// pair; they are rebuilt from the new provider on their next use.
        /// </summary>
        private void DoSyntaxProviderChanged(object sender)
        {
            BeginUpdate();

            try
            {
                fIdentifiersParser = null;
                fIdentifiersScanner = null;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Only sets the pending flag and requests an update; the event itself is raised from
        /// DoUpdated.
        /// </summary>
        void NotifySyntaxProviderChanged()
        {
            fSyntaxProviderChangedFlag = true;
            NotifyUpdated();
        }
        #endregion overrides

        /// <summary>
        /// Copies the providers and builder settings from another context between BeginUpdate and
        /// EndUpdate; each assignment goes through its property setter, so unchanged values are
        /// skipped. The metadata container is not copied. Any other source type goes to the base
        /// class.
        /// </summary>
        public override void Assign(object source)
        {
            if (source is BaseSQLContext)
            {
                BeginUpdate();
                try
                {
                    SyntaxProvider = ((BaseSQLContext)source).SyntaxProvider;
                    MetadataProvider = ((BaseSQLContext)source).MetadataProvider;

                    SQLBuilderExpression = ((BaseSQLContext)source).SQLBuilderExpression;

                    SQLBuilderExpressionQuoted = ((BaseSQLContext)source).SQLBuilderExpressionQuoted;
                    SQLBuilderExpressionNonQuoted = ((BaseSQLContext)source).SQLBuilderExpressionNonQuoted;

                    SQLBuilderExpressionForServer = ((BaseSQLContext)source).SQLBuilderExpressionForServer;
                    SQLBuilderExpressionForServerWithoutQuotes = ((BaseSQLContext)source).SQLBuilderExpressionForServerWithoutQuotes;
                    SQLBuilderMetadata = ((BaseSQLContext)source).SQLBuilderMetadata;
                }
                finally
                {
                    EndUpdate();
                }
            }
            else
            {
                base.Assign(source);
            }

        }
    }
}
