/*
 * Holds one SQL dialect (the syntax provider) and one metadata source, and gives the rest of the
 * query builder parsing, identifier comparison and metadata loading against them. Each Parse
 * method runs the same steps: it builds a fresh scanner and parser from the syntax provider,
 * computes the ways to parse the text into a cached WayPointList, keeps only ways that reach
 * eofSym, then unrolls the first way and builds the node. Comparisons fold identifier case by the
 * dialect's rules, and qualified names are compared from their last part backwards. Changing the
 * syntax provider sets a flag that DoUpdated reads to drop the cached identifier scanner and
 * parser, raise SyntaxProviderChanged and notify every registered AstNode. The six SQLBuilder
 * instances are created once in the constructor, receive settings through Assign and are disposed
 * with the context.
 */
using System;
using System.Collections;
using System.Data;

using static lanleRa.PelroTec.Engine.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    /// <summary>
    /// Shared context object: syntax trees, SQL builders and metadata loaders take it as their
    /// owner and call back into it for dialect rules. Most members reach through SyntaxProvider or
    /// MetadataProvider without a null check, so both must be set before those members are used.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class BaseSQLContext : UpdatablePersistent {
        #region Private Variables
        /// <summary>
        /// Scanner kept only for IsValidIdent; created lazily from the current syntax provider and
        /// set back to null in DoUpdated when the provider changes.
        /// </summary>
        private BaseScanner _identifiersScanner;
        /// <summary>
        /// Parser built over _identifiersScanner, so the two are created and dropped together.
        /// </summary>
        private BaseParser _identifiersParser;
        private BaseSyntaxProvider _syntaxProvider;
        private BaseMetadataProvider _metadataProvider;
        private MetadataContainer _metadataContainer;
        /// <summary>
        /// Builder with the settings SQLBuilderFast starts with; the builders below differ only in
        /// the settings the constructor changes on them.
        /// </summary>
        private SQLBuilder _sqlBuilderExpression;
        private SQLBuilder _sqlBuilderExpressionQuoted;
        private SQLBuilder _sqlBuilderExpressionNonQuoted;
        /// <summary>
        /// Builder for text sent to the server: alternate names are off and virtual fields and
        /// objects are expanded.
        /// </summary>
        private SQLBuilder _sqlBuilderExpressionForServer;
        private SQLBuilder _sqlBuilderExpressionForServerWithoutQuotes;
        /// <summary>
        /// Builder for metadata text; identifiers are never quoted.
        /// </summary>
        private SQLBuilder _sqlBuilderMetadata;
        #endregion

        /// <summary>
        /// Reading this property creates the scanner on first use, so SyntaxProvider must not be
        /// null at that moment.
        /// </summary>
        protected BaseScanner IdentifiersScanner => GetIdentifiersScanner();
        protected BaseParser IdentifiersParser => GetIdentifiersParser();

        /// <summary>
        /// Used as a set of registered nodes: the value 0 carries no meaning, and registering the
        /// same node twice leaves one entry.
        /// </summary>
        private Hashtable AstNodes = new Hashtable();

        #region Constructor, destructors
        /// <summary>
        /// Starts with no providers. All six builders are owned by this context for its whole life;
        /// the setters below copy settings into them and never replace the instances.
        /// </summary>
        public BaseSQLContext(UpdatablePersistent parent) : base(parent) {
            _syntaxProviderChangedFlag = false;
            _syntaxProvider = null;
            _metadataProvider = null;
            _metadataContainer = null;

            _sqlBuilderExpression = new SQLBuilderFast(this);

            // Quotes every identifier, whether or not the dialect needs it.
            _sqlBuilderExpressionQuoted = new SQLBuilderFast(this);
            _sqlBuilderExpressionQuoted.QuoteIdentifiers = IdentQuotation.All;

            _sqlBuilderExpressionNonQuoted = new SQLBuilderFast(this);
            _sqlBuilderExpressionNonQuoted.QuoteIdentifiers = IdentQuotation.None;

            // Same server settings as the next builder, but quoting is left at the SQLBuilderFast
            // setting.
            _sqlBuilderExpressionForServer = new SQLBuilderFast(this);
            _sqlBuilderExpressionForServer.UseAltNames = false;
            _sqlBuilderExpressionForServer.ExpandVirtualFields = true;
            _sqlBuilderExpressionForServer.ExpandVirtualObjects = true;

            _sqlBuilderExpressionForServerWithoutQuotes = new SQLBuilderFast(this);
            _sqlBuilderExpressionForServerWithoutQuotes.UseAltNames = false;
            _sqlBuilderExpressionForServerWithoutQuotes.ExpandVirtualFields = true;
            _sqlBuilderExpressionForServerWithoutQuotes.ExpandVirtualObjects = true;
            _sqlBuilderExpressionForServerWithoutQuotes.QuoteIdentifiers = IdentQuotation.None;

            _sqlBuilderMetadata = new SQLBuilderFast(this);
            _sqlBuilderMetadata.QuoteIdentifiers = IdentQuotation.None;
        }
        #endregion

        #region Destructors
        /// <summary>
        /// Releases the six builders the constructor created, in reverse order of creation.
        /// </summary>
        public override void Dispose() {
            if (_syntaxProvider != null) {
                _syntaxProvider.Destroy -= SyntaxProviderDestroying;
                _syntaxProvider.Changed -= DoSyntaxProviderChanged;
            }
            if (_metadataProvider != null) {
                _metadataProvider.AfterConnect -= fMetadataProvider_AfterConnect;
            }
            _sqlBuilderMetadata.Dispose();
            _sqlBuilderExpressionForServerWithoutQuotes.Dispose();
            _sqlBuilderExpressionForServer.Dispose();
            _sqlBuilderExpressionNonQuoted.Dispose();
            _sqlBuilderExpressionQuoted.Dispose();
            _sqlBuilderExpression.Dispose();
            base.Dispose();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting this unhooks the old provider's events, hooks the new one and marks the provider
        /// as changed so DoUpdated resets the cached identifier parser.
        /// </summary>
        public BaseSyntaxProvider SyntaxProvider {
            get { return _syntaxProvider; }
            set { SetSyntaxProvider(value); }
        }

        /// <summary>
        /// Supplies query execution and field loading; connecting through it resets the dialect's
        /// cached default database name.
        /// </summary>
        public BaseMetadataProvider MetadataProvider {
            get { return _metadataProvider; }
            set { SetMetadataProvider(value); }
        }

        public MetadataContainer MetadataContainer {
            get { return _metadataContainer; }
            set { SetMetadataContainer(value); }
        }

        /// <summary>
        /// Setting any of these builder properties copies the given builder's settings into the
        /// existing instance by Assign; the reference returned by the getter stays the same.
        /// </summary>
        public SQLBuilder SQLBuilderExpression {
            get { return _sqlBuilderExpression; }
            set { SetSQLBuilderExpression(value); }
        }

        public SQLBuilder SQLBuilderExpressionQuoted {
            get { return _sqlBuilderExpressionQuoted; }
            set { SetSQLBuilderExpressionQuoted(value); }
        }

        public SQLBuilder SQLBuilderExpressionNonQuoted {
            get { return _sqlBuilderExpressionNonQuoted; }
            set { SetSQLBuilderExpressionNonQuoted(value); }
        }

        public SQLBuilder SQLBuilderExpressionForServer {
            get { return _sqlBuilderExpressionForServer; }
            set { SetSQLBuilderExpressionForServer(value); }
        }

        public SQLBuilder SQLBuilderExpressionForServerWithoutQuotes {
            get { return _sqlBuilderExpressionForServerWithoutQuotes; }
            set { SetSQLBuilderExpressionForServerWithoutQuotes(value); }
        }

        public SQLBuilder SQLBuilderMetadata {
            get { return _sqlBuilderMetadata; }
            set { SetSQLBuilderMetadata(value); }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Registered nodes get OnSyntaxProviderChanged on every DoUpdated; a node must be
        /// unregistered before it is thrown away, or this table keeps it alive.
        /// </summary>
        public void RegisterAstNode(AstNode node) => AstNodes[node] = 0;

        public void UnregisterAstNode(AstNode node) => AstNodes.Remove(node);

        /// <summary>
        /// Lazy creation: the first call after a provider change builds a new scanner from the
        /// current SyntaxProvider.
        /// </summary>
        private BaseScanner GetIdentifiersScanner() {
            if (_identifiersScanner != null) {
                return _identifiersScanner;
            } else {
                _identifiersScanner = SyntaxProvider.CreateScanner();
                return _identifiersScanner;
            }
        }

        /// <summary>
        /// Going through IdentifiersScanner here makes sure the scanner exists first, so the parser
        /// always reads from the cached scanner.
        /// </summary>
        private BaseParser GetIdentifiersParser() {
            if (_identifiersParser != null) {
                return _identifiersParser;
            } else {
                _identifiersParser = SyntaxProvider.CreateParser(IdentifiersScanner, this);
                return _identifiersParser;
            }
        }

        /// <summary>
        /// Bracketed in BeginUpdate/EndUpdate so the provider swap and the change notification are
        /// handled as one update, and EndUpdate still runs if an event handler throws.
        /// </summary>
        private void SetSyntaxProvider(BaseSyntaxProvider value) {
            if (_syntaxProvider != value) {
                BeginUpdate();
                try {
                    // Unsubscribing from the old provider first stops it from calling back into
                    // this context once it is replaced.
                    if (_syntaxProvider != null) {
                        _syntaxProvider.Destroy -= SyntaxProviderDestroying;
                        _syntaxProvider.Changed -= DoSyntaxProviderChanged;
                    }
                    _syntaxProvider = value;
                    if (_syntaxProvider != null) {
                        // When the provider is destroyed, SyntaxProviderDestroying sets the
                        // property to null, which goes through this method again and unhooks both
                        // handlers.
                        _syntaxProvider.Destroy += SyntaxProviderDestroying;
                        _syntaxProvider.Changed += DoSyntaxProviderChanged;
                    }
                    // Sets the flag before notifying, so DoUpdated knows the cause was a provider
                    // change.
                    NotifySyntaxProviderChanged();
                } finally {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Unlike the syntax provider setter, this runs without BeginUpdate/EndUpdate and does not
        /// set the provider-changed flag, so the cached identifier parser is kept.
        /// </summary>
        private void SetMetadataProvider(BaseMetadataProvider value) {
            if (_metadataProvider != value) {
                if (_metadataProvider != null) {
                    _metadataProvider.AfterConnect -= fMetadataProvider_AfterConnect;
                }

                _metadataProvider = value;

                if (_metadataProvider != null) {
                    _metadataProvider.AfterConnect += fMetadataProvider_AfterConnect;
                }

                NotifyUpdated();
            }
        }

        /// <summary>
        /// After a new connection the dialect's cached default database name may no longer match,
        /// so it is cleared and worked out again the next time it is needed.
        /// </summary>
        void fMetadataProvider_AfterConnect(object sender, EventArgs e) {
            if (_syntaxProvider != null) {
                _syntaxProvider.ResetCachedDefaultDatabaseName();
            }
        }

        private void SetMetadataContainer(MetadataContainer value) {
            if (_metadataContainer != value) {
                _metadataContainer = value;
                NotifyUpdated();
            }
        }

        private void SyntaxProviderDestroying(object sender, EventArgs args) => SyntaxProvider = null;

        private void MetadataProviderDestroying(object sender) => MetadataProvider = null;

        /// <summary>
        /// The check compares references: passing the builder this context already owns does
        /// nothing; any other builder has its settings copied in.
        /// </summary>
        private void SetSQLBuilderExpression(SQLBuilder value) {
            if (_sqlBuilderExpression != value) {
                _sqlBuilderExpression.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderExpressionQuoted(SQLBuilder value) {
            if (_sqlBuilderExpressionQuoted != value) {
                _sqlBuilderExpressionQuoted.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderExpressionNonQuoted(SQLBuilder value) {
            if (_sqlBuilderExpressionNonQuoted != value) {
                _sqlBuilderExpressionNonQuoted.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderExpressionForServer(SQLBuilder value) {
            if (_sqlBuilderExpressionForServer != value) {
                _sqlBuilderExpressionForServer.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderExpressionForServerWithoutQuotes(SQLBuilder value) {
            if (_sqlBuilderExpressionForServerWithoutQuotes != value) {
                _sqlBuilderExpressionForServerWithoutQuotes.Assign(value);
                NotifyUpdated();
            }
        }

        private void SetSQLBuilderMetadata(SQLBuilder value) {
            if (_sqlBuilderMetadata != value) {
                _sqlBuilderMetadata.Assign(value);
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Parses a whole SELECT statement; text that cannot be parsed to the end throws SQLError,
        /// and a missing syntax provider throws AstException.
        /// </summary>
        public SQLSelectStatement ParseSelect(string sql) {
            if (SyntaxProvider != null) {
                // Each call gets its own scanner and parser, so parsing here never disturbs the
                // cached identifier scanner.
                BaseScanner scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser parser = SyntaxProvider.CreateParser(scanner, this);

                // The starting way point comes from a cache and holds a reference until the
                // finally block releases it, even when parsing throws.
                WayPoint wayPoint = WayPointCache.Get(null, 0);
                try {
                    wayPoint._AddRef();

                    // The list is borrowed from WayPointListCache and handed back in the finally
                    // block on every path, including the return and the throw.
                    WayPointList wayPointsList = WayPointListCache.Get();
                    try {
                        wayPointsList.Add(wayPoint);
                        // First pass: works out the possible ways to read the text into the list;
                        // Expect then tests them against eofSym, and an empty list afterwards
                        // means no way covers the whole input.
                        parser.ParseSelectWayCalc(wayPointsList);
                        parser.Expect(wayPointsList, eofSym);
                        GC.Collect();
                        if (wayPointsList.Count > 0) {
                            // Second pass: the first remaining way is unrolled and the syntax tree
                            // is built along it.
                            parser.UnrollWay((WayPoint)wayPointsList[0]);
                            parser.GetWayNode();
                            return parser.ParseSelect();
                        } else {
                            // BadToken is -1 when the parser recorded no position; otherwise it
                            // indexes the scanner token that SQLError reports.
                            Token badToken = (parser.BadToken != -1) ? scanner.GetToken(parser.BadToken) : null;
                            throw new SQLError(Helpers.Localizer.GetString("strBadSelectStatement", strBadSelectStatement), badToken);
                        }
                    } finally {
                        WayPointListCache.Put(wayPointsList);
                    }
                } finally {
                    wayPoint._Release();
                }
            }
            // Reached only when there is no syntax provider, because every path inside the if
            // block returns or throws.
            throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
        }

        /// <summary>
        /// Same steps as ParseSelect, using the subquery grammar; failure also throws SQLError with
        /// the bad-select message.
        /// </summary>
        public SQLSubSelectStatement ParseSubQuery(string sql) {
            if (SyntaxProvider != null) {
                BaseScanner scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser parser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint wayPoint = WayPointCache.Get(null, 0);
                try {
                    wayPoint._AddRef();

                    WayPointList wayPointsList = WayPointListCache.Get();
                    try {
                        wayPointsList.Add(wayPoint);
                        parser.ParseSubQueryWayCalc(wayPointsList);
                        parser.Expect(wayPointsList, eofSym);
                        if (wayPointsList.Count > 0) {
                            parser.UnrollWay((WayPoint)wayPointsList[0]);
                            parser.GetWayNode();
                            return parser.ParseSubQuery();
                        } else {
                            Token badToken = (parser.BadToken != -1) ? scanner.GetToken(parser.BadToken) : null;
                            throw new SQLError(Helpers.Localizer.GetString("strBadSelectStatement", strBadSelectStatement), badToken);
                        }
                    } finally {
                        WayPointListCache.Put(wayPointsList);
                    }
                } finally {
                    wayPoint._Release();
                }
            }
            throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
        }

        /// <summary>
        /// Unlike ParseSelect, failure gives null instead of throwing. Empty or null text also
        /// gives null. Without a syntax provider the text is wrapped unparsed as a
        /// non-case-sensitive identifier.
        /// </summary>
        public AstTokenIdentifier ParseIdentifier(string identifier) {
            if (SyntaxProvider != null) {
                if (!string.IsNullOrEmpty(identifier)) {
                    BaseScanner scanner = SyntaxProvider.CreateScanner();
                    scanner.Init(identifier);

                    BaseParser parser = SyntaxProvider.CreateParser(scanner, this);

                    WayPoint wayPoint = WayPointCache.Get(null, 0);
                    try {
                        wayPoint._AddRef();

                        WayPointList wayPointsList = WayPointListCache.Get();
                        try {
                            wayPointsList.Add(wayPoint);
                            parser.ParseIdentifierWayCalc(wayPointsList);
                            parser.Expect(wayPointsList, eofSym);
                            if (wayPointsList.Count > 0) {
                                parser.UnrollWay((WayPoint)wayPointsList[0]);
                                parser.GetWayNode();
                                return parser.ParseIdentifier();
                            } else {
                                return null;
                            }
                        } finally {
                            WayPointListCache.Put(wayPointsList);
                        }
                    } finally {
                        wayPoint._Release();
                    }
                } else {
                    return null;
                }
            } else {
                // The null-provider fallback does not check for empty text, so an empty string
                // gives an identifier with an empty token, not null.
                return new AstTokenIdentifier(this, identifier, false);
            }
        }

        /// <summary>
        /// Tries the text as written, then wrapped in the dialect's quote characters, then through
        /// CreateQuotedIdentifier. For example, with double quotes as the dialect's quotes, my col
        /// fails plain and is parsed as "my col". Reads SyntaxProvider.QuoteBegin when the first
        /// try fails, so a provider is needed at that point.
        /// </summary>
        public AstTokenIdentifier ParseIdentifierQuoteIfNeed(string identifier) {
            AstTokenIdentifier result = ParseIdentifier(identifier);
            if (result == null) {
                result = ParseIdentifier(SyntaxProvider.QuoteBegin + identifier + SyntaxProvider.QuoteEnd);
            }
            if (result == null) {
                // Third attempt for names that still fail when only wrapped;
                // CreateQuotedIdentifier gets the same quote characters.
                result = ParseIdentifier(CreateQuotedIdentifier(identifier, SyntaxProvider.QuoteBegin, SyntaxProvider.QuoteEnd));
            }
            return result;
        }

        /// <summary>
        /// Parses a dotted name with the object-name grammar. Failure and empty text give null.
        /// Without a provider the whole text becomes one unparsed part, so dots are not treated as
        /// separators.
        /// </summary>
        public SQLQualifiedName ParseQualifiedName(string qualifiedName) {
            if (SyntaxProvider != null) {
                if (!string.IsNullOrEmpty(qualifiedName)) {
                    BaseScanner scanner = SyntaxProvider.CreateScanner();
                    scanner.Init(qualifiedName);

                    BaseParser parser = SyntaxProvider.CreateParser(scanner, this);

                    WayPoint wayPoint = WayPointCache.Get(null, 0);
                    try {
                        wayPoint._AddRef();

                        WayPointList wayPointsList = WayPointListCache.Get();
                        try {
                            wayPointsList.Add(wayPoint);
                            parser.ParseObjectNameWayCalc(wayPointsList);
                            parser.Expect(wayPointsList, eofSym);
                            if (wayPointsList.Count > 0) {
                                parser.UnrollWay((WayPoint)wayPointsList[0]);
                                parser.GetWayNode();
                                return parser.ParseObjectName();
                            } else {
                                return null;
                            }
                        } finally {
                            WayPointListCache.Put(wayPointsList);
                        }
                    } finally {
                        wayPoint._Release();
                    }
                } else {
                    return null;
                }
            } else {
                SQLQualifiedName result = new SQLQualifiedName(this);
                result.AddName(qualifiedName, false);
                return result;
            }
        }

        /// <summary>
        /// If the plain parse fails, the whole string is retried as one quoted part, so dots inside
        /// it stop separating parts. For example, with double quotes, a b.c becomes the single
        /// identifier "a b.c".
        /// </summary>
        public SQLQualifiedName ParseQualifiedNameQuoteIfNeed(string qualifiedName) {
            if (!string.IsNullOrEmpty(qualifiedName)) {
                SQLQualifiedName result = ParseQualifiedName(qualifiedName);
                if (result == null) {
                    result = ParseQualifiedName(SyntaxProvider.QuoteBegin + qualifiedName + SyntaxProvider.QuoteEnd);
                }

                return result;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Same grammar as ParseQualifiedName, but empty text is not rejected first, and failure
        /// with a provider gives null.
        /// </summary>
        public SQLDatabaseObject ParseObjectName(string objectName) {
            if (SyntaxProvider != null) {
                BaseScanner scanner = SyntaxProvider.CreateScanner();
                scanner.Init(objectName);

                BaseParser parser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint wayPoint = WayPointCache.Get(null, 0);
                try {
                    wayPoint._AddRef();

                    WayPointList wayPointsList = WayPointListCache.Get();
                    try {
                        wayPointsList.Add(wayPoint);
                        parser.ParseObjectNameWayCalc(wayPointsList);
                        parser.Expect(wayPointsList, eofSym);
                        if (wayPointsList.Count > 0) {
                            parser.UnrollWay((WayPoint)wayPointsList[0]);
                            parser.GetWayNode();
                            return parser.ParseObjectName();
                        } else {
                            return null;
                        }
                    } finally {
                        WayPointListCache.Put(wayPointsList);
                    }
                } finally {
                    wayPoint._Release();
                }
            }
            // Reached only when there is no syntax provider: the raw text becomes a single
            // unparsed part of the name.
            SQLDatabaseObject result = new SQLDatabaseObject(this);
            result.AddName(objectName, false);
            return result;
        }

        /// <summary>
        /// Empty or null text gives null; otherwise this works like ParseQualifiedNameQuoteIfNeed,
        /// but returns an object name that can be used as a FROM source.
        /// </summary>
        public SQLDatabaseObject ParseObjectNameQuoteIfNeed(string objectName) {
            if (!string.IsNullOrEmpty(objectName)) {
                SQLDatabaseObject result = ParseObjectName(objectName);
                if (result == null) {
                    result = ParseObjectName(SyntaxProvider.QuoteBegin + objectName + SyntaxProvider.QuoteEnd);
                }
                return result;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Parses a single value expression; failure throws SQLError with a fixed message rather
        /// than returning null.
        /// </summary>
        public SQLExpressionItem ParseExpression(string sql) {
            if (SyntaxProvider != null) {
                BaseScanner scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser parser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint wayPoint = WayPointCache.Get(null, 0);
                try {
                    wayPoint._AddRef();

                    WayPointList wayPointsList = WayPointListCache.Get();
                    try {
                        wayPointsList.Add(wayPoint);
                        parser.ParseExpressionWayCalc(wayPointsList);
                        parser.Expect(wayPointsList, eofSym);
                        if (wayPointsList.Count > 0) {
                            parser.UnrollWay((WayPoint)wayPointsList[0]);
                            parser.GetWayNode();
                            return parser.ParseExpression();
                        } else {
                            Token badToken = (parser.BadToken != -1) ? scanner.GetToken(parser.BadToken) : null;
                            throw new SQLError("Bad expression", badToken);
                        }
                    } finally {
                        WayPointListCache.Put(wayPointsList);
                    }
                } finally {
                    wayPoint._Release();
                }
            }
            throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
        }

        /// <summary>
        /// Parses one item of a SELECT list; unparsable text gives null, and only a missing
        /// provider throws.
        /// </summary>
        public SQLSelectItem ParseSelectItem(string sql) {
            if (SyntaxProvider != null) {
                BaseScanner scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser parser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint wayPoint = WayPointCache.Get(null, 0);
                try {
                    wayPoint._AddRef();

                    WayPointList wayPointsList = WayPointListCache.Get();
                    try {
                        wayPointsList.Add(wayPoint);
                        parser.ParseSelectItemWayCalc(wayPointsList);
                        parser.Expect(wayPointsList, eofSym);
                        if (wayPointsList.Count > 0) {
                            parser.UnrollWay((WayPoint)wayPointsList[0]);
                            parser.GetWayNode();
                            return parser.ParseSelectItem();
                        } else {
                            return null;
                        }
                    } finally {
                        WayPointListCache.Put(wayPointsList);
                    }
                } finally {
                    wayPoint._Release();
                }
            }
            throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
        }

        /// <summary>
        /// Defaults: strict parsing on, boolean constants off.
        /// </summary>
        public SQLExpressionItem ParseLogicalExpression(string sql) => ParseLogicalExpression(sql, true, false);

        public SQLExpressionItem ParseLogicalExpression(string sql, bool strict) => ParseLogicalExpression(sql, strict, false);

        /// <summary>
        /// The two flags are set on this call's own parser before the ways are computed, so they
        /// affect both passes and no other parse.
        /// </summary>
        public SQLExpressionItem ParseLogicalExpression(string sql, bool strict, bool allowBooleanConstants) {
            if (SyntaxProvider != null) {
                BaseScanner scanner = SyntaxProvider.CreateScanner();
                scanner.Init(sql);

                BaseParser parser = SyntaxProvider.CreateParser(scanner, this);
                parser.StrictLogicalExpressions = strict;
                parser.AllowBooleanConstants = allowBooleanConstants;

                WayPoint wayPoint = WayPointCache.Get(null, 0);
                try {
                    wayPoint._AddRef();

                    WayPointList wayPointsList = WayPointListCache.Get();
                    try {
                        wayPointsList.Add(wayPoint);
                        parser.ParseLogicalExpressionWayCalc(wayPointsList);
                        parser.Expect(wayPointsList, eofSym);
                        if (wayPointsList.Count > 0) {
                            parser.UnrollWay((WayPoint)wayPointsList[0]);
                            parser.GetWayNode();
                            return parser.ParseLogicalExpression();
                        } else {
                            return null;
                        }
                    } finally {
                        WayPointListCache.Put(wayPointsList);
                    }
                } finally {
                    wayPoint._Release();
                }
            }
            throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
        }

        /// <summary>
        /// Parses one FROM source, such as a table with an alias; failure throws SQLError with the
        /// bad-FROM-object message.
        /// </summary>
        public SQLFromSource ParseDatasource(string datasourceExpression) {
            if (SyntaxProvider != null) {
                BaseScanner scanner = SyntaxProvider.CreateScanner();
                scanner.Init(datasourceExpression);

                BaseParser parser = SyntaxProvider.CreateParser(scanner, this);

                WayPoint wayPoint = WayPointCache.Get(null, 0);
                try {
                    wayPoint._AddRef();

                    WayPointList wayPointsList = WayPointListCache.Get();
                    try {
                        wayPointsList.Add(wayPoint);
                        parser.ParseFromSourceWayCalc(wayPointsList);
                        parser.Expect(wayPointsList, eofSym);
                        if (wayPointsList.Count > 0) {
                            parser.UnrollWay((WayPoint)wayPointsList[0]);
                            parser.GetWayNode();
                            return parser.ParseFromSource();
                        } else {
                            Token badToken = (parser.BadToken != -1) ? scanner.GetToken(parser.BadToken) : null;
                            throw new SQLError(Helpers.Localizer.GetString("strBadFromObjectExpression", strBadFromObjectExpression), badToken);
                        }
                    } finally {
                        WayPointListCache.Put(wayPointsList);
                    }
                } finally {
                    wayPoint._Release();
                }
            }
            throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
        }

        /// <summary>
        /// The object name goes through the quote-if-needed retry; a name that still fails throws
        /// AstException. The alias is optional: null or empty leaves Alias unset.
        /// </summary>
        public SQLFromObject CreateSQLFromObject(string objectName, string alias) {
            SQLDatabaseObject parsedObjectName = ParseObjectNameQuoteIfNeed(objectName);
            if (parsedObjectName != null) {
                SQLFromObject result = new SQLFromObject(this);

                result.FromObj = parsedObjectName;
                // Back-link from the parsed name to the FROM object that now holds it.
                result.FromObj.Datasource = result;

                if (!string.IsNullOrEmpty(alias)) {
                    result.Alias = new SQLAliasObjectAlias(this);
                    result.Alias.Alias = ParseIdentifierQuoteIfNeed(alias);
                }
                return result;
            } else {
                throw new AstException(Helpers.Localizer.GetString("strBadObjectName", strBadObjectName));
            }
        }

        /// <summary>
        /// A null objectName leaves FromObj as an empty SQLDatabaseObject instead of failing. The
        /// alias is cloned into this context so the result shares no token with the caller's.
        /// </summary>
        public SQLFromObject CreateSQLFromObject(SQLQualifiedName objectName, AstTokenIdentifier alias) {
            SQLFromObject result = new SQLFromObject(this);

            result.FromObj = new SQLDatabaseObject(this);
            if (objectName != null) {
                result.FromObj.Assign(objectName);
            }
            result.FromObj.Datasource = result;

            if (alias != null) {
                result.Alias = new SQLAliasObjectAlias(this);
                result.Alias.Alias = (AstTokenIdentifier)alias.Clone(this);
            }
            return result;
        }

        /// <summary>
        /// Builds a FROM source straight from metadata, without parsing text; metadataObject must
        /// not be null.
        /// </summary>
        public SQLFromObject CreateSQLFromObject(MetadataObject metadataObject, AstTokenIdentifier alias) {
            SQLFromObject result = new SQLFromObject(this);

            result.FromObj = new SQLDatabaseObject(this);
            // The alternate name, when set, is added as one unparsed part and takes the place of
            // the full name.
            if (!string.IsNullOrEmpty(metadataObject.AltName)) {
                result.FromObj.AddName(metadataObject.AltName, false);
            } else {
                result.FromObj.Assign(metadataObject.FullName);
            }
            result.FromObj.Datasource = result;

            // Keeps the link to the metadata object on the result, alongside the name built from
            // it.
            result.MetadataObject = metadataObject;

            if (alias != null) {
                result.Alias = new SQLAliasObjectAlias(this);
                result.Alias.Alias = (AstTokenIdentifier)alias.Clone(this);
            }

            return result;
        }

        /// <summary>
        /// All the metadata loaders below hand this context to the syntax provider, which does the
        /// dialect-specific work; they throw AstException when no provider is set.
        /// </summary>
        public void GetDatabasesList(SQLQualifiedNameList databaseList) {
            if (SyntaxProvider != null) {
                SyntaxProvider.GetDatabaseList(this, databaseList);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
            }
        }

        public void LoadMetadataObjects(MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
            if (SyntaxProvider != null) {
                SyntaxProvider.LoadMetadataObjects(this, metadataContainer, metadataFilter, database);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
            }
        }

        public void LoadMetadataRelations(MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
            if (SyntaxProvider != null) {
                SyntaxProvider.LoadMetadataRelations(this, metadataContainer, metadataFilter, database);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
            }
        }

        public void LoadMetadataCustomAggregateNames(MetadataContainer metadataContainer, SQLQualifiedName database) {
            if (SyntaxProvider != null) {
                SyntaxProvider.LoadMetadataCustomAggregateNames(this, metadataContainer, database);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
            }
        }

        public void LoadMetadataForTable(MetadataTable metadataTable) {
            if (SyntaxProvider != null) {
                SyntaxProvider.LoadMetadataForTable(this, metadataTable);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
            }
        }

        public void LoadMetadataForView(MetadataView metadataView) {
            if (SyntaxProvider != null) {
                SyntaxProvider.LoadMetadataForView(this, metadataView);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
            }
        }

        public void LoadMetadataForProcedure(MetadataProcedure metadataProcedure) {
            if (SyntaxProvider != null) {
                SyntaxProvider.LoadMetadataForProcedure(this, metadataProcedure);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
            }
        }

        public void LoadMetadataForSynonym(MetadataSynonym metadataSynonym) {
            if (SyntaxProvider != null) {
                SyntaxProvider.LoadMetadataForSynonym(this, metadataSynonym);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));
            }
        }

        /// <summary>
        /// Unlike the loaders above, this silently does nothing when no metadata provider is set,
        /// so fieldList stays as it was.
        /// </summary>
        public void LoadFieldsForQuery(string query, MetadataFieldList fieldList) {
            if (MetadataProvider != null) {
                MetadataProvider.LoadFieldsForQuery(this, query, fieldList);
            }
        }

        /// <summary>
        /// Each check fills a temporary list from the provider, looks the name up with FindByName
        /// (-1 means not found) and disposes the list. Names are matched with the same comparison
        /// rules used elsewhere in this context.
        /// </summary>
        public bool IsNameOfPrefixedAggregate(SQLQualifiedName name) {
            SQLQualifiedNameList AggregateNames = new SQLQualifiedNameList(this);
            SyntaxProvider.GetPrefixed1ParamAggregateNames(AggregateNames);
            bool result = AggregateNames.FindByName(name) != -1;
            AggregateNames.Dispose();
            return result;
        }

        public bool IsNameOfAggregate(SQLQualifiedName name) {
            SQLQualifiedNameList AggregateNames = new SQLQualifiedNameList(this);
            SyntaxProvider.Get1ParamAggregateNames(AggregateNames);
            bool result = AggregateNames.FindByName(name) != -1;
            AggregateNames.Dispose();
            return result;
        }

        public bool IsNameOfStarAggregate(SQLQualifiedName name) {
            SQLQualifiedNameList AggregateNames = new SQLQualifiedNameList(this);
            SyntaxProvider.GetStarAggregateNames(AggregateNames);
            bool result = AggregateNames.FindByName(name) != -1;
            AggregateNames.Dispose();
            return result;
        }

        /// <summary>
        /// Checks every candidate full name produced by GeneratePossibleFullNamesList against the
        /// container's custom aggregates and returns on the first match. MetadataContainer must be
        /// set. The candidate list is disposed on every path, including the early return.
        /// </summary>
        public bool IsNameOfCustomAggregate(SQLQualifiedName name) {
            SQLQualifiedNameList possibleNamesList = GeneratePossibleFullNamesList(name);
            try {
                for (int possibleNameIdx = 0; possibleNameIdx < possibleNamesList.Count; possibleNameIdx++) {
                    if (MetadataContainer.CustomAggregateFunctions.FindByName(possibleNamesList[possibleNameIdx]) != -1) {
                        return true;
                    }
                }
            } finally {
                possibleNamesList.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Replaces name in place with the stored spelling of the matching aggregate. Lookup order:
        /// star aggregates, then one-parameter, then prefixed one-parameter, then custom
        /// aggregates. A name that matches nothing is left unchanged.
        /// </summary>
        public void AggregateNormalize(SQLQualifiedName name) {
            SQLQualifiedNameList AggregateNames = new SQLQualifiedNameList(this);
            try {
                // The same list object receives each group of names in turn; the next group is
                // loaded only if the name was not found in the list so far.
                SyntaxProvider.GetStarAggregateNames(AggregateNames);
                int index = AggregateNames.FindByName(name);
                if (index == -1) {
                    SyntaxProvider.Get1ParamAggregateNames(AggregateNames);
                    index = AggregateNames.FindByName(name);
                    if (index == -1) {
                        SyntaxProvider.GetPrefixed1ParamAggregateNames(AggregateNames);
                        index = AggregateNames.FindByName(name);
                    }
                }
                // Clear before Assign so no part of the old name is left behind, for example when
                // a two-part name maps to a one-part entry.
                if (index != -1) {
                    name.Clear();
                    name.Assign(AggregateNames[index]);
                } else if (MetadataContainer.CustomAggregateFunctions.Count > 0) {
                    SQLQualifiedNameList possibleNamesList = GeneratePossibleFullNamesList(name);
                    try {
                        for (int possibleNameIdx = 0; possibleNameIdx < possibleNamesList.Count; possibleNameIdx++) {
                            int customAggregateIndex = MetadataContainer.CustomAggregateFunctions.FindByName(possibleNamesList[possibleNameIdx]);
                            if (customAggregateIndex != -1) {
                                name.Clear();
                                name.Assign(MetadataContainer.CustomAggregateFunctions[customAggregateIndex]);
                                break;
                            }
                        }
                    } finally {
                        possibleNamesList.Dispose();
                    }
                }
            } finally {
                AggregateNames.Dispose();
            }
        }

        public bool IsNameOfBuiltinFunction(SQLQualifiedName name) {
            SQLQualifiedNameList builtinFunctionNames = new SQLQualifiedNameList(this);
            SyntaxProvider.GetBuiltinFunctionNames(builtinFunctionNames);
            bool result = builtinFunctionNames.FindByName(name) != -1;
            builtinFunctionNames.Dispose();
            return result;
        }

        /// <summary>
        /// Replaces the caller's name object in place with the dialect's own spelling of a built-in
        /// function; a name that is not a built-in is left alone.
        /// </summary>
        public void BuiltinFunctionNormalize(SQLQualifiedName name) {
            SQLQualifiedNameList builtinFunctionNames = new SQLQualifiedNameList(this);
            SyntaxProvider.GetBuiltinFunctionNames(builtinFunctionNames);
            int index = builtinFunctionNames.FindByName(name);
            if (index != -1) {
                name.Clear();
                name.Assign(builtinFunctionNames[index]);
            }
            builtinFunctionNames.Dispose();
        }

        /// <summary>
        /// True only for an unquoted identifier that parses as one whole identifier. Null, empty
        /// and text starting with the quote character give false. SyntaxProvider must be set, since
        /// QuoteBegin is read first.
        /// </summary>
        public bool IsValidIdent(string identifier) {
            if (!string.IsNullOrEmpty(identifier) && !identifier.StartsWith(SyntaxProvider.QuoteBegin)) {
                BaseScanner scanner = IdentifiersScanner;
                
                // The shared scanner is set to reject comments and spaces, so text such as a b or
                // a --x cannot count as one identifier.
                scanner.AllowComments = false;
                scanner.AllowSpaces = false;
                scanner.Init(identifier);

                BaseParser parser = IdentifiersParser;

                WayPoint wayPoint = WayPointCache.Get(null, 0);
                try {
                    wayPoint._AddRef();

                    WayPointList wayPointsList = WayPointListCache.Get();
                    try {
                        wayPointsList.Add(wayPoint);
                        parser.ParseIdentifierWayCalc(wayPointsList);
                        parser.Expect(wayPointsList, eofSym);
                        // Only the first pass runs: whether any way reaches eofSym is the answer,
                        // and no node is built.
                        return wayPointsList.Count > 0;
                    } finally {
                        WayPointListCache.Put(wayPointsList);
                    }
                } finally {
                    wayPoint._Release();
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// Tests for a table by running a query that returns no rows: where 0&lt;&gt;0 is always
        /// false, but the query still fails when the table is missing. Any exception, an unparsable
        /// name, a missing syntax provider or a provider that cannot execute SQL gives false.
        /// MetadataProvider must not be null.
        /// </summary>
        public bool IsTableExists(string tableName) {
            IDataReader checkReader = null;
            if (MetadataProvider.CanExecSQL) {
                try {
                    // The name must parse as an object name before it is placed into the query
                    // text.
                    if (SyntaxProvider == null || string.IsNullOrEmpty(tableName) || ParseObjectName(tableName) == null) {
                        return false;
                    }
                    checkReader = MetadataProvider.ExecSQL("select 1 as dummy_value from " + tableName + " where 0<>0", false);
                    return true;
                } catch {
                    return false;
                } finally {
                    // The reader is closed in finally on both the success path and the exception
                    // path.
                    if ((checkReader != null) && !checkReader.IsClosed) {
                        checkReader.Close();
                    }
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// Builds the string used to compare identifiers. A case-sensitive dialect keeps
        /// case-sensitive tokens as written and folds others to upper or lower, following the
        /// dialect's rule for unquoted names. A case-insensitive dialect always folds to upper. For
        /// example, with folding to upper, "Name" (case-sensitive) gives Name while name gives
        /// NAME, so the two differ.
        /// </summary>
        private string CalcIdString(AstTokenIdentifier id) {
            if (SyntaxProvider != null) {
                if (SyntaxProvider.IsIdentifiersCaseSensitive()) {
                    if (id.CaseSensitive) {
                        return id.Token;
                    } else if (SyntaxProvider.IsNonQuotedIdentifiersToUpperCase()) {
                        return id.Token.ToUpper();
                    } else {
                        return id.Token.ToLower();
                    }
                } else {
                    return id.Token.ToUpper();
                }
            } else {
                // With no syntax provider only the token's own flag decides: case-sensitive tokens
                // keep their case, all others are folded to upper.
                if (!id.CaseSensitive) {
                    return id.Token.ToUpper();
                } else {
                    return id.Token;
                }
            }
        }

        /// <summary>
        /// string.Compare here is culture-aware and case-sensitive; any case folding has already
        /// been done by CalcIdString.
        /// </summary>
        public int CompareIdentifiers(AstTokenIdentifier id1, AstTokenIdentifier id2) {
            string s1 = CalcIdString(id1);
            string s2 = CalcIdString(id2);

            return string.Compare(s1, s2);
        }

        /// <summary>
        /// Two identifiers follow the dialect's case rules; any other pair, such as keywords or an
        /// identifier against a keyword, is compared by token text ignoring case.
        /// </summary>
        public int CompareTokens(AstToken t1, AstToken t2) {
            if ((t1 is AstTokenIdentifier) && (t2 is AstTokenIdentifier)) {
                return CompareIdentifiers((AstTokenIdentifier)t1, (AstTokenIdentifier)t2);
            } else {
                return string.Compare(t1.Token, t2.Token, true);
            }
        }

        /// <summary>
        /// A name with fewer parts sorts first. Names of equal length are compared part by part
        /// from the last part backwards. For example, dbo.Orders against dbo.Items first compares
        /// Orders with Items and returns that result without looking at dbo.
        /// </summary>
        public int CompareQualifiedNames(SQLQualifiedName n1, SQLQualifiedName n2) {
            int result = 0;

            AstToken t1, t2;
            ArrayList t1s = new ArrayList();
            ArrayList t2s = new ArrayList();
            n1.GetTokensToCompare(t1s);
            n2.GetTokensToCompare(t2s);

            // Comparing lengths first means a one-part name never equals a two-part name, even
            // when their last parts match.
            if (t1s.Count < t2s.Count) {
                result = -1;
            } else if (t1s.Count > t2s.Count) {
                result = 1;
            } else if ((t1s.Count == 0) && (t2s.Count == 0)) {
                result = 0;
            } else {
                result = 0;
                for (int i = t1s.Count - 1; i >= 0; i--) {
                    t1 = (AstToken)t1s[i];
                    t2 = (AstToken)t2s[i];

                    result = CompareTokens(t1, t2);
                    if (result != 0) {
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same ordering as CompareQualifiedNames, but over the tokens from GetAllTokensToCompare;
        /// it is virtual so a derived context can change it.
        /// </summary>
        public virtual int CompareQualifiedNamesFull(SQLQualifiedName n1, SQLQualifiedName n2) {
            ArrayList t1s = new ArrayList();
            ArrayList t2s = new ArrayList();
            n1.GetAllTokensToCompare(t1s);
            n2.GetAllTokensToCompare(t2s);

            int result;
            if (t1s.Count < t2s.Count) {
                result = -1;
            } else if (t1s.Count > t2s.Count) {
                result = 1;
            } else if ((t1s.Count == 0) && (t2s.Count == 0)) {
                result = 0;
            } else {
                result = 0;
                for (int i = t1s.Count - 1; i >= 0; i--) {
                    AstToken t1 = (AstToken)t1s[i];
                    AstToken t2 = (AstToken)t2s[i];

                    result = CompareTokens(t1, t2);
                    if (result != 0) {
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Here a null name counts as equal to an empty name, and two nulls are equal; otherwise
        /// the names are compared part by part.
        /// </summary>
        public bool IsQualifiedNamesEqual(SQLQualifiedName name1, SQLQualifiedName name2) {
            if ((name1 == name2) || ((name1 == null) && (name2 == null))) {
                return true;
            }
            if (((name1 == null) && (name2.Count == 0)) || ((name2 == null) && (name1.Count == 0))) {
                return true;
            } else if ((name1 == null) || (name2 == null)) {
                return false;
            } else {
                return CompareQualifiedNames(name1, name2) == 0;
            }
        }

        /// <summary>
        /// Unlike IsQualifiedNamesEqual, a null name is never equal to an empty one; only two
        /// nulls, or the same instance, give true without a comparison.
        /// </summary>
        public bool IsQualifiedNamesFullEqual(SQLQualifiedName name1, SQLQualifiedName name2) {
            if ((name1 == name2) || ((name1 == null) && (name2 == null))) {
                return true;
            } else if ((name1 == null) || (name2 == null)) {
                return false;
            } else {
                return CompareQualifiedNamesFull(name1, name2) == 0;
            }
        }

        /// <summary>
        /// The same instance is equal at once; otherwise the case-folded strings decide.
        /// </summary>
        public bool IsIdentifiersEqual(AstTokenIdentifier id1, AstTokenIdentifier id2) {
            return (id1 == id2) || (CompareIdentifiers(id1, id2) == 0);
        }
        #endregion

        #region Update and change handling
        /// <summary>
        /// Runs on every update. Only a provider change drops the cached identifier scanner and
        /// parser and raises SyntaxProviderChanged, but every registered AstNode is notified each
        /// time.
        /// </summary>
        protected override void DoUpdated() {
            if (_syntaxProviderChangedFlag) {
                // Setting these to null makes the next IsValidIdent build a new scanner and parser
                // from the new provider instead of using the old dialect's.
                _identifiersParser = null;
                _identifiersScanner = null;
                SyntaxProviderChanged?.Invoke(this, EventArgs.Empty);
            }
            _syntaxProviderChangedFlag = false;

            // Each registered node is called with this context while the loop walks the table's
            // keys.
            foreach (object o in AstNodes.Keys) {
                ((AstNode)o).OnSyntaxProviderChanged(this);
            }

            base.DoUpdated();
        }

        /// <summary>
        /// Set by NotifySyntaxProviderChanged and cleared in DoUpdated; it records why the pending
        /// update happened.
        /// </summary>
        private bool _syntaxProviderChangedFlag;

        public event EventHandler SyntaxProviderChanged;

        /// <summary>
        /// Reacts to the provider's own Changed event in the same way as replacing the provider,
        /// inside an update bracket so EndUpdate always runs.
        /// </summary>
        private void DoSyntaxProviderChanged(object sender, EventArgs args) {
            BeginUpdate();
            try {
                NotifySyntaxProviderChanged();
            } finally {
                EndUpdate();
            }
        }

        private void NotifySyntaxProviderChanged() {
            _syntaxProviderChangedFlag = true;
            NotifyUpdated();
        }
        #endregion

        #region Assign & Clone
        /// <summary>
        /// Copies the providers and the settings of all six builders from another context inside
        /// one update; MetadataContainer is not copied. Any other source is passed to the base
        /// class.
        /// </summary>
        public override void Assign(object source) {
            if (source is BaseSQLContext) {
                BeginUpdate();
                try {
                    // Going through the properties runs the setters, so event wiring and change
                    // notification happen just as for a direct assignment.
                    SyntaxProvider = ((BaseSQLContext)source).SyntaxProvider;
                    MetadataProvider = ((BaseSQLContext)source).MetadataProvider;
                    SQLBuilderExpression = ((BaseSQLContext)source).SQLBuilderExpression;
                    SQLBuilderExpressionQuoted = ((BaseSQLContext)source).SQLBuilderExpressionQuoted;
                    SQLBuilderExpressionNonQuoted = ((BaseSQLContext)source).SQLBuilderExpressionNonQuoted;
                    SQLBuilderExpressionForServer = ((BaseSQLContext)source).SQLBuilderExpressionForServer;
                    SQLBuilderExpressionForServerWithoutQuotes = ((BaseSQLContext)source).SQLBuilderExpressionForServerWithoutQuotes;
                    SQLBuilderMetadata = ((BaseSQLContext)source).SQLBuilderMetadata;
                } finally {
                    EndUpdate();
                }
            } else {
                base.Assign(source);
            }
        }
        #endregion
    }
}
