/*
 * Chooses SQL dialect behaviour at run time for a generic syntax provider by handing work to one
 * of a set of per-server descriptor objects. The provider keeps a preferred descriptor, a
 * descriptor in use, a fallback descriptor and an ordered list of candidates. GetDatabaseList and
 * LoadMetadataObjects first pick the descriptor in use, either by probing the connection or by
 * taking the preferred one. The quoting, capability and other metadata methods then read whatever
 * that choice left behind, so the order of calls decides which server they answer for. Each
 * descriptor returns false or null when it has nothing to offer, and the provider then falls back
 * to its base class; capabilities not tied to a server are fixed constants.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// A SQL Sintax Provider for the generic SQL.
    /// </summary>
    // designer attributes
    [ToolboxItem(true)]
	[ToolboxBitmap(typeof(UniversalSyntaxProvider))]
    public class UniversalSyntaxProvider : BaseSyntaxProvider
    {
        // fields
        private IdentCaseSensitivity fIdentCaseSens;
        /// <summary>
        /// Names appended after the base class's names by GetBuiltinFunctionNames; the constructor
        /// fills it with sixteen entries, and the property setter replaces the list by reference
        /// rather than copying its contents.
        /// </summary>
        private List<string> fBuiltinFunctionNames;

        /// <summary>
        /// When true, GetDatabaseList and LoadMetadataObjects probe the connection to choose the
        /// descriptor; when false they reset the descriptor in use to the preferred one. No other
        /// method reads it.
        /// </summary>
        private bool fAutoDetectServer;
        /// <summary>
        /// Descriptor in use, held as object and cast to ServerDescriptor at every use. Quoting,
        /// several capability answers and all metadata loading go through it, so its value depends
        /// on the last call that set it: the constructor, RedetectServer, GetDatabaseList or
        /// LoadMetadataObjects.
        /// </summary>
        private object fServerDescriptor;
        /// <summary>
        /// Returned by detection when the connection can run SQL but no candidate answers Yes; it
        /// is not in fServerDescriptors, so FindServerDescriptorByServerType checks it on its own
        /// before scanning the list.
        /// </summary>
        private object fDefaultDescriptor;
        /// <summary>
        /// Tried first during detection, and used without probing when detection is off or the
        /// connection cannot run SQL. SetPreferredServer replaces it with an instance found by
        /// server type.
        /// </summary>
        private object fPreferredDescriptor;
        /// <summary>
        /// Candidates scanned in order by detection and by type lookup. Entry 0 is the same
        /// instance as the initial preferred descriptor and entry 1 is a separate MSSQLDescriptor,
        /// so two entries report the MSSQL type and a lookup for that type stops at entry 0.
        /// </summary>
        private ArrayList fServerDescriptors;

        // properties

        /// <summary>
        /// Identifiers case-sensitivity.
        /// </summary>
        [DefaultValue(IdentCaseSensitivity.Insensitive)]
        public IdentCaseSensitivity IdentCaseSens
        {
            get
            {
                // Reads through the overridable getter rather than the field, so a subclass that
                // overrides GetIdentCaseSens changes what this property reports.
                return GetIdentCaseSens();
            }
            set
            {
                // SetIdentCaseSens ignores a value equal to the current one, so assigning the same
                // setting raises no notifications.
                SetIdentCaseSens(value);
            }
        }

        /// <summary>
        /// List of built-in function names.
        /// </summary>
        public List<string> BuiltinFunctionNames
        {
            get
            {
                // Returns the live list, so a caller that adds or removes names changes what
                // GetBuiltinFunctionNames reports later without going through the setter.
                return fBuiltinFunctionNames;
            }
            set
            {
                SetBuiltinFunctionNames(value);
            }
        }

        /// <summary>
        /// Gets read-only SyntaxType property.
        /// </summary>
		[Browsable(false)]
		public UniversalSyntaxServerType SyntaxType
        {
            get
            {
                // Reports the type of the descriptor in use, the same value UsedServer returns; it
                // changes only when that descriptor is chosen again.
                return GetSyntaxType();
            }
        }

        /// <summary>
        /// Gets/sets a preferred SQL-server.
        /// </summary>
        [DefaultValue(UniversalSyntaxServerType.MSSQL)]
        public UniversalSyntaxServerType PreferredServer
        {
            get
            {
                return GetPreferredServer();
            }
            set
            {
                // Changing this swaps only fPreferredDescriptor; the descriptor in use stays until
                // the next GetDatabaseList, LoadMetadataObjects or RedetectServer call. A type
                // with no matching descriptor throws QueryBuilderException.
                SetPreferredServer(value);
            }
        }

        /// <summary>
        /// Gets/sets flag shows use connected or preferred server SQL-syntax.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoDetectServer
        {
            get
            {
                return fAutoDetectServer;
            }
            set
            {
                // Plain field write with no notification; the new value takes effect at the next
                // GetDatabaseList or LoadMetadataObjects call.
                fAutoDetectServer = value;
            }
        }

        /// <summary>
        /// Gets read-only UsedServer property.
        /// </summary>
		[Browsable(false)]
		public UniversalSyntaxServerType UsedServer
        {
            get
            {
                // Before any detection this is the preferred type, which is MSSQL right after
                // construction.
                return GetUsedServer();
            }
        }
        //
        // constructors/destructors
        //
        public UniversalSyntaxProvider()
        {
            // Set directly on the field, so construction sends no notification; the value matches
            // the DefaultValue attribute on IdentCaseSens.
            fIdentCaseSens = IdentCaseSensitivity.Insensitive;
            fBuiltinFunctionNames = new List<string>();
            // Generic SQL function names offered on top of those the base class supplies, in the
            // order GetBuiltinFunctionNames will add them.
            fBuiltinFunctionNames.Add("Position");
            fBuiltinFunctionNames.Add("Char_Length");
            fBuiltinFunctionNames.Add("Character_Length");
            fBuiltinFunctionNames.Add("Octet_Length");
            fBuiltinFunctionNames.Add("Bit_Length");
            fBuiltinFunctionNames.Add("Extract");
            fBuiltinFunctionNames.Add("SubString");
            fBuiltinFunctionNames.Add("Upper");
            fBuiltinFunctionNames.Add("Lower");
            fBuiltinFunctionNames.Add("Convert");
            fBuiltinFunctionNames.Add("Translate");
            fBuiltinFunctionNames.Add("Trim");
            fBuiltinFunctionNames.Add("Current_Time");
            fBuiltinFunctionNames.Add("Current_Timestamp");
            fBuiltinFunctionNames.Add("NullIf");
            fBuiltinFunctionNames.Add("Coalesce");

            // Initial preferred descriptor, matching the MSSQL DefaultValue on PreferredServer.
            fPreferredDescriptor = new MSSQLDescriptor();
            
            fServerDescriptors = new ArrayList();

            // The preferred instance is placed in the list itself; detection compares by reference
            // and skips it in the final scan because it has already been probed.
            fServerDescriptors.Add(fPreferredDescriptor);
            // The order of the remaining entries is the order in which detection probes servers
            // after the preferred and current descriptors, and the first one answering Yes is
            // chosen.
            fServerDescriptors.Add(new MSSQLDescriptor());
            fServerDescriptors.Add(new MSAccessDescriptor());
            fServerDescriptors.Add(new MySQLDescriptor());
            fServerDescriptors.Add(new OracleDescriptor());
            fServerDescriptors.Add(new PostgreSQLDescriptor());
            fServerDescriptors.Add(new FirebirdDescriptor());
            fServerDescriptors.Add(new DB2Descriptor());
            fServerDescriptors.Add(new SybaseDescriptor());
            fServerDescriptors.Add(new InformixDescriptor());
            fServerDescriptors.Add(new SQLiteDescriptor());
            fServerDescriptors.Add(new VistaDBDescriptor());

            // Kept outside the candidate list so detection reaches it only after every candidate
            // declines.
            fDefaultDescriptor = new UnknownServerDescriptor();

            // Until a detection or metadata call runs, quoting and capability methods answer for
            // the preferred descriptor.
            fServerDescriptor = fPreferredDescriptor;

            // Matches the DefaultValue attribute on AutoDetectServer.
            fAutoDetectServer = true;
        }
        //----------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Adds no cleanup of its own beyond the base class.
            base.Dispose(disposing);
        }
        //
        // methods
        //
        //----------------------------------------------------------------------
        public override BaseSyntaxProvider Clone()
        {
            // Relies on base.Clone returning an instance of this runtime type; the cast throws
            // InvalidCastException otherwise.
            UniversalSyntaxProvider result =
                (UniversalSyntaxProvider)base.Clone();
            // Writes the field directly, bypassing SetIdentCaseSens, so the clone sends no change
            // notification for this setting.
            result.fIdentCaseSens = IdentCaseSens;
            return result;
        }
        //----------------------------------------------------------------------
        private void SetBuiltinFunctionNames(List<string> value)
        {
            // Reference comparison only: assigning the same list instance does nothing, and no
            // notification is sent either way. A null value is stored as is, after which
            // GetBuiltinFunctionNames throws NullReferenceException when it reads Count.
            if (fBuiltinFunctionNames != value)
            {
                fBuiltinFunctionNames = value;
            }
        }
        //----------------------------------------------------------------------
        internal override Type GetScannerClass()
        {
            // The scanner and parser types are the same whichever server descriptor is in use;
            // only the descriptor-backed methods vary by server.
            return typeof(UniversalScanner);
        }
        //----------------------------------------------------------------------
        internal override Type GetParserClass()
        {
            return typeof(UniversalParser);
        }
        //----------------------------------------------------------------------
        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return fIdentCaseSens;
        }
        //----------------------------------------------------------------------
        protected override void SetIdentCaseSens(IdentCaseSensitivity value)
        {
            // Compares through the property so an overriding getter decides what counts as a
            // change; the field is updated before SendNotifications, so listeners read the new
            // value.
            if (IdentCaseSens != value)
            {
                fIdentCaseSens = value;
                SendNotifications();
            }
        }

        //______________________________________________________________________
        #region Methods for syntax generation

        //----------------------------------------------------------------------
        public override String GetQuoteBegin()
        {
            // Quote characters come from the descriptor in use: brackets for MSSQLDescriptor,
            // MSAccessDescriptor and SybaseDescriptor, backticks for MySQLDescriptor, and double
            // quotes for the other shown descriptors, which keep the ServerDescriptor default.
            // Because GetDatabaseList and LoadMetadataObjects can swap the descriptor, the quotes
            // can change between calls.
            return ((ServerDescriptor)fServerDescriptor).GetQuoteBegin();
        }
        //----------------------------------------------------------------------
        public override String GetQuoteEnd()
        {
            // Reads the same descriptor as GetQuoteBegin, so both ends match as long as nothing
            // chooses a new descriptor between the two calls.
            return ((ServerDescriptor)fServerDescriptor).GetQuoteEnd();
        }
        //----------------------------------------------------------------------
        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            // Base names come first, then this provider's list in list order; with the
            // constructor's list, Position is the first name added after the base ones and
            // Coalesce the last.
            base.GetBuiltinFunctionNames(names);
            for (int i = 0; i < fBuiltinFunctionNames.Count; i++)
            {
                names.AddBuiltin(fBuiltinFunctionNames[i]);
            }
        }

        #endregion

        //______________________________________________________________________
        #region Methods for universal syntax mode

        //----------------------------------------------------------------------
        public override bool IsSupportANSIJoins()
        {
            // ANSI joins are offered for every server; whether they must be binary is left to the
            // descriptor, and among the shown descriptors only MSAccessDescriptor forces it.
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsForceBinaryANSIJoins()
        {
            return ((ServerDescriptor)fServerDescriptor).IsForceBinaryANSIJoins();
        }
        //----------------------------------------------------------------------
        public override bool IsSupportOracleJoins()
        {
            // Oracle-style outer joins are never offered, even when OracleDescriptor is the
            // descriptor in use.
            return false;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportCrossJoin()
        {
            // False for MSAccessDescriptor and FirebirdDescriptor; the other shown descriptors
            // give true through the ServerDescriptor default.
            return ((ServerDescriptor)fServerDescriptor).IsSupportCrossJoin();
        }
        //----------------------------------------------------------------------
        public override bool IsUniversalExpressions()
        {
            // True for MSAccessDescriptor, MySQLDescriptor and PostgreSQLDescriptor; the other
            // shown descriptors keep the default false.
            return ((ServerDescriptor)fServerDescriptor).IsUniversalExpressions();
        }
        //----------------------------------------------------------------------
        public override bool IsSupportAllTableFieldsSelection()
        {
            // This and the fixed answers that follow hold whichever descriptor is in use.
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportViews()
        {
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportProcedures() 
        {
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportSynonyms()
        {
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportUnions()
        {
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportBracketsInUnions() 
        {
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportDerivedTables() 
        {
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportCTE() 
        {
            // Common table expressions are off for both top-level queries and subqueries,
            // regardless of the server.
            return false;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportSubQueryUnions() 
        {
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportSubQueryBracketsInUnions() 
        {
            return true;
        }

        //----------------------------------------------------------------------
        public override bool IsSupportSubQueryDerivedTables()
        {
            return true;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportSubQueryCTE()
        {
            return false;
        }
        //----------------------------------------------------------------------
        public override bool IsSupportDatabases()
        {
            // False for MSAccessDescriptor, OracleDescriptor, FirebirdDescriptor and
            // SQLiteDescriptor; the other shown descriptors keep the default true.
            return ((ServerDescriptor)fServerDescriptor).IsSupportDatabases();
        }
        //----------------------------------------------------------------------
        public override bool IsSupportSchemas()
        {
            // False for MSAccessDescriptor, MySQLDescriptor, FirebirdDescriptor and
            // SQLiteDescriptor; the other shown descriptors keep the default true.
            return ((ServerDescriptor)fServerDescriptor).IsSupportSchemas();
        }
        //----------------------------------------------------------------------
        public override bool IsOuterKeywordInLinksMandatory()
        {
            return false;
        }
        //----------------------------------------------------------------------
        public override string GetSyntaxProviderDescription()
        {
            // Fixed description rather than the name of the detected server; UsedServer reports
            // the latter.
            return "Universal";
        }

        #endregion

        //______________________________________________________________________
        #region Methods for interaction with metadata

        //----------------------------------------------------------------------
        public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            // Chooses the descriptor before loading: with detection on it probes the connection,
            // otherwise it resets to the preferred descriptor, which also discards any earlier
            // detection. The choice persists and governs later quoting, capability and metadata
            // calls.
            if (AutoDetectServer)
            {
                RedetectServer(sqlContext);
            }
            else
            {
                fServerDescriptor = fPreferredDescriptor;
            }

            // False means the descriptor did not fill the list and the base implementation runs
            // instead; several descriptors return false unconditionally, so for them the list
            // always comes from the base.
            if (!((ServerDescriptor)fServerDescriptor).GetDatabasesList(sqlContext, databaseList))
            {
                base.GetDatabaseList(sqlContext, databaseList);
            }
        }
        //----------------------------------------------------------------------
        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Makes the same choice as GetDatabaseList, so whichever of the two runs last sets the
            // descriptor used by the relations and default-name methods below.
            if (AutoDetectServer)
            {
                RedetectServer(sqlContext);
            }
            else
            {
                fServerDescriptor = fPreferredDescriptor;
            }

            // MSAccessDescriptor returns false here, so its object metadata always comes from the
            // base implementation.
            if (!((ServerDescriptor)fServerDescriptor).LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database))
            {
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
            }
        }
        //----------------------------------------------------------------------
        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Does not choose the descriptor again: it uses the choice made by the last
            // GetDatabaseList, LoadMetadataObjects or RedetectServer call, or the preferred
            // descriptor if none has run. MSAccessDescriptor and SQLiteDescriptor return false and
            // fall back to the base.
            if (!((ServerDescriptor)fServerDescriptor).LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database))
            {
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
            }
        }
        //----------------------------------------------------------------------
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // Null from the descriptor means no answer and triggers the base fallback.
            // MSAccessDescriptor, OracleDescriptor, FirebirdDescriptor, InformixDescriptor and
            // SQLiteDescriptor always return null. Like the relations loader, this uses the
            // descriptor already chosen without detecting again.
            SQLQualifiedName res = ((ServerDescriptor)fServerDescriptor).GetDefaultDatabaseName(sqlContext);
            if (res == null)
            {
                res = base.GetDefaultDatabaseName(sqlContext);
            }
            return res;
        }
        //----------------------------------------------------------------------
        public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            // A false result leaves the schema defaults to the base implementation;
            // MSAccessDescriptor, MySQLDescriptor, FirebirdDescriptor, InformixDescriptor and
            // SQLiteDescriptor always return false.
            if (!((ServerDescriptor)fServerDescriptor).GetDefaultSchemaNames(sqlContext, defaultSchemaNames))
            {
                base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
            }
        }

        #endregion

        //______________________________________________________________________
        #region Query operators

        //----------------------------------------------------------------------
        public override void GetUnionOperatorList(IList sl)
        {
            // The base operators come first, and Except then Intersect are appended after them.
            base.GetUnionOperatorList(sl);
            sl.Add("Except");
            sl.Add("Intersect");
        }

        #endregion

        //----------------------------------------------------------------------
        public override Type GetEditPropsFormClass(object forObj)
        {
            // Link is tested before DataSource, so an object that is both gets the link form;
            // anything else, including null, goes to the base method.
            if (forObj is Link)
            {
                return typeof(LinkPropertiesForm);
            }
            else if (forObj is DataSource)
            {
                return typeof(DataSourcePropertiesForm);
            }
            return base.GetEditPropsFormClass(forObj);
        }

        //______________________________________________________________________
        #region Private server-specific dispatcher members

        //----------------------------------------------------------------------
        private object DetectServerInternal(BaseSQLContext sqlContext)
        {
            // Probing needs a provider that can execute SQL; if there is none or it cannot, the
            // preferred descriptor is returned without a probe. A null sqlContext throws
            // NullReferenceException here.
            if ((sqlContext.MetadataProvider != null) && sqlContext.MetadataProvider.CanExecSQL)
            {
                // Probe order: the preferred descriptor first, then the one in use, then every
                // other candidate in list order. Only an answer of Yes selects a descriptor; any
                // other answer moves on to the next one.
                ServerDescriptor srvDesc = (ServerDescriptor)fPreferredDescriptor;
                if (srvDesc.IsSupportConnectedServer(sqlContext.MetadataProvider)==SyntaxSupportsConectedServer.Yes)
                {
                    return srvDesc;
                }
                srvDesc = (ServerDescriptor)fServerDescriptor;
                // The reference comparison avoids probing the preferred descriptor twice when it
                // is also the one in use.
                if ((srvDesc != fPreferredDescriptor) &&
                    (srvDesc.IsSupportConnectedServer(sqlContext.MetadataProvider)==SyntaxSupportsConectedServer.Yes))
                {
                    return srvDesc;
                }
                // Example: if the preferred and current descriptors are both the initial MSSQL
                // instance and it did not answer Yes, the loop skips entry 0 by reference, probes
                // entry 1 (the second MSSQL instance), then MSAccessDescriptor, MySQLDescriptor
                // and so on, and returns the first Yes.
                for (int i = 0; i < fServerDescriptors.Count; i++)
                {
                    srvDesc = (ServerDescriptor)fServerDescriptors[i];
                    if((srvDesc != fPreferredDescriptor) &&
                        (srvDesc != fServerDescriptor) &&
                        (srvDesc.IsSupportConnectedServer(sqlContext.MetadataProvider)==SyntaxSupportsConectedServer.Yes))
                    {
                        return srvDesc;
                    }
                }
                // Reached only when the connection can run SQL but no candidate answered Yes.
                return fDefaultDescriptor;
            }
            return fPreferredDescriptor;
        }

        #endregion

        //______________________________________________________________________
        #region Public server-specific methods

        // getters

        //----------------------------------------------------------------------
        private UniversalSyntaxServerType GetSyntaxType()
        {
            return ((ServerDescriptor)fServerDescriptor).ServerType();
        }
        //----------------------------------------------------------------------
        public UniversalSyntaxServerType DetectServer(BaseSQLContext sqlContext)
        {
            // Runs the same probe as RedetectServer but only reports the result; the descriptor in
            // use is left unchanged.
            return ((ServerDescriptor)DetectServerInternal(sqlContext)).ServerType();
        }
        //----------------------------------------------------------------------
        public void RedetectServer(BaseSQLContext sqlContext)
        {
            // Stores the probe result, so later quoting, capability and metadata calls follow the
            // detected server; this ignores AutoDetectServer.
            fServerDescriptor = DetectServerInternal(sqlContext);
        }
        //----------------------------------------------------------------------
        private UniversalSyntaxServerType GetPreferredServer()
        {
            return ((ServerDescriptor)fPreferredDescriptor).ServerType();
        }
        //----------------------------------------------------------------------
        private UniversalSyntaxServerType GetUsedServer()
        {
            return ((ServerDescriptor)fServerDescriptor).ServerType();
        }

        // setters
        //----------------------------------------------------------------------
        private void SetPreferredServer(UniversalSyntaxServerType value)
        {
            // An equal value is ignored, so setting the current type does not swap in another
            // instance of the same type.
            if (value != PreferredServer)
            {
                fPreferredDescriptor = FindServerDescriptorByServerType(value);
            }
        }
        //----------------------------------------------------------------------
        private ServerDescriptor FindServerDescriptorByServerType(UniversalSyntaxServerType serverType)
        {
            // The fallback descriptor is checked first, so its type can be made preferred even
            // though it is not in the candidate list; the list is then searched in order and the
            // first match wins, which for MSSQL is entry 0.
            ServerDescriptor result = (ServerDescriptor)fDefaultDescriptor;
            if (result.ServerType() == serverType)
            {
                return result;
            }
            for (int i = 0; i < fServerDescriptors.Count; i++)
            {
                result = (ServerDescriptor)fServerDescriptors[i];
                if (result.ServerType() == serverType)
                {
                    return result;
                }
            }
            // No descriptor matched; the assignment in SetPreferredServer never completes, so the
            // preferred descriptor is left as it was.
            throw new QueryBuilderException("UniversalSyntaxProvider.FindServerDescriptorByServerType: unknown server type");
        }

        #endregion
    }
    //==========================================================================
    internal abstract class ServerDescriptor
    {
        //services
        public abstract UniversalSyntaxServerType ServerType();
        /// <summary>
        /// Each concrete descriptor supplies these. The bool methods return true when they handled
        /// the request and false to let the provider use its base implementation, and
        /// GetDefaultDatabaseName signals the same with null. Detection acts only on the Yes answer
        /// from IsSupportConnectedServer.
        /// </summary>
        public abstract SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider);
        public abstract SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext);
        public abstract bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames);
        public abstract bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList);
        public abstract bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database);
        public abstract bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database);
        /// <summary>
        /// The virtual members below are defaults that a subclass overrides only where its server
        /// differs.
        /// </summary>
        public virtual bool IsForceBinaryANSIJoins()
        {
            return false;
        }
        public virtual bool IsSupportCrossJoin()
        {
            return true;
        }
        public virtual bool IsUniversalExpressions()
        {
            return false;
        }

        public virtual bool IsSupportDatabases()
        {
            return true;
        }

        public virtual bool IsSupportSchemas()
        {
            return true;
        }

        public virtual string GetQuoteBegin()
        {
            // Double quotes are the default identifier delimiters, kept by every shown descriptor
            // except MSSQLDescriptor, MSAccessDescriptor, SybaseDescriptor and MySQLDescriptor.
            return "\"";
        }
        
        public virtual string GetQuoteEnd()
        {
            return "\"";
        }

        public virtual string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            string res;
            // A null or empty field name selects all columns.
            if (String.IsNullOrEmpty(fieldName))
            {
                res = "*";
            }
            else
            {
                res = fieldName;
            }
            // The condition 0<>0 is never true, so the query returns no rows and only describes
            // the columns. Example: fieldName null and objectExpression T give select * from T a
            // where 0<>0, with a as the table alias.
            return "select " + res + " from " + objectExpression + " a where 0<>0";
        }
    }
    //==========================================================================
    internal class MSSQLDescriptor : ServerDescriptor
    {
        /// <summary>
        /// Every metadata request is handed straight to the MSSQL helpers in LoadMetadataHelpers,
        /// whose result alone decides whether the provider falls back to its base.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.MSSQL;
        }
        public override string GetQuoteBegin()
        {
            // Square brackets delimit identifiers for this server.
            return "[";
        }
        public override string GetQuoteEnd()
        {
            return "]";
        }
        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            string res;
            if (String.IsNullOrEmpty(fieldName))
            {
                res = "*";
            }
            else
            {
                res = fieldName;
            }
            // Adds top 0 on top of the never-true 0<>0 and drops the table alias; for example,
            // fieldName Id and objectExpression T give select top 0 Id from T where 0<>0.
            return "select top 0 " + res + " from " + objectExpression + " where 0<>0";
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            // The helper's answer drives detection; only Yes makes detection choose this
            // descriptor.
            return LoadMetadataHelpers.IsConnectedServerIsMSSQL(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return LoadMetadataHelpers.GetDefaultDatabaseNameMSSQL(sqlContext);
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return LoadMetadataHelpers.GetDefaultSchemaNamesMSSQL(sqlContext, defaultSchemaNames);
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return LoadMetadataHelpers.GetDatabaseListMSSQL(sqlContext, databasesList);
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsMSSQL(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataRelationsMSSQL(sqlContext, metadataContainer, metadataFilter, database);
        }
    }
    //==========================================================================
    internal class MSAccessDescriptor : ServerDescriptor
    {
        /// <summary>
        /// Gives only built-in answers and never loads metadata itself, so every metadata request
        /// falls back to the provider's base implementation, and it reports no databases or
        /// schemas.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.MSAccess;
        }
        public override string GetQuoteBegin()
        {
            return "[";
        }
        public override string GetQuoteEnd()
        {
            return "]";
        }
        public override bool IsUniversalExpressions()
        {
            return true;
        }
        /// <summary>
        /// Forces ANSI joins to be binary and, just below, turns off cross joins for this server.
        /// </summary>
        public override bool IsForceBinaryANSIJoins()
        {
            return true;
        }
        public override bool IsSupportCrossJoin()
        {
            return false;
        }
        public override bool IsSupportSchemas()
        {
            return false;
        }
        public override bool IsSupportDatabases()
        {
            return false;
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsMSAccess(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // The null and false results in these methods each mean no answer, sending the request
            // to the base provider.
            return null;
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return false;
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return false;
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return false;
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return false;
        }
    }
    //==========================================================================
    internal class MySQLDescriptor : ServerDescriptor
    {
        /// <summary>
        /// Identifiers use backticks, and databases are supported but schemas are not; default
        /// schema names fall to the base provider, while the default database, the database list
        /// and metadata come from the MySQL helpers.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.MySQL;
        }
        public override string GetQuoteBegin()
        {
            return "`";
        }
        public override string GetQuoteEnd()
        {
            return "`";
        }
        public override bool IsUniversalExpressions()
        {
            return true;
        }
        public override bool IsSupportSchemas()
        {
            return false;
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsMySQL(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return LoadMetadataHelpers.GetDefaultDatabaseNameMySQL(sqlContext);
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return false;
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return LoadMetadataHelpers.GetDatabaseListMySQL(sqlContext, databasesList);
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsMySQL(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataRelationsMySQL(sqlContext, metadataContainer, metadataFilter, database);
        }
    }
    //==========================================================================
    internal class OracleDescriptor : ServerDescriptor
    {
        /// <summary>
        /// Schemas are supported and default schema names come from a helper, but databases are
        /// not, so the default database name is null and the database list falls back to the base.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.Oracle;
        }
        public override bool IsSupportDatabases()
        {
            return false;
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsOracle(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return null;
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return false;
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return LoadMetadataHelpers.GetDefaultSchemaNamesOracle(sqlContext, defaultSchemaNames);
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsOracle(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataRelationsOracle(sqlContext, metadataContainer, metadataFilter, database);
        }
    }
    //==========================================================================
    internal class PostgreSQLDescriptor : ServerDescriptor
    {
        /// <summary>
        /// Supports databases and schemas and reports universal expressions; the database list is
        /// left to the base provider, while the default database, schema names and metadata come
        /// from helpers.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.PostgreSQL;
        }
        public override bool IsUniversalExpressions()
        {
            return true;
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsPostgreSQL(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return LoadMetadataHelpers.GetDefaultDatabaseNamePostgreSQL(sqlContext);
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return false;
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return LoadMetadataHelpers.GetDefaultSchemaNamesPostgreSQL(sqlContext, defaultSchemaNames);
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsPostgreSQL(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataRelationsPostgreSQL(sqlContext, metadataContainer, metadataFilter, database);
        }
    }
    //==========================================================================
    internal class FirebirdDescriptor : ServerDescriptor
    {
        /// <summary>
        /// No databases, schemas or cross joins; only object and relation metadata come from
        /// helpers, while default names and the database list fall back to the base.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.Firebird;
        }
        public override bool IsSupportCrossJoin()
        {
            return false;
        }
        public override bool IsSupportSchemas()
        {
            return false;
        }
        public override bool IsSupportDatabases()
        {
            return false;
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsFirebird(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return null;
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return false;
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return false;
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsFirebird(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataRelationsFirebird(sqlContext, metadataContainer, metadataFilter, database);
        }
    }
    //==========================================================================
    internal class DB2Descriptor : ServerDescriptor
    {
        /// <summary>
        /// Keeps every capability default, including double-quote delimiters; the database list
        /// falls back to the base, while default names and metadata come from helpers.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.DB2;
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsDB2(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return LoadMetadataHelpers.GetDefaultDatabaseNameDB2(sqlContext);
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return LoadMetadataHelpers.GetDefaultSchemaNamesDB2(sqlContext, defaultSchemaNames);
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return false;
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsDB2(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataRelationsDB2(sqlContext, metadataContainer, metadataFilter, database);
        }
    }
    //==========================================================================
    internal class SybaseDescriptor : ServerDescriptor
    {
        /// <summary>
        /// Uses bracket delimiters like MSSQLDescriptor but keeps the inherited field-loading
        /// query, with its alias and no top clause; every metadata method hands off to the Sybase
        /// helpers.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.Sybase;
        }
        public override string GetQuoteBegin()
        {
            return "[";
        }
        public override string GetQuoteEnd()
        {
            return "]";
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsSybase(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return LoadMetadataHelpers.GetDefaultDatabaseNameSybase(sqlContext);
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return LoadMetadataHelpers.GetDefaultSchemaNamesSybase(sqlContext, defaultSchemaNames);
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return LoadMetadataHelpers.GetDatabaseListSybase(sqlContext, databasesList);
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsSybase(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataRelationsSybase(sqlContext, metadataContainer, metadataFilter, database);
        }
    }
    //==========================================================================
    internal class InformixDescriptor : ServerDescriptor
    {
        /// <summary>
        /// The capability defaults apply, so databases and schemas are reported as supported even
        /// though default names and the database list return null or false and fall to the base;
        /// objects and relations come from helpers.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.Informix;
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsInformix(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return null;
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return false;
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return false;
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsInformix(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataRelationsInformix(sqlContext, metadataContainer, metadataFilter, database);
        }
    }
    //==========================================================================
    internal class SQLiteDescriptor : ServerDescriptor
    {
        /// <summary>
        /// No databases or schemas; only object metadata comes from a helper, while relations,
        /// default names and the database list fall back to the base provider.
        /// </summary>
        public override UniversalSyntaxServerType ServerType()
        {
            return UniversalSyntaxServerType.SQLite;
        }
        public override bool IsSupportSchemas()
        {
            return false;
        }
        public override bool IsSupportDatabases()
        {
            return false;
        }
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            return LoadMetadataHelpers.IsConnectedServerIsSQLite(metadataProvider);
        }
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return null;
        }
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            return false;
        }
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            return false;
        }
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            return LoadMetadataHelpers.LoadMetadataObjectsSQLite(sqlContext, metadataContainer, metadataFilter, database);
        }
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // False sends relation loading for this server to the base provider every time.
            return false;
        }
    }
}
