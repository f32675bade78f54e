/*
 * Provides the ANSI SQL-92 syntax provider, which builds on the base provider. It names its
 * scanner and parser types, adds Except and Intersect to the union operators, adds SQL-92 builtin
 * function names and picks property forms for links and data sources. When UseInformationSchema is
 * set, the default-database lookup and both metadata loaders try the SQL-92 helpers first and fall
 * back to the base code if a helper returns null or false. The default database name is cached in
 * a field until ResetCachedDefaultDatabaseName or Dispose disposes and clears it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.QueryBuilder
{
	[
	ToolboxBitmap(typeof(SQL92SyntaxProvider)),
	ToolboxItem(true)
	]
	public class SQL92SyntaxProvider : BaseSyntaxProvider
	{
		/// <summary>
		/// Lazily filled by GetDefaultDatabaseName and reused on later calls;
		/// ResetCachedDefaultDatabaseName and Dispose each dispose it and set it to null.
		/// </summary>
		private SQLQualifiedName fDefaultDatabaseName;

		private IdentCaseSensitivity fIdentCaseSens;
		/// <summary>
		/// The setter neither sends notifications nor clears the cached default database name.
		/// </summary>
		private bool fUseInformationSchema;


		[DefaultValue(IdentCaseSensitivity.Insensitive)]
		public IdentCaseSensitivity IdentCaseSens
		{
			get {
				return GetIdentCaseSens();
			}
			set {
				SetIdentCaseSens(value);
			}
		}


		[DefaultValue(false)]
		public bool UseInformationSchema
		{
			get {
				return fUseInformationSchema;
			}
			set {
				fUseInformationSchema = value;
			}
		}

		public SQL92SyntaxProvider()
			: base()
		{
			fIdentCaseSens			=	IdentCaseSensitivity.Insensitive;
			fUseInformationSchema	=	false;
		}
	


		protected override void Dispose(bool disposing)
		{
			if (fDefaultDatabaseName != null) {
				fDefaultDatabaseName.Dispose();
				fDefaultDatabaseName = null;
			}

			base.Dispose (disposing);
		}


		public override BaseSyntaxProvider Clone()
		{
			// Only the two settings are copied here on top of what the base clone produces.
			SQL92SyntaxProvider cloned = (SQL92SyntaxProvider) base.Clone();

			cloned.fIdentCaseSens		=	this.IdentCaseSens;
			cloned.fUseInformationSchema =	this.UseInformationSchema;
			return cloned;
		}






		internal override Type GetScannerClass()
		{
			return typeof(SQL92Scanner);
		}


		internal override Type GetParserClass()
		{
			return typeof(SQL92Parser);
		}


		protected override IdentCaseSensitivity GetIdentCaseSens()
		{
			return fIdentCaseSens;
		}


		protected override void SetIdentCaseSens(IdentCaseSensitivity Value)
		{
			// The comparison goes through the property, so setting the current value sends no
			// notification; for example, assigning Insensitive to a new instance does nothing.
			if (IdentCaseSens != Value) {
				fIdentCaseSens = Value;
				SendNotifications();
			}
		}


		public override bool IsSupportDatabases()
		{
			return true;
		}

		public override bool IsSupportSchemas()
		{
			return true;
		}


		public override string GetSyntaxProviderDescription()
		{
			return @"ANSI SQL-92";
		}


		public override void GetUnionOperatorList(IList sl)
		{
			// The base operators are added first, so Except and Intersect always come after them
			// in the list.
			base.GetUnionOperatorList (sl);

			sl.Add("Except");
			sl.Add("Intersect");
		}


		public override Type GetEditPropsFormClass(object forObj)
		{
			// Only Link and DataSource get their own forms here; any other object is passed to the
			// base provider.
			if (forObj is Link) {
				return typeof(LinkPropertiesForm);
			} else if (forObj is DataSource) {
				return typeof(DataSourcePropertiesForm);
			} else {
				return base.GetEditPropsFormClass(forObj);
			}
		}


		public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
		{
			base.GetBuiltinFunctionNames (names);

			// According to the standard, these are not reserved words but they carry
			// special syntax and constraints, treated as builtin.
			names.AddBuiltin("Position");
			names.AddBuiltin("Char_Length");
			names.AddBuiltin("Character_Length");
			names.AddBuiltin("Octet_Length");
			names.AddBuiltin("Bit_Length");
			names.AddBuiltin("Extract");
			names.AddBuiltin("SubString");
			names.AddBuiltin("Upper");
			names.AddBuiltin("Lower");
			names.AddBuiltin("Convert");
			names.AddBuiltin("Translate");
			names.AddBuiltin("Trim");
			names.AddBuiltin("Current_Date");
			names.AddBuiltin("Current_Time");
			names.AddBuiltin("Current_Timestamp");

			names.AddBuiltin("NullIf");
			names.AddBuiltin("Coalesce");
		}


		internal override void ResetCachedDefaultDatabaseName()
		{
			if (fDefaultDatabaseName != null) {
				fDefaultDatabaseName.Dispose();
				fDefaultDatabaseName = null;
			}
		}


		public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
		{
			// A cached value is returned without using sqlContext, so the assertion below is
			// checked only on the first call after a reset.
			if (fDefaultDatabaseName != null) {
				return fDefaultDatabaseName;
			}

			System.Diagnostics.Debug.Assert(sqlContext != null);
			if (UseInformationSchema) {
				fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameSQL92(sqlContext);

				// A null result from the information-schema helper falls back to the base lookup,
				// whose result is then cached instead.
				if (fDefaultDatabaseName == null) {
					fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
				}
			}  else {
				fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
			}

			return fDefaultDatabaseName;
		}


		public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			if (UseInformationSchema) {
				// A false return from the helper means it did not load the objects, so the base
				// loader runs in its place.
				if (!LoadMetadataHelpers.LoadMetadataObjectsSQL92(sqlContext, metadataContainer, metadataFilter, database)) {
					base.LoadMetadataObjects (sqlContext, metadataContainer, metadataFilter, database);
				}
			} else {
				base.LoadMetadataObjects (sqlContext, metadataContainer, metadataFilter, database);
			}
		}

		public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			if (UseInformationSchema) {
				// Relations follow the same pattern: the base loader runs when the helper returns
				// false.
				if (!LoadMetadataHelpers.LoadMetadataRelationsSQL92(sqlContext, metadataContainer, metadataFilter, database)) {
					base.LoadMetadataRelations (sqlContext, metadataContainer, metadataFilter, database);
				}
			} else {
				base.LoadMetadataRelations (sqlContext, metadataContainer, metadataFilter, database);
			}
		}
	}











}
