namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	using System.Collections;
	using System.Collections.Generic;


#if OLDER_COPY_REPEAT // repeat of BaseSyntaxProvider.cs: the Engine copy is built
	/// <summary>
	/// The base syntax provider class for SQL builder
	/// </summary>
	[ToolboxItem(false)]
	public abstract class BaseSyntaxProvider : Component
	{

		/// <summary>
		/// These images are static and shared by every provider. Each constructor assigns them
		/// again from the same resources.
		/// </summary>
		internal static Image fUnionImage;
		internal static Image fUnionAllImage;
		internal static Image fExceptImage;
		internal static Image fExceptAllImage;
		internal static Image fIntersectImage;
		internal static Image fIntersectAllImage;
		/// <summary>
		/// Occurs when the syntax provider is changed.
		/// </summary>
		public event System.EventHandler Changed;

		/// <summary>
		/// Occurs when the syntax provider is disposed.
		/// </summary>
		public event System.EventHandler Destroy;

		/// <summary>
		/// String that signifies quoted identifier beginning
		/// </summary>
		[Browsable(false)]
		public string QuoteBegin
		{
			get { return GetQuoteBegin(); }
		}

		/// <summary>
		/// String that signifies quoted identifier ending
		/// </summary>
		[Browsable(false)]
		public string QuoteEnd
		{
			get { return GetQuoteEnd(); }
		}

		/// <summary>
		/// Syntax provider description
		/// </summary>
		[Browsable(false)]
		public string Description
		{
			get { return GetSyntaxProviderDescription(); }
		}

		/// <summary>
		/// Identifiers case sensitivity
		/// </summary>
		[DefaultValue(IdentCaseSensitivity.SensitiveUpperCase)]
		public IdentCaseSensitivity IdentCaseSens
		{
			get { return GetIdentCaseSens(); }
			set { SetIdentCaseSens(value); }
		}

		private List<AstClassToExtenderEntry> fExtenders = new List<AstClassToExtenderEntry>();

		/// <summary>
		/// Constructor for the BaseSyntaxProvider class
		/// </summary>
		public BaseSyntaxProvider()
		{
			fUnionImage = Resources.union;
			fUnionAllImage = Resources.unionall;
			fExceptImage = Resources.except;
			fExceptAllImage = Resources.exceptall;
			fIntersectImage = Resources.intersect;
			fIntersectAllImage = Resources.intersectall;
		}

		/// <summary>
		/// Destroys the BaseSyntaxProvider object.
		/// </summary>
		/// <param name="disposing">Whether or not the derived object is being disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// Destroy is raised before the base dispose, so handlers still see a live component.
			if( Destroy != null )
			{
				Destroy(this,EventArgs.Empty);
			}
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates a duplicate copy on the current BaseSyntaxProvider object.
		/// </summary>
		public virtual BaseSyntaxProvider Clone()
		{
			BaseSyntaxProvider	ReturnCloneValue;
			
			ReturnCloneValue = (BaseSyntaxProvider)Activator.CreateInstance(this.GetType());

			return ReturnCloneValue;
		}

		/// <summary>
		/// Register AST extender
		/// </summary>
		protected void RegisterExtender( 
			Type						nodeClass, 
			Type						extenderClass 
			)
		{
			if (FindExtenderClass(nodeClass, false) == null)
			{
				AstClassToExtenderEntry		Entry = new AstClassToExtenderEntry();

				Entry.NodeClass  = nodeClass;
				Entry.ExtenderClass = extenderClass;
				fExtenders.Add(Entry);
			}
			else
			{
				throw new  AstException("Extender for \"" + nodeClass + "\" already registered!");
			}
		}

		/// <summary>
		/// Registers list of AST node extenders
		/// </summary>
		protected void RegisterExtender(
			Type[]			nodeClasses, 
			Type			extenderClass
			)
		{
			// Registration stops at the first duplicate, and the classes registered before it stay
			// registered.
			for (int i = 0; i < nodeClasses.Length; i++)
			{
				RegisterExtender(nodeClasses[i], extenderClass);
			}
		}

		/// <summary>
		/// Returns class for lexical analyzer
		/// </summary>
		internal virtual Type GetScannerClass()
		{
			return null;
		}

		/// <summary>
		/// Returns class for syntax analyzer
		/// </summary>
		internal virtual Type GetParserClass()
		{
			return null;
		}

		/// <summary>
		/// Sets properties of the scanner obtained with standard constructor.
		/// </summary>
		internal virtual void SetScannerParams( 
			BaseScanner					AScanner
			)
		{

		}

		/// <summary>
		/// Sets properties of the parser obtained with standard constructor.
		/// </summary>
		internal virtual void SetParserParams( 
			BaseParser					AParser
			)
		{

		}

		/// <summary>
		/// Send change notifications
		/// </summary>
		protected void SendNotifications()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Returns identifiers case sensitivity
		/// </summary>
		protected virtual IdentCaseSensitivity GetIdentCaseSens()
		{
			return IdentCaseSensitivity.SensitiveUpperCase;
		}

		/// <summary>
		/// Set identifiers case sensitivity
		/// NOTE: Case Sensitivity property can be set by user also.
		/// </summary>
		protected virtual void SetIdentCaseSens(
			IdentCaseSensitivity			Value
			)
		{
		}

		/// <summary>
		/// Get string that signifies quotted identifier beginning
		/// </summary>
		public virtual string GetQuoteBegin()
		{
			return "\"";
		}

		/// <summary>
		/// Get string that signifies quotted identifier ending
		/// </summary>
		public virtual string GetQuoteEnd()
		{
			return "\"";
		}

		/// <summary>
		/// Counts the BaseType steps from childClass up to parentClass. Callers only pass a
		/// parentClass that is in the chain, so the count stops there. For example, a direct
		/// subclass gives 1.
		/// </summary>
		private int InheritanceLevel(
			Type			childClass, 
			Type			parentClass
			)
		{
			int		Result = 0;

			while (childClass != null && childClass != parentClass)
			{
				Result++;
				childClass = childClass.BaseType;
			}
			return Result;
		}

		/// <summary>
		/// Finds the extender class registered for the node class
		/// </summary>
		public Type FindExtenderClass(
			Type			nodeClass, 
			bool			fromParent
			)
		{
			Type							ReturnFindValue = null;
			int								Lvl;
			int								PrevLvl = -1;
			AstClassToExtenderEntry			Entry;
			
			for (int i = 0; i < fExtenders.Count; i++)
			{
				Entry = fExtenders[i];
				if (Entry.NodeClass == nodeClass)
				{
					return Entry.ExtenderClass;
				}
				if (fromParent)
				{
					if (nodeClass == Entry.NodeClass || nodeClass.IsSubclassOf(Entry.NodeClass))
					{
						Lvl = InheritanceLevel(nodeClass, Entry.NodeClass);
						if (ReturnFindValue == null || PrevLvl > Lvl)
						{
							ReturnFindValue = Entry.ExtenderClass;
							PrevLvl = Lvl;
						}
					}
				}
			}

			return ReturnFindValue;
		}

		/// <summary>
		///  Functions like "Count(*)", "Sum(*)"
		/// </summary>
		public virtual void GetStarAggregateNames( 
			SQLQualifiedNameList	names
			)
		{
			names.Clear();
			names.AddIdentifier("Count", false);
		}

		/// Functions like "Sum(A)" named 1ParamAggregate
		public virtual void Get1ParamAggregateNames(
			SQLQualifiedNameList			names
			)
		{
			names.Clear();
		}

		///   Functions like "Count(Distinct A)" named PefixedAggregate1Param
		public virtual void GetPrefixed1ParamAggregateNames(
			SQLQualifiedNameList			names
			)
		{
			names.Clear();
			names.AddIdentifier("Avg", false);
			names.AddIdentifier("Count", false);
			names.AddIdentifier("Max", false);
			names.AddIdentifier("Min", false);
			names.AddIdentifier("Sum", false);
		}

		public virtual void GetComparisonOperators( 
			IList			sl )
		{
			sl.Clear();
			sl.Add("=");
			sl.Add(">");
			sl.Add(">=");
			sl.Add("<");
			sl.Add("<=");
			sl.Add("<>");
		}

		public virtual void GetUnionOperatorList(
			IList			sl )
		{
			sl.Clear();
			sl.Add("Union");
			sl.Add("Union All");
		}

		/// <summary>
		/// This function do string normalization in two ways:
		/// 1. convert string to lower case
		/// 2. comparing converted string to all possible options
		/// and returning first that match
		/// </summary>
		public string NormalizeUnionOperator(
			string			unionOperator)
		{
			List<string> AOperators = new List<string>();
			string AUnionOperator = unionOperator.ToLower();
			GetUnionOperatorList(AOperators);
			for (int i = 0; i < AOperators.Count; i++)
				if (AUnionOperator == AOperators[i].ToLower())
				{
					return AOperators[i];
				}
			return unionOperator;
		}

		internal Image GetUnionOperatorImage(
			string unionOperator)
		{
			// The comparison ignores case. MINUS shares the EXCEPT image, and any other operator
			// yields null.
			unionOperator = unionOperator.ToUpper();
			switch (unionOperator)
			{
				case "UNION":
					return fUnionImage;
				case "UNION ALL":
					return fUnionAllImage;
				case "EXCEPT":
					return fExceptImage;
				case "EXCEPT ALL":
					return fExceptAllImage;
				case "INTERSECT":
					return fIntersectImage;
				case "INTERSECT ALL":
					return fIntersectAllImage;
				case "MINUS":
					return fExceptImage;
			}
			return null;
		}

		/// <summary>
		/// Finds field in the fieldList
		/// </summary>
		/// <param name="field">Column that we need to find in the collection</param>
		/// <param name="fieldList">Collection of fields in which to find</param>
		///<returns>
		///Returns the zero-based index of the column in fieldList, or -1 if the column
		///is not found.
		///</returns>
		public virtual int FindFieldInFieldList( 
			SQLObjectColumn		field,
			MetadataFieldList		fieldList
			)
		{
			for (int i = 0; i < fieldList.Count; i++)
			{
				if (field.SQLContext.IsQualifiedNamesEqual(fieldList[i].Name, field))
				{
					return i;
				}
			}

			// Simple column can be between of metadata alt name
			if (field.Count == 1)
			{
				string Name = field[0].Token.ToUpper();
				for (int i = 0; i < fieldList.Count; i++)
				{
					if (fieldList[i].AltName != null && fieldList[i].AltName.Length != 0 && fieldList[i].AltName.ToUpper() == Name)
					{
						return i;
					}
				}
			}

			return -1;
		}

		/// <summary>
		/// The column must have strictly more tokens than the object, so at least one token remains
		/// for the column name itself. Equal lengths never match. An empty object list matches any
		/// column that has at least one token.
		/// </summary>
		private bool IsColumnStartsFrom( 
			SQLObjectColumn					Column, 
			ArrayList						ColumnTokens, 
			ArrayList						ObjectTokens)
		{
			bool				Result = ColumnTokens.Count > ObjectTokens.Count;
			if (Result)
			{
				for (int i = 0; i < ObjectTokens.Count; i++)
				{
					Result = Column.SQLContext.CompareTokens( 
						(AstToken)ColumnTokens[i], (AstToken)ObjectTokens[i]) == 0;
					if (!Result)
					{
						return Result;
					}
				}
			}
			return Result;
		}

		/// <returns>Position of column tokens in DB object full name. -1 if disn't contains</returns>
		public virtual int IsColumnOfDBObject(
			SQLObjectColumn									column, 
			SQLDatabaseObject								dbObject 
			)
		{
			int				Result;
			// Column should have atleast 2 names
			if (column.Count > 1)
			{
				ArrayList			FromTokens;
				ArrayList			ColumnTokens;
				// Take from object tokens
				ArrayList			DatabaseTokens;
				ArrayList			BufnessTokens;

				FromTokens = new ArrayList();
				ColumnTokens = new ArrayList();
				DatabaseTokens = new ArrayList();
				BufnessTokens = new ArrayList();

				dbObject.GetAllTokensToCompare(FromTokens);

				// by pass all tokens
				column.GetAllTokensToCompare(ColumnTokens);

				// The column is first tried as written, then with the default database in front,
				// then with the default database and each default schema in turn. The first match
				// wins.
				if (IsColumnStartsFrom(column, ColumnTokens, FromTokens)) 
				{
					Result = FromTokens.Count;
					return Result;
				}

				// Take from database name for column and take all tokens to compare
				column.SQLContext.MetadataContainer.DefaultDatabaseName.GetAllTokensToCompare(DatabaseTokens);

				// Set database name struct to bufness and after it column tokens
				BufnessTokens.AddRange(DatabaseTokens);
				BufnessTokens.AddRange(ColumnTokens);

				if (IsColumnStartsFrom(column, BufnessTokens, FromTokens))
				{
					// The database tokens were added in front of the column, so they are
					// subtracted to get a position in the column's own tokens.
					Result = FromTokens.Count - DatabaseTokens.Count;
					return Result;
				}

				// Add database name and each schema names to bufness struct
				for (int i = 0; i < column.SQLContext.MetadataContainer.DefaultSchemaNames.Count; i++)
				{
					BufnessTokens.Clear();
					BufnessTokens.AddRange(DatabaseTokens);
					BufnessTokens.Add(column.SQLContext.MetadataContainer.DefaultSchemaNames[i]);
					BufnessTokens.AddRange(ColumnTokens);

					if (IsColumnStartsFrom(column, BufnessTokens, FromTokens))
					{
						// The extra 1 accounts for the single schema token placed between the
						// database and the column.
						Result = FromTokens.Count - DatabaseTokens.Count - 1;
						return Result;
					}
				}
				Result = -1;
			}
			else
			{
				Result = -1;
			}
			return Result;
		}

		/// <summary>
		/// This event firecs when connection is changed in builder instance
		/// </summary>
		/// <param name="metadataProvider">Metadata provider</param>
		public virtual void ConnectionChanged(
			BaseMetadataProvider metadataProvider)
		{ }
		/// <summary>
		/// Check if Syntax Provider is Case Sensitive
		/// </summary>
		public bool IsIdentifiersCaseSensitive()
		{
			// Only the two Sensitive values count as case sensitive. The value is read through the
			// property, so overrides of GetIdentCaseSens apply.
			return ((IdentCaseSens == IdentCaseSensitivity.SensitiveUpperCase) ||
				(IdentCaseSens == IdentCaseSensitivity.SensitiveLowerCase));
		}

		/// <summary>
		/// Check if Syntax Provider set identifiers to upper case
		/// </summary>
		public virtual bool IsNonQuotedIdentifiersToUpperCase()
		{
			return IdentCaseSens == IdentCaseSensitivity.SensitiveUpperCase;
		}


		/// <returns>If supports ANSI joins</returns>
		public virtual bool IsSupportANSIJoins()
		{
			return true;
		}

		/// <returns>ANSI JOINS only</returns>
		public virtual bool IsForceBinaryANSIJoins()
		{
			return false;
		}

		/// <returns>If supports Oracle(+) syntax for joins</returns>
		public virtual bool IsSupportOracleJoins()
		{
			return false;
		}

		/// <returns>If supports cross joins</returns>
		public virtual bool IsSupportCrossJoin()
		{
			return true;
		}

		/// <returns>If supports universal expressions</returns>
		public virtual bool IsUniversalExpressions()
		{
			return false;
		}

		/// <returns>If supports All table fields selection</returns>
		public virtual bool IsSupportAllTableFieldsSelection()
		{
			return true;
		}

		/// <returns>If supports Views</returns>
		public virtual bool IsSupportViews()
		{
			return true;
		}

		/// <returns>If supports Procedures</returns>
		public virtual bool IsSupportProcedures()
		{
			return false;
		}

		/// <returns>If supports Synonyms</returns>
		public virtual bool IsSupportSynonyms()
		{
			return false;
		}

		/// <returns>If supports Unions</returns>
		public virtual bool IsSupportUnions()
		{
			return true;
		}

		/// <returns>If supports brackets in Unions</returns>
		public virtual bool IsSupportBracketsInUnions()
		{
			return true;
		}

		/// <returns>If supports dervied select from clause</returns>
		public virtual bool IsSupportDerivedTables()
		{
			return true;
		}

		/// <returns>If supports CTE</returns>
		public virtual bool IsSupportCTE()
		{
			return false;
		}

		/// <returns>
		///	  If supports Unions in SubQuery 
		/// </returns>
		public virtual bool IsSupportSubQueryUnions()
		{
			return true;
		}

		/// <returns>
		///   If supports brackets in Unions in SubQuery
		/// </returns>
		public virtual bool IsSupportSubQueryBracketsInUnions()
		{
			return true;
		}

		/// <returns>
		///   If supports dervied select from clause in SubQuery
		/// </returns>
		public virtual bool IsSupportSubQueryDerivedTables()
		{
			return true;
		}

		/// <returns>
		///   If supports CTE in SubQuery
		/// </returns>
		public virtual bool IsSupportSubQueryCTE()
		{
			return false;
		}

		/// <returns>If supports databases</returns>
		public virtual bool IsSupportDatabases()
		{
			return true;
		}

		/// <returns>If supports schemas</returns>
		public virtual bool IsSupportSchemas()
		{
			return true;
		}

		/// <summary>
		/// Returns edit dialog of properties
		/// </summary>
		public virtual System.Type GetEditPropsFormClass(
			Object			forObj)
		{
			return null;
		}

		/// <returns>Syntax provider description</returns>
		public virtual string GetSyntaxProviderDescription()
		{
			return GetType().Name;
		}

		/// <summary>
		/// Overrides the dafult ToString() method.
		/// </summary>
		public override string ToString()
		{
			return GetSyntaxProviderDescription();
		}

		/// <summary>
		/// Loads databases list into databaseList parameter
		/// </summary>
		public virtual void GetDatabaseList(
			BaseSQLContext									sqlContext,
			SQLQualifiedNameList							databaseList
			)
		{
			sqlContext.MetadataProvider.GetDatabaseList(sqlContext, databaseList);
		}

		/// <summary>
		/// Loads metadata object list
		/// </summary>
		public virtual void LoadMetadataObjects(
			BaseSQLContext									sqlContext,
			MetadataContainer								metadataContainer,
			MetadataFilter									metadataFilter,
			SQLQualifiedName								database
			)
		{
			sqlContext.MetadataProvider.LoadMetadataObjects(sqlContext,
				metadataContainer, metadataFilter, database);
		}

		/// <summary>
		/// Loads metadata relations list between tables and view fields
		/// </summary>
		public virtual void LoadMetadataRelations(
			BaseSQLContext									sqlContext,
			MetadataContainer								metadataContainer,
			MetadataFilter									metadataFilter,
			SQLQualifiedName								database
			)
		{
			sqlContext.MetadataProvider.LoadMetadataRelations(sqlContext,
				metadataContainer, metadataFilter, database);
		}

		/// <summary>
		/// Load default database name from server
		/// </summary>
		public virtual SQLQualifiedName GetDefaultDatabaseName(
			BaseSQLContext sqlContext)
		{
			// Dialects without databases throw instead of asking the metadata provider.
			if (!IsSupportDatabases())
			{
				throw new AstException(Helpers.Localizer.GetString("strDialectDontSupportDatabases", 
					Helpers.strDialectDontSupportDatabases));
			}
			return sqlContext.MetadataProvider.GetDefaultDatabaseName(sqlContext);
		}

		/// <summary>
		/// Load default schema name from server
		/// </summary>
		public virtual void GetDefaultSchemaNames(
			BaseSQLContext									sqlContext,
			SQLIdentifiersCollection						defaultSchemaNames
			)
		{
			// Dialects without schemas throw here, and this dialect reports no schema support.
			if (!IsSupportSchemas())
			{
				throw new AstException(Helpers.Localizer.GetString("strDialectDontSupportSchemas", 
					Helpers.strDialectDontSupportSchemas));
			}
			sqlContext.MetadataProvider.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
		}

		/// <returns>Converts sp_NNN(...) to EXEC( ... )</returns>
		public virtual string CreateWrapperForStoredProc(
			string			storedProcCallExpression)
		{
			return storedProcCallExpression;
		}

		/// <returns>Returns SQL token for getting field list for object </returns>
		public virtual string GetQueryToLoadFieldsForObject(
			string			fieldName, 
			string			objectExpression
			)
		{
			string		s;
			if (string.IsNullOrEmpty(fieldName))
			{
				s = "*";
			}
			else
			{
				s = fieldName;
			}
			// The condition 0<>0 is never true, so the query returns columns but no rows. An empty
			// or null fieldName selects *, so "T" gives "select * from T a where 0<>0".
			return "select " + s + " from " + objectExpression + " a where 0<>0";
		}

		/// <returns>Returns SQL token for procedure objects field list </returns>
		public virtual string GetQueryToLoadFieldsForProcedure(
			string			fieldName, 
			string			procedureExpression, 
			string			parameters
			)
		{
			// The parameters are inserted as given between the parentheses.
			return GetQueryToLoadFieldsForObject(fieldName, procedureExpression + "(" + parameters + ")");
		}

		/// <returns>Returns SQL token for synonym objects field list </returns>
		public virtual string GetQueryToLoadFieldsForSynonym(
			string			fieldName, 
			string			synonymName
			)
		{
			return GetQueryToLoadFieldsForObject(fieldName, synonymName);
		}

		/// <returns>Returns SQL token for getting field list for table objects </returns>
		public virtual string GetQueryToLoadFieldsForTable(
			string			fieldName, 
			string			tableName
			)
		{
			return GetQueryToLoadFieldsForObject(fieldName, tableName);
		}

		/// <returns>Returns SQL token for vie objects field list </returns>
		public virtual string GetQueryToLoadFieldsForView(
			string			fieldName, 
			string			viewName
			)
		{
			return GetQueryToLoadFieldsForObject(fieldName, viewName);
		}

		/// <summary>
		/// Parses sql as a single SELECT and returns true when it is accepted. errorInfo gets a
		/// message only if the caller passes it in non-null, so pass an empty string rather than
		/// null to receive the message.
		/// </summary>
		public bool ValidateQuery(
			string					sql, 
			ref string				errorInfo
			)
		{
			bool			Result = false;

			BaseScanner				AScanner;
			BaseParser				AParser;
			WayPoint				history;
			WayPointList			stateStack;
			Token					Token;

			AScanner = CreateScanner();
			AScanner.Init(sql);
			AParser = CreateParser(AScanner, new BaseSQLContext(null) 
				{SyntaxProvider = this});
			history = Helpers.WayPointCache.Get(null, 0);
			try
			{
				// The history waypoint is referenced here and released in the outer finally, so it
				// is released even if getting or parsing the list throws.
				history._AddRef();			
				stateStack = Helpers.WayPointListCache.Get();
				try
				{
					stateStack.Add(history);
					AParser.ParseSelectWayCalc(stateStack);
					AParser.Expect(stateStack, 0);
					GC.Collect();
					// A non-empty state stack after Expect means the parser reached the end on at
					// least one path, which counts as a valid statement.
					if (stateStack.Count != 0)
					{
						Result = true;
					}
					else
					{
						Result = false;
						// BadToken is -1 when the parser recorded no offending token, so the
						// message then omits the token, line and column.
						if (AParser.BadToken != - 1)
						{
							Token = AScanner.GetToken(AParser.BadToken);
						}
						else
						{
							Token = null;
						}
			
						if (errorInfo != null)
						{
							// The two localized strings are joined before formatting, so the
							// placeholders in the second one take the token value, line and column
							// in that order.
							if (Token != null)
								errorInfo = string.Format(Helpers.Localizer.GetString("strBadSelectStatement", 
									Helpers.strBadSelectStatement) + "\n" + Helpers.Localizer.GetString("strUnexpectedTokenAt", 
									Helpers.strUnexpectedTokenAt), Token.val, Token.pos.line, Token.pos.col);
							else
								errorInfo = Helpers.Localizer.GetString("strBadSelectStatement", 
									Helpers.strBadSelectStatement);
						}
					}
				}
				finally
				{
					// The list goes back to its cache whatever the parse result, so it must not be
					// used after this point.
					Helpers.WayPointListCache.Put(stateStack);
				}
			}
			finally
			{
				history._Release();
			}
			
			return Result;
		}

		/// <summary>
		/// Returns new empty schema name for providers that dosn't support it 
		/// </summary>
		public virtual AstTokenIdentifier GetEmptySchemaName( 
			BaseSQLContext			sqlContext)
		{
			return null;
		}

		public virtual SyntaxSupportsConectedServer IsSupportConectedServer(
			BaseMetadataProvider metadataProvider)
		{
			return SyntaxSupportsConectedServer.Maybe;
		}

		public virtual bool IsOuterKeywordInLinksMandatory()
		{
			return false;
		}

		/// <summary>
		/// Get builtin function names supported by provider
		/// </summary>
		public virtual void GetBuiltinFunctionNames(
			SQLQualifiedNameList									names)
		{
			names.Clear();
		}

		/// <summary>
		/// Creates parser object
		/// </summary>
		public BaseParser CreateParser(
			BaseScanner scanner, 
			BaseSQLContext sqlContext)
		{
			BaseParser	ReturnCreateParserValue = (BaseParser)Activator.CreateInstance(GetParserClass(), 
				new object[] {scanner,sqlContext});

			SetParserParams(ReturnCreateParserValue);
			
			return ReturnCreateParserValue;
		}

		/// <summary>
		/// Creates scanner object
		/// </summary>
		public BaseScanner CreateScanner()
		{
			BaseScanner		ReturnCreateScannerValue = (BaseScanner)Activator.CreateInstance(GetScannerClass());

			SetScannerParams(ReturnCreateScannerValue);
			
			return ReturnCreateScannerValue;
		}

		/// <summary>
		/// Loads metadata for MetadataTable object
		/// </summary>
		public virtual void LoadMetadataForTable( 
			BaseSQLContext					sqlContext,
			MetadataTable					metadataTable)
		{
			// A null metadata provider throws. A provider that cannot execute SQL does all the
			// loading itself.
			if (sqlContext.MetadataProvider != null)
			{
				if (sqlContext.MetadataProvider.CanExecSQL)
				{
					metadataTable.BeginUpdate();
					try
					{
						if (!metadataTable.Fields.Loaded)
						{				
							metadataTable.Fields.BeginUpdate();
							try
							{
								// Fields are cleared and loaded only while not marked Loaded. The
								// server load and the driver load each swallow their own failure,
								// so one failing still lets the other run.
								metadataTable.Fields.Clear();
								metadataTable.Fields.Loaded = false;
								try
								{
									LoadFieldsForTableFromServer(sqlContext, metadataTable);
								}
								catch
								{
								}
								try
								{
									sqlContext.MetadataProvider.LoadFieldsForTableFromDriver(sqlContext, 
										metadataTable);
								}
								catch
								{
								}
							}
							finally
							{
								metadataTable.Fields.EndUpdate();
							}
						}
					}
					finally
					{
						metadataTable.EndUpdate();
					}
				}
				else
				{
					sqlContext.MetadataProvider.LoadMetadataForTable(sqlContext, metadataTable);
				}
			}
			else
			{
				throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", 
					Helpers.strNoMetadataProvider));
			}
		}

		/// <summary>
		/// Loads metadata for views
		/// </summary>
		public virtual void LoadMetadataForView(
			BaseSQLContext					sqlContext,
			MetadataView					metadataView
			)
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
									sqlContext.MetadataProvider.LoadFieldsForViewFromDriver(sqlContext, 
										metadataView);
								}
								catch
								{
								}
							}
							finally
							{
								metadataView.Fields.EndUpdate();
							}
						}
					}
					finally
					{
						metadataView.EndUpdate();
					}
				}
				else
				{
					sqlContext.MetadataProvider.LoadMetadataForView(sqlContext, metadataView);
				}
			}
			else
			{
				throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", 
					Helpers.strNoMetadataProvider));
			}
		}

		/// <summary>
		/// Loads metadata for procedures
		/// </summary>
		public virtual void LoadMetadataForProcedure(
			BaseSQLContext					sqlContext,
			MetadataProcedure				metadataProcedure
			)
		{
			if (sqlContext.MetadataProvider != null)
			{
				if (sqlContext.MetadataProvider.CanExecSQL)
				{
					metadataProcedure.BeginUpdate();
					try
					{
						// Parameters are loaded only while not marked Loaded, but the fields below
						// are cleared and reloaded on every call.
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
									sqlContext.MetadataProvider.LoadParamsForProcedureFromDriver(sqlContext, 
										metadataProcedure);
								}
								catch
								{
								}
							}
							finally
							{
								metadataProcedure.Fields.EndUpdate();
							}
						}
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
								sqlContext.MetadataProvider.LoadFieldsForProcedureFromDriver(sqlContext, 
									metadataProcedure);
							}
							catch
							{
							}
						}
						finally
						{
							metadataProcedure.Fields.EndUpdate();
						}
					}
					finally
					{
						metadataProcedure.EndUpdate();
					}
				}
				else
				{
					sqlContext.MetadataProvider.LoadMetadataForProcedure(sqlContext, metadataProcedure);
				}
			}
			else
			{
				throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", 
					Helpers.strNoMetadataProvider));
			}
		}

		/// <summary>
		/// Internally called by LoadMetadataForProcedure() implementation
		/// </summary>
		public virtual void LoadParamsForProcedureFromServer(
			BaseSQLContext					sqlContext,
			MetadataProcedure				metadataProcedure
			)
		{
		}

		/// <summary>
		/// Internally called by LoadMetadataForProcedure() implementation
		/// </summary>
		public virtual void LoadFieldsForProcedureFromServer( 
			BaseSQLContext					sqlContext,
			MetadataProcedure				metadataProcedure
			)
		{
			LoadFieldsForObjectFromServer(sqlContext, metadataProcedure);
		}

		/// <summary>
		/// Internally called by LoadMetadataFor????() implementations
		/// </summary>
		public virtual void LoadFieldsForObjectFromServer( 
			BaseSQLContext					sqlContext, 
			MetadataObject					metadataObject
			)
		{
		}

		/// <summary>
		/// Loads metadata for synonyms
		/// </summary>
		public virtual void LoadMetadataForSynonym(
			BaseSQLContext					sqlContext,
			MetadataSynonym					metadataSynonym
			)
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
									sqlContext.MetadataProvider.LoadFieldsForSynonymFromDriver(sqlContext, 
										metadataSynonym);
								}
								catch
								{
								}
							}
							finally
							{
								metadataSynonym.Fields.EndUpdate();
							}
						}
					}
					finally
					{
						metadataSynonym.EndUpdate();
					}
				}
				else
				{
					sqlContext.MetadataProvider.LoadMetadataForSynonym(sqlContext, metadataSynonym);
				}
			}
			else
			{
				throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", 
					Helpers.strNoMetadataProvider));
			}
		}

		/// <summary>
		/// Internally called by LoadMetadataForTable() implementation
		/// </summary>
		public virtual void LoadFieldsForTableFromServer(
			BaseSQLContext					sqlContext,
			MetadataTable					metadataTable
			)
		{
			LoadFieldsForObjectFromServer(sqlContext, metadataTable);
		}

		/// <summary>
		/// Internally called by LoadMetadataForView() implementation
		/// </summary>
		public virtual void LoadFieldsForViewFromServer( 
			BaseSQLContext					sqlContext,
			MetadataView					metadataView
			)
		{
			LoadFieldsForObjectFromServer(sqlContext, metadataView);
		}

		/// <summary>
		/// Internally called by LoadMetadataForSynonym() implementation
		/// </summary>
		public virtual void LoadFieldsForSynonymFromServer(
			BaseSQLContext					sqlContext,
			MetadataSynonym					metadataSynonym
			)
		{
			LoadFieldsForObjectFromServer(sqlContext, metadataSynonym);
		}

		internal virtual void ResetCachedDefaultDatabaseName()
		{ }
	}
#endif


	/// <summary>
	/// Syntax provider for VistaDB server
	/// </summary>
	[ToolboxBitmap(typeof(VistaDBSyntaxProvider))]
	[ToolboxItem(true)]
	public class VistaDBSyntaxProvider : BaseSyntaxProvider
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new IdentCaseSensitivity IdentCaseSens
		{
			get { return GetIdentCaseSens(); }
		}

		/// <summary>
		/// Constructor for the VistaDBSyntaxProvider class
		/// </summary>
		public VistaDBSyntaxProvider()
		{
			RegisterExtender(typeof(SQLSubQuerySelectExpression), 
				typeof(MSSQLSubQuerySelectExpressionExtender));
		}

		internal override Type GetScannerClass()
		{
			return typeof(MSSQLScanner);
		}

		internal override Type GetParserClass()
		{
			return typeof(MSSQLParser);
		}

		public override string GetSyntaxProviderDescription()
		{
			return "VistaDB";
		}

		internal override void SetParserParams(BaseParser AParser)
		{
			// The base parameters are applied first, then the server version is set.
			base.SetParserParams(AParser);
			AParser.ServerVersion = 7;
		}

		protected override IdentCaseSensitivity GetIdentCaseSens()
		{
			return IdentCaseSensitivity.Insensitive;
		}

		///    Functions like "Count(*)", "Sum(*)"
		public override void GetStarAggregateNames(
			SQLQualifiedNameList			Names
			)
		{
			Names.Clear();
			Names.AddIdentifier("Count", false);
			Names.AddIdentifier("Count_Big", false);
		}

		///    Functions like "Sum(A)" named 1ParamAggregate
		public override void Get1ParamAggregateNames(
			SQLQualifiedNameList			Names
			)
		{
			Names.Clear();
		}

		///    Functions like "Count(Distinct A)" named PefixedAggregate1Param
		public override void GetPrefixed1ParamAggregateNames(
			SQLQualifiedNameList			Names
			)
		{
			Names.Clear();
			Names.AddIdentifier("Avg", false);
			Names.AddIdentifier("Count", false);
			Names.AddIdentifier("Count_Big", false);
			Names.AddIdentifier("Max", false);
			Names.AddIdentifier("Min", false);
			Names.AddIdentifier("Sum", false);
			Names.AddIdentifier("StDev", false);
		}

		/// <summary>
		/// This dialect adds the !=, !&gt; and !&lt; forms to the base operators.
		/// </summary>
		public override void GetComparisonOperators(
			IList sl)
		{
			sl.Clear();
			sl.Add("=");
			sl.Add("<");
			sl.Add("<=");
			sl.Add(">");
			sl.Add(">=");
			sl.Add("<>");
			sl.Add("!=");
			sl.Add("!>");
			sl.Add("!<");
		}

		public override string GetQuoteBegin()
		{
			return "[";
		}

		public override string GetQuoteEnd()
		{
			return "]";
		}

		public override bool IsSupportProcedures()
		{
			return false;
		}

		public override bool IsSupportSchemas()
		{
			return false;
		}

		public override Type GetEditPropsFormClass(
			Object ForObj)
		{
			// The form is chosen by the most specific check that matches first. Other objects fall
			// back to the base, which returns null.
			if (ForObj is Link)
			{
				return typeof(LinkPropertiesForm);
			}
			else if (ForObj is DataSource)
			{
				return typeof(DataSourcePropertiesForm);
			}
			else if (ForObj is UnionSubQuery)
			{
				return typeof(QueryPropertiesVistaDBForm);
			}

			return base.GetEditPropsFormClass(ForObj);
		}

		public override void LoadMetadataObjects(
			BaseSQLContext ASQLContext, 
			MetadataContainer AMetadataContainer, 
			MetadataFilter AMetadataFilter, 
			SQLQualifiedName ADatabase)
		{
			base.LoadMetadataObjects(ASQLContext, AMetadataContainer, 
				AMetadataFilter, ADatabase);
		}

		public override void LoadMetadataRelations(
			BaseSQLContext ASQLContext, 
			MetadataContainer AMetadataContainer, 
			MetadataFilter AMetadataFilter, 
			SQLQualifiedName ADatabase)
		{
			base.LoadMetadataRelations(ASQLContext, AMetadataContainer, 
				AMetadataFilter, ADatabase);
		}

		public override SyntaxSupportsConectedServer IsSupportConectedServer(
			BaseMetadataProvider AMetadataProvider)
		{
			SyntaxSupportsConectedServer	Result;
			Result = LoadMetadataHelpers.IsConnectedServerIsVistaDB(AMetadataProvider);
			// The base answer, Maybe, is used only when the helper cannot tell.
			if (Result == SyntaxSupportsConectedServer.Unknown)
			{
				Result = base.IsSupportConectedServer(AMetadataProvider);
			}
			return Result;
		}
	}
}
