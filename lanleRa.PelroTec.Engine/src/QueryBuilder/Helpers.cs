using DevExpress.Data.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Utility class.
	/// </summary>
	public static class Helpers
	{
		public static int EOF = -1;

        // char table constants 
        public static int EOL = 13;
		public static int eofSym = 0;

		public static char chrFilterManyChars = '%';
		public static char chrFilterSingleChar = '_';
        public static string strSQLTrue = "(0=0)";

		public static string strTableFilterMacro = "{D2A96EA6-30C3-45CB-9C88-C71927284386}";
		public static string strViewFilterMacro = "{ECDC625C-F3BD-4A65-AC25-828D3C06DAD0}";
		public static string strProcedureFilterMacro = "{C9B6D410-A51F-4FD8-9A70-F947D847697A}";
		public static string strSynonymFilterMacro = "{9A785FEF-8428-4D8A-8059-21AA7B87C31E}";

		public static WayPointsCache WayPointCache = new WayPointsCache();
		public static WayPointListsCache WayPointListCache = new WayPointListsCache();
		public static Dictionary<Type, AstNodeBaseDelegate> NodeTypesCache = new Dictionary<Type, AstNodeBaseDelegate>();
		public static Dictionary<Type, MetadataBaseDelegate> MetadataTypesCache = new Dictionary<Type, MetadataBaseDelegate>();
		internal static List<Control> ControlsToDestroy = new List<Control>();

        public static Localizer Localizer = new Localizer();

		//=====XML NAMES=========
		//NOTE: must be lower case
		//------------
		internal static string xmlMetadataTag = "metadata";

		internal static string xmlDefaultDatabaseTag = "default_database";
		internal static string xmlDefaultSchemasTag = "default_schemas";

		internal static string xmlCustomAggregateFunctionsTag = "custom_aggregate_functions";
		internal static string xmlCustomAggregateFunctionTag = "custom_aggregate_function";
		internal static string xmlTableTag = "table";
		internal static string xmlViewTag = "view";
		internal static string xmlProcedureTag = "procedure";
		internal static string xmlSynonymTag = "synonym";
		internal static string xmlDBLinkTag = "dblink";

		internal static string xmlDatabaseTag = "database";
		internal static string xmlItemTag = "item";
		internal static string xmlNameAttr = "name";
		internal static string xmlCaseSensAttr = "case_sens";
		internal static string xmlSchemaTag = "schema";
		internal static string xmlNameTag = "name";
		internal static string xmlExpressionTag = "expression";

		internal static string xmlSystemTag = "system";
		internal static string xmlVisibleTag = "visible";
		internal static string xmlDescriptionTag = "descr";
		internal static string xmlLongDescriptionTag = "long_descr";
		internal static string xmlFieldsTag = "fields";
		internal static string xmlFieldTag = "field";
		internal static string xmlParametersTag = "parameters";
		internal static string xmlParameterTag = "parameter";
		internal static string xmlTypeTag = "type";
		internal static string xmlTypeNameTag = "type_name";
		internal static string xmlTypePlatformTag = "platform";
		internal static string xmlTypePlatformTagDelphi = "delphi";
		internal static string xmlTypePlatformTagNet = "net";
		internal static string xmlTypePlatformTagJava = "java";
		internal static string xmlSizeTag = "size";
		internal static string xmlPrecisionTag = "precision";
		internal static string xmlScaleTag = "scale";
		internal static string xmlPrimaryKeyTag = "primary_key";
		internal static string xmlNullableTag = "nullable";
		internal static string xmlReadOnlyTag = "readonly";
		internal static string xmlAltNameTag = "alt_name";
		internal static string xmlParamTypeTag = "param_type";

		internal static string xmlRelationsTag = "relations";
		internal static string xmlRelationTag = "relation";
		internal static string xmlKeyFieldsTag = "key_fields";
		internal static string xmlKeyCardinalityTag = "key_cardinality";
		internal static string xmlFieldNameTag = "field_name";
		internal static string xmlChildDatabaseTag = "child_database";
		internal static string xmlChildSchemaTag = "child_schema";
		internal static string xmlChildNameTag = "child_name";
		internal static string xmlChildFieldsTag = "child_fields";
		internal static string xmlChildCardinalityTag = "child_cardinality";
		internal static string xmlReferencedDatabaseTag = "ref_database";
		internal static string xmlReferencedSchemaTag = "ref_schema";
		internal static string xmlReferencedNameTag = "ref_name";

		//=====XML NAMES END=========

		//Filter for apply when load Table, View, Procedures, Synonyms
		public static MetadataFilterApplyFor MetadataFilterApplyForAll = MetadataFilterApplyFor.Tables | MetadataFilterApplyFor.Views | MetadataFilterApplyFor.Procedures | MetadataFilterApplyFor.Synonyms;

		internal static SQLBuilderFast InternalSQLBuilder = new SQLBuilderFast(null);

		internal static BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static int queryBuilderEnterLineSize = 16;
        public static int msize = 7;
        public static int btnX = 12;
        public static int btnY = 12;
        public static int btnXtheme = 14;
        public static int btnYtheme = 14;
        public static int btnXSpace = 2;
        public static int btnYSpace = 1;
        public static int WM_LOADSQL = 0X400;
        public static int WM_THEMECHANGED = 0X031A;

        [ToolboxItem(true)]
        internal class NicePanel : Panel
        {
            public enum NicePanelBorderStyle 
            {
              None,
              Dashed,
              Dotted,
              Bump,
              Etched,
              Flat,
              Raised,
              Sunken
            }

            NicePanelBorderStyle _extraBorder;
            [DefaultValue(NicePanelBorderStyle.None)]
            public NicePanelBorderStyle ExtraBorder
            {
              get { return _extraBorder; }
              set 
              { 
                _extraBorder = value;
                Invalidate();
              }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
              base.OnPaint(e);

              if (ExtraBorder == NicePanelBorderStyle.Dotted)
              {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDarkDark, ButtonBorderStyle.Dotted);
              }
              else if (ExtraBorder == NicePanelBorderStyle.Dashed)
              {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDarkDark, ButtonBorderStyle.Dashed);
              }
              else if (ExtraBorder != NicePanelBorderStyle.None)
              {
                Border3DStyle style;
                switch (ExtraBorder)
                {
                  case NicePanelBorderStyle.Bump:
                    style = Border3DStyle.Bump;
                    break;
                  case NicePanelBorderStyle.Etched:
                    style = Border3DStyle.Etched;
                    break;
                  case NicePanelBorderStyle.Raised:
                    style = Border3DStyle.Raised;
                    break;
                  case NicePanelBorderStyle.Sunken:
                    style = Border3DStyle.Sunken;
                    break;
                  default:
                    style = Border3DStyle.Flat;
                    break;
                }
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, style);
              }
            }
          }


		internal static Image AccessLinkCardinality1;
		internal static Image AccessLinkCardinalityMany;


		// default link painter
		internal static LinkPainter DefaultLinkPainter = new LinkPainterAccess(null);
		// registered link painters
		internal static LinkPainters LinkPainterList = new LinkPainters();

		// Pluggable' SQL syntax processors
		public static SyntaxProviderList SyntaxProviderList = new SyntaxProviderList();

		// Pluggable' metadata providers
		public static MetadataProviderList MetadataProviderList = new MetadataProviderList();

		public static string[] SortTypeNames = new string[3];
		public static string[] ConditionTypes = new string[3];
		//Using, for example, in dockers of query builder - show only compatible conditions
		public static ConditionType[] ConditionsWhereCompatible = new ConditionType[2]{ ConditionType.None, ConditionType.Where };
		public static ConditionType[] ConditionsHavingCompatible = new ConditionType[2]{ ConditionType.None, ConditionType.Having };
		public static ConditionType[] ConditionsAll = new ConditionType[3]{ ConditionType.None, ConditionType.Where, ConditionType.Having};

		//just for conversion, DON'T CHANGE!!!
		//NOTE: not very correct but at least partially work
		internal static DbType[] TFieldTypeConversionHelper = new DbType[38] 
		{ 
			/*dtString*/ DbType.Object,
			/*dtShortInt*/ DbType.AnsiString,
			/*dtSmallInt*/ DbType.Int16,
			/*dtInteger*/ DbType.Int32,
			/*dtWord*/ DbType.UInt16,
			/*dtBoolean*/ DbType.Boolean,
			/*dtFloat*/ DbType.Double,
			/*dtCurrency*/ DbType.Currency,
			/*dtBCD*/ DbType.Decimal,
			/*dtDate*/ DbType.Date,
			/*dtTime*/ DbType.Time,
			/*dtDateTime*/ DbType.DateTime,
			/*dtBytes*/ DbType.Binary,
			/*dtVarBytes*/ DbType.Binary,
			/*dtAutoInc*/ DbType.Int32,
			/*dtBlob*/ DbType.Binary,
			/*dtMemo*/ DbType.String,
			/*dtGraphic*/ DbType.Binary,
			/*dtFmtMemo*/ DbType.Binary,
			/*dtParadoxOle*/ DbType.Object,
			/*dtDBaseOle*/ DbType.Object,
			/*dtTypedBinary*/DbType.Binary,
			/*dtCursor*/ DbType.Object,
			/*dtFixedChar*/ DbType.AnsiStringFixedLength,
			/*dtWideString*/ DbType.String,
			/*dtLargeint*/ DbType.Int64,
			/*dtADT*/ DbType.Object,
			/*dtArray*/ DbType.Object,
			/*dtReference*/ DbType.Object,
			/*dtDataSet*/ DbType.Object,
			/*dtOraBlob*/ DbType.Binary,
			/*dtOraClob*/ DbType.Binary,
			/*dtVariant*/ DbType.Object,
			/*dtInterface*/ DbType.Object,
			/*dtIDispatch*/ DbType.Object,
			/*dtGuid*/ DbType.Guid,
			/*dtTimeStamp*/ DbType.DateTime,
			/*dtFMTBcd*/ DbType.Decimal
		};

		internal static Dictionary<int, DbType> JavaTypesConversionHelper = new Dictionary<int,DbType>();

		public static string strBadObjectName = "Invalid object name";
		public static string strBadLogicalExpression = "Invalid logical expression";
		public static string strBadSelectStatement = "Invalid SELECT statement.";
		public static string strBadSelectItem = "Invalid select item";
		public static string strBadFromObjectExpression = "Invalid FROM object expression";
		public static string strUnexpectedTokenAt = "Unexpected token \"{0}\" at line {1}, pos {2}";
		public static string strUnexpectedToken = "Unexpected token \"{0}\" at line {1}, pos {2}";
		public static string strUnknownObjectName = "Unknown object name: \"{0}\"";
		public static string strBadFieldName = "Invalid field name: \"{0}\"";
		public static string strCantSelectExpression = "Cannot select this expression";
		public static string strCantAssignObjAlias = "Cannot assign alias if astFromSource == null";
		public static string strNoSyntaxProvider = "No syntax provider.";
		public static string strNoMetadataProvider = "No metadata provider.";
		public static string strNoConnectionObject = "No connection object (property {0} not assigned).";
		public static string strNoTransactionObject = "No transaction object (property {0} not assigned).";
		public static string strDialectDontSupportUnions = "This server does not support unions.";
		public static string strDialectDontSupportUnionsInSubQueries = "This server does not support unions in subqueries.";
		public static string strDialectDontSupportUnionsBrackets = "This server does not support brackets in unions.";
		public static string strDialectDontSupportUnionsBracketsInSubQuery = "This server doesn't support brackets in unions in subqueries.";
		public static string strCantBindJoinToObjects = "Cannot bind join expression (prev == null)";
		public static string strMetadataProviderCantExecSQL = "Used metadata provider cannot execute SQL queries.";
		public static string strMetaProviderCantLoadMetadata = "Used metadata provider cannot automatically load metadata";
		public static string strMetaProviderCantLoadMetadataForDatabase = "Used metadata provider cannot automatically load metadata for database: {0}";
		public static string strDialectDontSupportDatabases = "The server does not support queries with objects from different databases.";
		public static string strDialectDontSupportSchemas = "The server does not support schemas.";
		public static string strBadExpression = "\"{0}\" is invalid expression.";
		public static string strRemove = "Remove";
		public static string strEdit = "Properties";
		public static string strSwitchToDerivedTable = "Switch to derived table";
		public static string strStrAftofitHeight = "Autofit object height";
		public static string strAbout = "About Active Query Builder...";
		public static string strMainQuery = "Main";
		public static string strInsertSubQuery = "Insert sub-query";
		public static string strMoveBackward = "Move left";
		public static string strMoveForward = "Move right";
		public static string strAddObject = "Add object";
		public static string strAddSubQuery = "Add derived table";
		public static string strAddCTE = "Add Common Table Expression";
		public static string strAddNewCTE = "Add New Common Table Expression";
		public static string strUnionSubMenu = "Union";
		public static string strNewUnionSubQuery = "New union sub-query";
		public static string strCopyToNewUnionSubQuery = "Copy union sub-query";
		public static string strEncloseWithBrackets = "Enclose with brackets";
		public static string strRemoveBrackets = "Remove brackets";
		public static string strCriteriaOutput = "Output";
		public static string strCriteriaExpression = "Expression";
		public static string strCriteriaAggregate = "Aggregate";
		public static string strCriteriaAlias = "Alias";
		public static string strCriteriaSortType = "Sort Type";
		public static string strCriteriaSortOrder = "Sort Order";
		public static string strCriteriaGrouping = "Grouping";
		public static string strCriteriaGroupBy = "Group By";
		public static string strCriteriaCriteriaType = "Criteria for";
		public static string strCriteriaCriteria = "Criteria";
		public static string strCriteriaOr = "Or...";
		public static string strSortTypeAscending = "Ascending";
		public static string strSortTypeDescending = "Descending";
		public static string strMoveUp = "Move up";
		public static string strMoveDown = "Move down";
		public static string strRemoveItem = "Remove item";
		public static string strInsertEmtyItem = "Insert empty item";
		public static string strEditSubMenu = "Edit";
		public static string strUndo = "Undo";
		public static string strCut = "Cut";
		public static string strCopy = "Copy";
		public static string strPaste = "Paste";
		public static string strDelete = "Delete";
		public static string strSelectAll = "Select All";
		public static string strAllObjects = "(All objects)";
		public static string strMetadataTreeCurrentDatabase = "(current database)";
		public static string strConditionTypeWhere = "For values";
		public static string strConditionTypeHaving = "For groups";
		public static string strErrorUnknownError = "Unknown error";
		public static string strErrorExecQuery = "{1}\n\nQuery:\n{0}";
		public static string strErrorBadXML = "Error parsing XML:n{0}";
		public static string strErrorBadXMLTagNotFound = "Bad XML file: tag {0} not found.";
		public static string strErrorXMLFileNotFound = "The specified file was not found:n{0}";
		public static string strExpressionBuilder = "Expression Editor";
		public static string strCheckAll = "Check All";
		public static string strUncheckAll = "Uncheck All";
		public static string strCapitalized = "Capitalized";
		public static string strUppercase = "Uppercase";
		public static string strLowercase = "Lowercase";
		public static string strSelectAllRowsFrom = "Select all rows from {0}";
		public static string strMetadataContainer = "Metadata Container";
		public static string strFields = "Fields";
		public static string strNotLoaded = "Not loaded";
		public static string strRelations = "Foreign keys";
		public static string strTable = "Table";
		public static string strView = "View";
		public static string strProcedure = "Procedure";
		public static string strSynonym = "Synonym";
		public static string strReloadFields = "Reload fields";
		public static string strObjectProperties = "Object Properties";
		public static string strFieldProperties = "Field Properties";
		public static string strRelationProperties = "Foreign Key Properties";
		public static string strDatabaseProperties = "Database Properties";
		public static string strSchemaProperties = "Schema Properties";
		public static string strNewDatabase = "New Database";
		public static string strNewSchema = "New Schema";
		public static string strNewTable = "New Table";
		public static string strNewView = "New View";
		public static string strNewProcedure = "New Procedure";
		public static string strNewSynonym = "New Synonym";
		public static string strNewField = "New Field";
		public static string strNewForeignKey = "New Foreign Key";

		static Helpers()
		{
			//registring syntax providers:
			SyntaxProviderList.RegisterSyntaxProvider(typeof(AutoSyntaxProvider)); 
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SQL92SyntaxProvider));
#if SQL89_SCANNER // SQL-89 is left out of the build: neither copy has a scanner for its parser
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SQL89SyntaxProvider));
#endif
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SQL2003SyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(DB2SyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(FirebirdSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(InformixSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(MSAccessSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(MSSQLSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(MSSQLCESyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(MySQLSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(OracleSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(PostgreSQLSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SQLiteSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SybaseSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(VistaDBSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(UniversalSyntaxProvider));

			//INITIALIZING LOCALIZED STRINGS:
			//SortTypes:
			SortTypeNames[0] = ""; //stNoSort
			SortTypeNames[1] = Localizer.GetString("strSortTypeAscending", strSortTypeAscending); //stAscending
			SortTypeNames[2] = Localizer.GetString("strSortTypeDescending", strSortTypeDescending); //stDescending

			//Condition Types
			ConditionTypes[0] = ""; //ctNoCondition
			ConditionTypes[1] = Localizer.GetString("strConditionTypeWhere", strConditionTypeWhere); //ctWhere
			ConditionTypes[2] = Localizer.GetString("strConditionTypeHaving", strConditionTypeHaving); //ctHaving
	
			//registering link painters
			LinkPainterList.RegisterPainter(typeof(LinkPainterSimple));
			LinkPainterList.RegisterPainter(typeof(LinkPainterMSSQL));
			LinkPainterList.RegisterPainter(typeof(LinkPainterAccess));

			AccessLinkCardinality1 = Resources.cardinalityone;
			AccessLinkCardinalityMany = Resources.cardinalitymany;

			//initializing java helper
			JavaTypesConversionHelper.Add(-7,DbType.Byte);
			JavaTypesConversionHelper.Add(-6,DbType.Byte);
			
			JavaTypesConversionHelper.Add(5,DbType.Int16);
			JavaTypesConversionHelper.Add(4,DbType.Int32);
			JavaTypesConversionHelper.Add(-5,DbType.Int64);
			
			JavaTypesConversionHelper.Add(6,DbType.Double);
			JavaTypesConversionHelper.Add(7,DbType.Double);
			JavaTypesConversionHelper.Add(8,DbType.Double);
			JavaTypesConversionHelper.Add(2,DbType.Decimal);
			JavaTypesConversionHelper.Add(3,DbType.Decimal);
			
			JavaTypesConversionHelper.Add(1,DbType.String);
			JavaTypesConversionHelper.Add(12,DbType.String);
			JavaTypesConversionHelper.Add(-1,DbType.String);
			
			JavaTypesConversionHelper.Add(91,DbType.Date);
			JavaTypesConversionHelper.Add(92,DbType.Time);
			JavaTypesConversionHelper.Add(93,DbType.DateTime);
			
			JavaTypesConversionHelper.Add(-2,DbType.Binary);
			JavaTypesConversionHelper.Add(-3,DbType.Binary);
			JavaTypesConversionHelper.Add(-4,DbType.Binary);

			JavaTypesConversionHelper.Add(1111,DbType.Object);
			JavaTypesConversionHelper.Add(2000,DbType.Object);
			JavaTypesConversionHelper.Add(2001,DbType.Object);
			JavaTypesConversionHelper.Add(2002,DbType.Object);
			JavaTypesConversionHelper.Add(2003,DbType.Object);
			JavaTypesConversionHelper.Add(2004,DbType.Binary);
			JavaTypesConversionHelper.Add(2005,DbType.String);
			JavaTypesConversionHelper.Add(2006,DbType.Object);
			JavaTypesConversionHelper.Add(70,DbType.Object);
			
			JavaTypesConversionHelper.Add(16,DbType.Boolean);
			
			JavaTypesConversionHelper.Add(-8,DbType.Int32);
			JavaTypesConversionHelper.Add(-15,DbType.String);
			JavaTypesConversionHelper.Add(-9,DbType.String);
			JavaTypesConversionHelper.Add(-16,DbType.String);
			JavaTypesConversionHelper.Add(2011,DbType.String);
			JavaTypesConversionHelper.Add(2009,DbType.Xml);
		}

        public static bool IsQualifiedNameEmpty(SQLQualifiedName name)
        {
            return (name == null) || (name.Count == 0);
        }

        internal static SQLExpressionItem TransformExpression(SQLExpressionItem e)
        {
          //transform all "= TRUE" and "= FALSE" expressions to just expression (when we load from "+" it is "=" expression)
          SQLExpressionItem result;
          SQLExpressionLogicalCollection collection;
          SQLExpressionItem temp;
          if (e is SQLExpressionLogicalCollection)
          {
            collection = (SQLExpressionLogicalCollection)e;
            for (int i = collection.Count - 1; i >= 0; i--)
            {
              temp = TransformExpression(collection.Extract(i));
              if (temp != null)
                collection.Insert(i, temp);
            }
            result = e;
          }
          else if (e is SQLExpressionNot)
          {
            result = e;
            temp = ((SQLExpressionNot)result).LExpression;
            ((SQLExpressionNot)result).LExpression = TransformExpression(temp);
          }
          else if (e is SQLExpressionBrackets)
          {
            result = e;
            temp = ((SQLExpressionBrackets)result).LExpression;
            ((SQLExpressionBrackets)result).LExpression = TransformExpression(temp);
          }
          else if (e is SQLExpressionOperatorBinary)
          {
            SQLExpressionOperatorBinary exp = (SQLExpressionOperatorBinary)e;
            if (exp.LExpression != null && exp.LExpression.IsLogical() /*this is redundant check, but ...*/ 
                && exp.RExpression is SQLExpressionConstant 
                && exp.OperatorObj.OperatorName == "="
                )
            {
              SQLExpressionConstant c = (SQLExpressionConstant)exp.RExpression;
              if (c.Count==1 && c.Items[0] is AstTokenKeyword)
              {
                string s = ((AstTokenKeyword)c.Items[0]).Token.ToUpper();
                if (s == "TRUE" || s == "FALSE")
                {
                  Boolean isNotExpr = s == "FALSE";
                  result = exp.LExpression;
                  exp.LExpression = null;
                  exp = null;
                  if (isNotExpr)
                  {
                    result = new SQLExpressionNot(result.SQLContext, result);
                  }
                }
                else
                  result = e;
              }
              else
                result = e;
            }
            else
              result = e;
          }
          else
            result = e;
          return result;
        }

        internal static bool IsExpressionsEqual(SQLExpressionItem e1, SQLExpressionItem e2)
        {
          if (e1 == null && e2 == null)
            return true;
          if (e1 == null || e2 == null)
            return false;
          BaseSQLContext context = e1.SQLContext;
          String s1;
          String s2;
          s1 = e1.SimpleSQL(context.SQLBuilderExpressionForServer);
          s2 = e2.SimpleSQL(context.SQLBuilderExpressionForServer);
          return s1 == s2;
        }

        internal static SQLExpressionItem ExpressionRemoveBrackets(SQLExpressionItem expression)
        {
          SQLExpressionItem result = expression;
          while (result != null && result is SQLExpressionBrackets)
            result = ((SQLExpressionBrackets)result).LExpression;
          return result;
        }

        private static SQLExpressionItem RemoveExternalBrackets(SQLExpressionItem ei)
        {
          SQLExpressionItem result = ei;
            while (result != null && result is SQLExpressionBrackets)
            {
              SQLExpressionBrackets brackets = (SQLExpressionBrackets)result;
              result = brackets.LExpression;
              brackets.LExpression = null;
              brackets.Dispose();
            }
          return result;
        }

        private static Boolean CanRemove2Nots(SQLExpressionItem s, out SQLExpressionItem ei)
        {
          Boolean result;
          while (s != null && s is SQLExpressionBrackets)
            s = ((SQLExpressionBrackets)s).LExpression;
          result = (s != null) && (s is SQLExpressionNot) && (((SQLExpressionNot)s).LExpression != null);
          if (result)
          { //ok. is not first. check second
            ei = ((SQLExpressionNot)s).LExpression;
            while (ei != null && ei is SQLExpressionBrackets)
              ei = ((SQLExpressionBrackets)ei).LExpression;
            result = (ei != null) && (ei is SQLExpressionNot);

          }
          else
            ei = null;
          return result;
        }


        /// <summary>
        /// Removes the nots.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns>Possibly changed s</returns>
        private static SQLExpressionItem RemoveNots(SQLExpressionItem s)
        {
          SQLExpressionItem innerNot;
          SQLExpressionItem operand;
          while (CanRemove2Nots(s, out innerNot))
          {
            operand = ((SQLExpressionOperatorPrefix)innerNot).LExpression;
            ((SQLExpressionOperatorPrefix)innerNot).LExpression = null;
            s.Dispose();
            s = operand;
          }
          return s;
        }

        private static Boolean CanMoveNotsInItems(SQLExpressionItem s, out SQLExpressionItem ei)
        {
          Boolean result;
          while (s != null && s is SQLExpressionBrackets)
            s = ((SQLExpressionBrackets)s).LExpression;
          result = (s != null) && (s is SQLExpressionNot) && (((SQLExpressionNot)s).LExpression != null);
          if (result)
          {
            ei = ((SQLExpressionNot)s).LExpression;
            while (ei != null && ei is SQLExpressionBrackets)
              ei = ((SQLExpressionBrackets)ei).LExpression;
            result = (ei != null) && (ei is SQLExpressionLogicalCollection); //this is double check. redundant

          }
          else
            ei = null;
          return result;
        }

        private static SQLExpressionLogicalCollection MoveNotInLogicalCollection(SQLExpressionNot expressionNot, SQLExpressionLogicalCollection collection)
        {
          SQLExpressionLogicalCollection result;
          if (collection is SQLExpressionAnd)
            result = new SQLExpressionOr(collection.SQLContext);
          else
            result = new SQLExpressionAnd(collection.SQLContext);
          result.TakeItemsFrom(collection, true);
          expressionNot.Dispose();
          return result;
        }

        private static void ProcessItems(SQLExpressionLogicalCollection collection)
        {
          SQLExpressionItem item;
          for (Int32 i = collection.Count-1; i>=0; i--)
	        {
            item = collection.Extract(i);
            item = SimplifyLogicalExpression(item);
            if (item  != null)
              if (item is SQLExpressionLogicalCollection && item.GetType() == collection.GetType())
              {
                //one add+extract may be should replace with special method for add items. for perfomance 
                for(Int32 j = ((SQLExpressionLogicalCollection)item).Count-1; j>=0; j--)
                    collection.Insert(i, ((SQLExpressionLogicalCollection)item).Extract(j));
                item.Dispose();
              }
              else
                collection.Insert(i, item);
	        }
        }

        public static SQLExpressionItem ExpressionExtractFromBrackets(SQLExpressionItem expression)
        {
          SQLExpressionBrackets parent = null;
          SQLExpressionItem child = expression;
          while (child != null && child is SQLExpressionBrackets)
          {
            parent = (SQLExpressionBrackets)child;
            child = parent.LExpression;
          }
          if (parent != null)
            parent.LExpression  = null;
          return child;
        }


        /// <summary>
        /// Removes the brackets in and expression.
        /// </summary>
        public static void RemoveBracketsInAndExpression(SQLExpressionAnd and)
        {
          SQLExpressionItem child;
          SQLExpressionItem ei;
          for (Int32 i = 0; i < and.Count; i++)
          {
            child = and[i];
            ei = ExpressionRemoveBrackets(child);
            if (! (ei is SQLExpressionOr))
            {
              ei = ExpressionExtractFromBrackets(child);
              if (child != ei)
                and[i] = ei;
            }
          }
        }

        public static void RemoveBracketsInORExpression(SQLExpressionOr or)
        {
          SQLExpressionItem child;
          SQLExpressionItem parent;
          for (Int32 i = 0; i < or.Count; i++)
          {
            child = or[i];
            parent = ExpressionExtractFromBrackets(child);
            if (child != parent)
              or[i] = parent;
            if (parent is SQLExpressionAnd)
              RemoveBracketsInAndExpression((SQLExpressionAnd)parent);
          }
        }

        /// <summary>
        /// Simplifies the logical expression.
        /// </summary>
        /// <param name="expressionItem">The expression item.</param>
        /// <returns>different SQLExpressionItem if changed</returns>
        internal static SQLExpressionItem SimplifyLogicalExpression(SQLExpressionItem expressionItem)
        {
          SQLExpressionItem result = expressionItem;
          while (result != null && result is SQLExpressionBrackets)
            result = ((SQLExpressionBrackets)result).LExpression;
          if (result != null && (result is SQLExpressionNot || result is SQLExpressionLogicalCollection))
          {
            result = RemoveNots(expressionItem);
            if (CanMoveNotsInItems(result, out expressionItem))
              result = MoveNotInLogicalCollection((SQLExpressionNot)RemoveExternalBrackets(result), (SQLExpressionLogicalCollection)expressionItem);
            if (result is SQLExpressionLogicalCollection)
            {
              ProcessItems((SQLExpressionLogicalCollection)result);
              if (((SQLExpressionLogicalCollection)result).Count == 0)
              {
                result.Dispose();
                result = null;
              }
            }
            if (result is SQLExpressionLogicalCollection)
            {
              if (result is SQLExpressionOr)
                RemoveBracketsInORExpression((SQLExpressionOr)result);
              else if (result is SQLExpressionAnd)
                RemoveBracketsInAndExpression((SQLExpressionAnd)result);
            }
          }
          else
            result = expressionItem;
          return result;
        }
        
        internal static SQLExpressionItem PrepareLogicalExpressionForLoading(SQLExpressionItem e)
        {
          SQLExpressionItem result = ExpressionExtractFromBrackets(e);
          if (result != e)
            e.Dispose();
          return SimplifyLogicalExpression(result);
        }

        internal static bool CompareArrays(IList a1, IList a2)
        {
          Boolean result = a1.Count == a2.Count;
          if (result)
            for (Int32 i = 0; i < a1.Count; i++)
            {
              result = a1[i] == a2[i];
              if (!result)
                break;
            }
          return result; 
        }

        internal static String ShortenQuery(String s)
        {
          String shortenedQuery = s.Replace("SELECT ", "SEL ");
          shortenedQuery = shortenedQuery.Replace(" FROM ", " FRM ");
          if (shortenedQuery.Length > 25)
            shortenedQuery = shortenedQuery.Substring(0, 24) + " ...";
          return shortenedQuery;
        }

        internal enum IListAssignOp
        {
          Copy, And, Or, Xor, SrcUnique, DestUnique
        }

        internal static void IListAssign(IList mainList, IList listA, IListAssignOp oper, IList listB = null)
        {
          IList a;
          IList b;
          if (listB != null)
          {
            b = listB;
            IListAssign(mainList, listA, IListAssignOp.Copy, null);
          }
          else
          {
            b = listA;
          }

          switch (oper)
          {
            case IListAssignOp.Copy:
              mainList.Clear();
              for (Int32 i = 0; i < b.Count; i++)
              {
                mainList.Add(b[i]);
              }
              break;
            case IListAssignOp.And:
              for (Int32 i = mainList.Count - 1; i >= 0; i--)
              {
                if (b.IndexOf(mainList[i]) == -1)
                  mainList.RemoveAt(i);
              }
              break;
            case IListAssignOp.Or:
              {
                for (Int32 i = 0; i < b.Count; i++)
                {
                  if (mainList.IndexOf(b[i]) == -1)
                    mainList.Add(b[i]);
                }
              }
              break;
            case IListAssignOp.Xor:
              {
                a = new ArrayList();
                try
                {
                  for (Int32 i = 0; i < b.Count; i++)
                  {
                    if (mainList.IndexOf(b[i]) == -1)
                      a.Add(b[i]);
                  }

                  for (Int32 i = mainList.Count - 1; i >= 0; i--)
                  {
                    if (b.IndexOf(mainList[i]) != -1)
                      mainList.RemoveAt(i);
                  }

                  for (Int32 i = 0; i < a.Count; i++)
                  {
                    mainList.Add(a[i]);
                  }
                }
                finally
                {
                  a = null;
                }
              } break;
            case IListAssignOp.SrcUnique:
              for (Int32 i = mainList.Count - 1; i >= 0; i--)
                if (b.IndexOf(mainList[i]) != -1)  // exists in list B
                  mainList.RemoveAt(i);
              break;
            case IListAssignOp.DestUnique:
              {
                a = new ArrayList();
                try
                {
                  for (Int32 i = b.Count - 1; i >= 0; i--)
                    if (mainList.IndexOf(b[i]) == -1)   // doesn't exist's in list A
                      a.Add(b[i]);
                  IListAssign(mainList, a, IListAssignOp.Copy, null);
                }
                finally
                {
                  a = null;
                }
              }
              break;
          }
        }


        internal static bool TryStrToInt(string s, ref int value)
        {
          Boolean result = true;
          try 
          {
            value = Int32.Parse(s);
          }
          catch 
          {
            result = false;
          }
          return result;
        }

        internal static bool TryStrToDouble(string s, ref double value)
        {
          Boolean result = true;
          try { value = Double.Parse(s, CultureInfo.InvariantCulture); }
          catch { result = false; }
          return result;
        }

        /// <summary>
        /// Sets the size of the list.
        /// </summary>
        /// <remarks>Cheks that newLength >=0!!!!</remarks>
        /// <param name="list">The list.</param>
        /// <param name="newLength">The new length.</param>
        /// <param name="disposeOrphaned">if set to <c>true</c> [dispose orphaned].</param>
        internal static void IListSetSize(IList list, int newLength, bool disposeOrphaned)
        {
          if (list == null)
            return;

          if (newLength < list.Count)
          {
            for (Int32 i = list.Count - 1; i >= newLength; i--)
            {
              if (disposeOrphaned)
              {
                IDisposable item = list[i] as IDisposable;
                if (item != null)
                  item.Dispose();
              }
              list.RemoveAt(i);
            }
          }
          else if (newLength > list.Count)
          {
            for (Int32 i = list.Count; i < newLength; i++)
              list.Add(null);
          }
        }

        /// <summary>
        /// Moves the item of list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="oldIndex">Old index.</param>
        /// <param name="newIndex">New index.</param>
        internal static void IListMove(IList list, Int32 oldIndex, Int32 newIndex)
        {
          // Check indexes
          if (oldIndex < 0 || oldIndex >= list.Count)
            return;
          if (newIndex < 0 || newIndex >= list.Count)
            return;
          // Move
          Object item = list[oldIndex];
          list.RemoveAt(oldIndex);
          list.Insert(newIndex, item);
        }

        /// <summary>
        /// Exchanges the specified items in the list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        internal static void IListExchange(IList list, Int32 first, Int32 second)
	    {
	      Object item = list[first];
          list[first] = list[second];
          list[second] = item;
	    }
        
        #region xml support
        public static XmlElement CreateNodeWithValue(XmlDocument doc, String nodeName, object value)
        {
          XmlElement elem=doc.CreateElement(nodeName);
          if (value is bool)
            elem.InnerText = ((bool)value ? "1": "0");
          else 
            elem.InnerText = value.ToString();
          return elem;
        }

        public static String GetValueFromChildNode(XmlElement node, string childName)
        {
          XmlElement childNode = FindChildElByName(childName, node);
          return childNode == null ? null : childNode.InnerText;
        }

        public static XmlNode FindChildByName(String childName, XmlNode where)
        {
          XmlNode result = null;
          for (XmlNode node = where.FirstChild; node != null; node = node.NextSibling)
          {
            if (node.Name == childName)
              return node;
          }
          return result;
        }
        public static XmlElement FindChildElByName(String childName, XmlNode where)
        {
          XmlNode node = FindChildByName(childName, where);
          if (node == null)
            return null;
          return (XmlElement)node;
        }

        public static XmlElement FindChildByNameAndAttribute(String nodeName, String attrName, Object attrValue, XmlNode where)
        {
          XmlElement result = null;
          XmlElement elem;
          for (XmlNode node = where.FirstChild; node != null; node = node.NextSibling)
          {
            elem = node as XmlElement;
            if (node.Name == nodeName && elem != null)
            {
              try
              {
                if (elem.GetAttribute(attrName) == (String)attrValue)
                {
                  result = elem;
                  break;
                }
              }
              catch
              {

              }
            }
          }
          return result;
        }
        public static XmlElement CreateNodeWithValueParent(XmlDocument doc, XmlElement parent, String nodeName, object value)
        {
          XmlElement node = CreateNodeWithValue(doc, nodeName, value);
          parent.AppendChild(node);
          return node;
        }
        public static XmlElement CreateNodeParent(XmlDocument doc, XmlElement parent, String nodeName)
        {
          XmlElement node = doc.CreateElement(nodeName);
          parent.AppendChild(node);
          return node;
        }

        public static Object TransformNodeValue(Object value)
        {
          Object result;
          if (value is bool)
            result = ((bool)value ? 1 : 0);
          else 
            result = value;
           return result;
        }
        #endregion xml support

		#region TreeNode methods
       
		public static bool NodeInSelected(TreeView ATreeView, TreeNode ANode)
		{
			while (ANode != null)
			{
				if (ATreeView.SelectedNode == ANode)
					break;
				ANode = ANode.Parent;  
			}

			return ANode != null;
		}
		
		public static TreeNode SiblingNotInList(TreeView treeView, TreeNode node)
		{	
			TreeNode result = node.NextNode;

			while (result != null)
			{
				if (!NodeInSelected(treeView, result))
					break;

				result = result.NextNode;
			}

			if (result == null)
			{
				result = node.PrevNode;
				while (result != null)
				{
					if (!NodeInSelected(treeView, result))
						break;

					result = result.PrevNode;
				}
			}

			return result;
		}
		

		public static TreeNode FindNextToSelect(TreeView treeView)
		{
			TreeNode result; 

			TreeNode node = treeView.SelectedNode;
			result = node;

			while (node != null && node.IsSelected)
			{
				result = SiblingNotInList(treeView, node);
				if (result != null)
					break;
				node = node.Parent;
				result = node;
			}
			return result;
		}
        #endregion
        #region string helpres

        internal static bool MatchesMask(String mask, String text, Boolean caseSensitive)
        {
            StringBuilder regExp = new StringBuilder(mask);
            regExp.Replace("\\", "\\\\");
            foreach (char c in "^$+?()[]{}|") regExp.Replace(c.ToString(), "\\" + c);
            regExp.Replace("*", "\\*");
            regExp.Replace(".", "\\.");
            regExp.Replace("%", ".*");
            regExp.Replace("_", ".");
            Regex odataMask = new Regex("^" + regExp.ToString() + "$", (caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase) );
            return odataMask.IsMatch(text);
        }

        #endregion
		#region Other helper methods

		internal static int LoadStats(SQLQualifiedNameList srcObjects, SQLQualifiedNameList dstObjects,
			SQLObjectColumnList srcColumns, SQLObjectColumnList dstColumns)
		{
			int changedCount = 0;
			int i;

			for (i = 0; i < srcObjects.Count; i++)
				if (dstObjects.FindByName(srcObjects[i]) == -1)
				{
					dstObjects.Add(srcObjects[i].Clone(dstObjects.SQLContext));
					changedCount++;
				}

			for (i = 0; i < srcColumns.Count; i++)
				if (dstColumns.FindByNameAndDatasource(srcColumns[i]) == -1)
				{
					dstColumns.Add(srcColumns[i].Clone(dstObjects.SQLContext));
					changedCount++;
				}			

			return changedCount;
		}

		public static DbType TypeToDbType(Type type)
		{
			if (type == typeof(string)) return DbType.String;
			else if (type == typeof(System.Int16)) return DbType.Int16;
			else if (type == typeof(int)) return DbType.Int32;
			else if (type == typeof(long)) return DbType.Int64;
			else if (type == typeof(System.UInt16)) return DbType.UInt16;
			else if (type == typeof(uint)) return DbType.UInt32;
			else if (type == typeof(ulong)) return DbType.UInt64;
			else if (type == typeof(bool)) return DbType.Boolean;
			else if (type == typeof(Single)) return DbType.Single;
			else if (type == typeof(double)) return DbType.Double;
			else if (type == typeof(decimal)) return DbType.Decimal;
			else if (type == typeof(DateTime)) return DbType.DateTime;
			else if (type == typeof(TimeSpan)) return DbType.Time;
			else if (type == typeof(System.Byte)) return DbType.Byte;
			else if (type == typeof(System.SByte)) return DbType.SByte;
			else if (type == typeof(char)) return DbType.String;
			else if (type == typeof(byte[])) return DbType.Binary;
			else if (type == typeof(Guid)) return DbType.Guid;
			else return DbType.Object;
		}

		public static Type DbTypeToType(DbType type)
		{
			if (type == DbType.AnsiString) return typeof(string);
			else if (type == DbType.AnsiStringFixedLength) return typeof(string);
			else if (type == DbType.Binary) return typeof(byte[]);
			else if (type == DbType.Boolean) return typeof(bool);
			else if (type == DbType.Byte) return typeof(byte);
			else if (type == DbType.Currency) return typeof(decimal);
			else if (type == DbType.Date) return typeof(DateTime);
			else if (type == DbType.DateTime) return typeof(DateTime);
			else if (type == DbType.Decimal) return typeof(decimal);
			else if (type == DbType.Double) return typeof(double);
			else if (type == DbType.Guid) return typeof(Guid);
			else if (type == DbType.Int16) return typeof(short);
			else if (type == DbType.Int32) return typeof(int);
			else if (type == DbType.Int64) return typeof(long);
			else if (type == DbType.Object) return typeof(object);
			else if (type == DbType.SByte) return typeof(sbyte);
			else if (type == DbType.Single) return typeof(float);
			else if (type == DbType.String) return typeof(string);
			else if (type == DbType.StringFixedLength) return typeof(string);
			else if (type == DbType.Time) return typeof(TimeSpan);
			else if (type == DbType.UInt16) return typeof(ushort);
			else if (type == DbType.UInt32) return typeof(uint);
			else if (type == DbType.UInt64) return typeof(ulong);
			else if (type == DbType.VarNumeric) return typeof(decimal);
			else if (type == DbType.Xml) return typeof(string);
			else return typeof(object);
		}

		public static Type AutodetectSyntaxProvider(BaseMetadataProvider metadataProvider)
		{
			if (metadataProvider.CanExecSQL)
			{
				SyntaxSupportsConectedServer supports;
				List<Type> maybeList = new List<Type>();
				for (int i = 0; i < SyntaxProviderList.Count; i++)
					if (SyntaxProviderList[i] != typeof(AutoSyntaxProvider))
					{
						supports = ((BaseSyntaxProvider)Activator.CreateInstance(SyntaxProviderList[i])).IsSupportConectedServer(metadataProvider);
						if (supports == SyntaxSupportsConectedServer.Yes)
							return SyntaxProviderList[i];
						if (supports == SyntaxSupportsConectedServer.Maybe)
							maybeList.Add(SyntaxProviderList[i]);
					}
				if (maybeList.Count > 0)
					return maybeList[0];
			}
			return null;
		}

		#region Quote string operations
		public static string ExtractQuotedIdentifier(string identifier, string quoteBegin, string quoteEnd)
		{
			StringBuilder sb = new StringBuilder();

			if (identifier[0] == quoteBegin[0]) // quoted name?
			{
				for (int i = 1; i < identifier.Length - 1; i++)
				{
					sb.Append(identifier[i]);
					if (identifier[i] == quoteEnd[0] && identifier[i + 1] == quoteEnd[0])
						i++;
				}
			}
			else
				sb.Append(identifier);
			
			return sb.ToString();
		}

		public static string CreateQuotedIdentifier(string identifier, string quoteBegin, string quoteEnd)
		{
			return quoteBegin + identifier.Replace(quoteEnd, quoteEnd + quoteEnd) + quoteEnd;
		}
		#endregion

        public static int SimpleCompareTokens(AstToken token1, AstToken token2)
        {
          return String.Compare(token1.Token, token2.Token, true);
        }
        /// <summary>
        /// Simples the compare qualified names.
        /// </summary>
        /// <param name="name1">The name1.</param>
        /// <param name="name2">The name2.</param>
        /// <returns>
        /// -1 - name1 &lt; name2
        /// 0 - name1 = name2
        /// 1 - name1 &gt; name2
        /// </returns>
        public static Int32 SimpleCompareQualifiedNames(SQLQualifiedName name1, SQLQualifiedName name2)
        {
          Int32 result;
          if (name1.DBLink == null && name2.DBLink != null)
            result = -1;
          else if (name1.DBLink != null && name2.DBLink == null)
            result = 1;
          else if (name1.DBLink == null && name2.DBLink == null)
            result = 0;
          else
            result = SimpleCompareTokens(name1.DBLink, name2.DBLink);
          if (result != 0)
            return result;
          if (name1.Count < name2.Count)
            result = -1;
          else if (name1.Count > name2.Count)
            result = 1;
          else if (name1.Count == 0 && name2.Count == 0)
            result = 0;
          else
          {
            AstToken t1;
            AstToken t2;
            for (Int32 i = name1.Count - 1; i >= 0; i--)
            {
              t1 = name1[i];
              t2 = name2[i];
              result = SimpleCompareTokens(t1, t2);
              if (result != 0)
                return result;
            }
          }
          return result;
        }

        
        private static Int32 GetTypeIndex(MetadataObject mo)
        {
          if (mo is MetadataTable)
            return 0;
          else if (mo is MetadataView)
            return 1;
          else if (mo is MetadataProcedure)
            return 2;
          else if (mo is MetadataSynonym)
            return 3;
          
          return int.MaxValue;
        }
        
        public static Int32 CompareObjectTypes(MetadataObject mo1, MetadataObject mo2)
        {
          if (mo1.GetType() == mo2.GetType())
            return 0;
          if (GetTypeIndex(mo1) < GetTypeIndex(mo2))
            return -1;
          else 
            return 1;
        }

        public static Boolean IsValueLikeObject(Object value, Object obj)
        {
          if (value is byte[])
            value = ASCIIEncoding.ASCII.GetString((byte[])value);
          if (obj is Array)
            foreach (Object item in (Array)obj)
              if (Convert.ToString(value) == Convert.ToString(item))
                return true;
              else
                ;
          else if (Convert.ToString(value) == Convert.ToString(obj))
            return true;
          else
            ;
          return false;
        }
        
        public static String MetadataRelationCardinalityToString(MetadataRelationCardinality value)
        {
          switch (value)
          {
            case MetadataRelationCardinality.Unknown:
              return "";
            case MetadataRelationCardinality.One:
              return "1";
            case MetadataRelationCardinality.Many:
              return "*";
          }
          return "";
        }

        public static MetadataRelationCardinality StringToMetadataRelationCardinality(String value)
        {
          String trimmed = value.Trim();
          if (trimmed == "1")
            return MetadataRelationCardinality.One;
          if (trimmed == "*")
            return MetadataRelationCardinality.Many;
          return MetadataRelationCardinality.Unknown;
        }

        public  static String SQLQuoteString(String s)
        {
          StringBuilder result = new StringBuilder();
          result.Append('\'');
          for (Int32 i = 0; i < s.Length; i++)
            {
              result.Append(s[i]);
              if (s[i] == '\'')
                result.Append('\'');
            }
          result.Append('\'');
          return result.ToString();
        }

        public static Boolean IsQueryEmpty(SQLSelectStatement selectStatementAst)
        {
          if (selectStatementAst != null)
          {
            if (selectStatementAst.Count == 1 && selectStatementAst[0] is SQLSubQuerySelectExpression)
              if (((SQLSubQuerySelectExpression)selectStatementAst[0]).SelectItems != null)
                if (((SQLSubQuerySelectExpression)selectStatementAst[0]).SelectItems.Count == 0 ||
                  (((SQLSubQuerySelectExpression)selectStatementAst[0]).SelectItems.Count == 1
                    && ((SQLSubQuerySelectExpression)selectStatementAst[0]).SelectItems[0] is SQLSelectItemAllColumns)
                   )
                  return ((SQLSubQuerySelectExpression)selectStatementAst[0]).From == null;

            return false;
          }
          else
            return true;
        }

        public static String SQLUnquoteString(String value)
        {
          if (value.Length > 1 && value[0] == '\'' && value[value.Length - 1] == '\'')
            return value.Substring(1, value.Length - 2).Replace("''", "\'");
          return value;
        }

        public static AstToken ExtractNameFromFullName(SQLQualifiedName name)
        {
          return (IsQualifiedNameEmpty(name) || name[0].IsEmpty()) ? null : (AstToken)(name[0].Clone(name.SQLContext));
        }

        public static AstToken ExtractSchemaFromFullName(SQLQualifiedName name)
        {
		  if (name.SQLContext.SyntaxProvider == null)
            throw new AstException(Localizer.GetString("strNoSyntaxProvider", strNoSyntaxProvider));

          return (IsQualifiedNameEmpty(name) || !name.SQLContext.SyntaxProvider.IsSupportSchemas() || name.Count <= 1 || name[1].IsEmpty())
            ? null
            : (AstToken)(name[1].Clone(name.SQLContext));
        }

        public static SQLQualifiedName ExtractDatabaseFromFullName(SQLQualifiedName name)
        {
          if (!IsQualifiedNameEmpty(name))
          {
            SQLQualifiedName result = (SQLQualifiedName)name.Clone(name.SQLContext);
            //One item should be removed always - it's database alias or database name
            if (result.Count >= 1)
              result.ExtractName().Dispose();

            if (result.SQLContext.SyntaxProvider.IsSupportSchemas() && result.Count >= 1)
                result.ExtractName().Dispose();

            if (IsQualifiedNameEmpty(result))
            {
              result.Dispose();
              result = null;
            }

            return result;
          }
          else
            return null;
        }

        public static SQLQualifiedNameList GeneratePossibleFullNamesList(SQLQualifiedName name)
        {
          BaseSQLContext context = name.SQLContext;
          SQLQualifiedNameList result = new SQLQualifiedNameList(context);
          AstToken objectName = ExtractNameFromFullName(name);
          try
          {
            AstToken schemaName = ExtractSchemaFromFullName(name);
            try
            {
              SQLQualifiedName databaseName = ExtractDatabaseFromFullName(name);
              try
              {
                if (databaseName == null)
                  databaseName = context.MetadataContainer.DefaultDatabaseName.Clone(context);
                result.Add((SQLQualifiedName)name.Clone(context));
                SQLQualifiedName fullname;
                if (context.SyntaxProvider.IsSupportSchemas())
                {
                  if (schemaName == null)
                  {
                    for (Int32 i = 0; i < context.MetadataContainer.DefaultSchemaNames.Count; i++)
                    {
                      fullname = (SQLQualifiedName)databaseName.Clone(context);
                      fullname.AddName((AstToken)context.MetadataContainer.DefaultSchemaNames[i].Clone(context));
                      fullname.AddName((AstToken)objectName.Clone(context));
                      result.Add(fullname);
                    }
                  }
                  else
                  {
                    fullname = (SQLQualifiedName)databaseName.Clone(context);
                    fullname.AddName((AstToken)schemaName.Clone(context));
                    fullname.AddName((AstToken)objectName.Clone(context));
                    result.Add(fullname);
                  }
                }
                else
                {
                  fullname = (SQLQualifiedName)databaseName.Clone(context);
                  fullname.AddName((AstToken)objectName.Clone(context));
                  result.Add(fullname);
                }
              }
              finally
              {
                if (databaseName != null)
                  databaseName.Dispose();
              }
            }
            finally
            {
              if (schemaName != null)
                schemaName.Dispose();
            }
          }
          finally
          {
            objectName.Dispose();
          }
          return result;
        }


        public static System.Data.DbType GuessTypeFromXMLValue(String value)
        {
          DbType result = DbType.Object;
          if (!String.IsNullOrEmpty(value))
          {
            try
            {
              //this method support only 0..37 range. 
              Int32 parsed;
              if (Int32.TryParse(value, out parsed))
                result = (parsed > 0 && parsed <  TFieldTypeConversionHelper.Length) ? TFieldTypeConversionHelper[parsed] : DbType.Object;
              else
                result = (DbType)Enum.Parse(typeof(DbType), value);
            }
            catch (ArgumentException)
            {
              Type realType = Type.GetType(value);
              if (realType != null)
                result = TypeToDbType(realType);
            }
          }
          return result;
        }

        public static void Free(ref IDisposable o)
        {
          if (o != null)
          {
            o.Dispose();
            o = null;
          }
        }
        /// <summary>
        /// expression should be not null
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static SQLExpressionOperatorBinary ExpressionGetTompostBinaryOperator(SQLExpressionItem expression)
        {
          SQLExpressionItem exp = Helpers.ExpressionRemoveBrackets(expression);
          if (exp != null && exp is SQLExpressionOperatorBinary)
            return (SQLExpressionOperatorBinary)exp;
          else
            return null;
        }
        public static bool IsArabicDigit(char c)
        {
          return "1234567890".IndexOf(c) != -1;
        }

        public static void SkipSeparators(string str, ref int index)
        {
          while (index < str.Length && !IsArabicDigit(str[index]))
            index++;
        }

        public static string GetDigits(string str, ref int index)
        {
          string result = "";
          while (index < str.Length 
            &&
            ( str[index]>='0' && str[index]<='9')
            )
          {
            result += str[index].ToString();
            index++;
          }
          return result;
        }
    }
	#endregion
}
