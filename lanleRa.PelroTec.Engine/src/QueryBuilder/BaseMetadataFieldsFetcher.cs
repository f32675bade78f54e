/*
 * Fills a MetadataFieldList from catalog rows, one row at a time. LoadFields calls Init, then
 * loops while NextRecord returns true. For each row it asks the Can… hooks which attributes the
 * row has and takes the values from the matching Calc… hooks. Close runs at the end even when a
 * step throws. The base hooks report nothing, so a subclass overrides NextRecord, CalcFieldName
 * and the pairs it supports. The Variants subclass turns raw catalog values for the primary-key,
 * nullable and read-only flags into booleans by comparing them with configurable marker values.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public partial class BaseMetadataFieldsFetcher
	{
		private BaseSQLContext	fSQLContext = null;
		public BaseSQLContext SQLContext
		{
			get { return fSQLContext; }
		}

		/// <summary>
		/// TrimName trims names only while this is set; subclasses decide where to call it.
		/// </summary>
		private bool fTrimSpaces;
		public bool TrimSpaces
		{
			get { return fTrimSpaces; }
			set { fTrimSpaces = value; }
		}

		public BaseMetadataFieldsFetcher(BaseSQLContext sqlContext)
		{
			fSQLContext = sqlContext;
		}

		public virtual void Init()
		{
		}

		protected virtual void Close()
		{
		}

		/// <summary>
		/// Writes the current row's name into name. The base leaves it empty, and LoadFields skips
		/// any row whose name is empty.
		/// </summary>
		protected virtual void CalcFieldName(SQLQualifiedName name)
		{
			name.Clear();
		}


		protected virtual bool CanCalcPrimaryKey()
		{
			return false;
		}

		protected virtual bool CalcIsPrimaryKey()
		{
			return false;
		}

		protected virtual bool CanCalcIsNullable()
		{
			return false;
		}

		/// <summary>
		/// Variants falls back to this value when a catalog value cannot be read, so such a field
		/// counts as nullable.
		/// </summary>
		protected virtual bool CalcIsNullable()
		{
			return true;
		}

		protected virtual bool CanCalcIsReadOnly()
		{
			return false;
		}

		protected virtual bool CalcIsReadOnly()
		{
			return false;
		}

		protected virtual bool CanCalcTypeOnServer()
		{
			return false;
		}

		protected virtual string CalcTypeOnServer()
		{
			return "";
		}

		protected virtual bool CanCalcSize()
		{
			return false;
		}

		protected virtual int CalcSize()
		{
			return 0;
		}

		protected virtual bool CanCalcPrecision()
		{
			return false;
		}

		protected virtual int CalcPrecision()
		{
			return 0;
		}

		protected virtual bool CanCalcDefaultValue()
		{
			return false;
		}

		protected virtual string CalcDefaultValue()
		{
			return "";
		}

		protected virtual bool CanCalcUserComment()
		{
			return false;
		}

		protected virtual string CalcUserComment()
		{
			return "";
		}

		/// <summary>
		/// Moves to the next catalog row and returns false when there is none. The base returns
		/// false at once, so it loads no fields.
		/// </summary>
		protected virtual bool NextRecord()
		{
			return false;
		}

		protected string TrimName(string name)
		{
			if (TrimSpaces)
				return name.Trim();
			else
				return name;
		}
		
		/// <summary>
		/// BeginUpdate/EndUpdate bracket the whole load and each field, so the list and each field
		/// see one batch of changes. Both pairs are closed in finally blocks.
		/// </summary>
		public void LoadFields(MetadataFieldList fields)
		{
			Init();
			fields.BeginUpdate();
			try
			{
				SQLQualifiedName name = new SQLQualifiedName(SQLContext);
				try
				{
					while (NextRecord())
					{
						name.Clear();
						CalcFieldName(name);
						if (!Helpers.IsQualifiedNameEmpty(name))
						{
							// A name already in the list updates that field instead of adding a
							// duplicate, so a second load merges into the first.
							int index = fields.FindFieldByName(name);
							MetadataField field;
							if(index == -1)
								field = fields.Add();
							else
								field = fields[index];

							field.BeginUpdate();
							try
							{
								string typeOnServer;

								// index is reused below for the '(' position, so this new-field
								// check must come before it. An existing field keeps its name.
								if (index == -1)
									field.Name = name;
								// The user comment fills ShortDescription first. A later
								// CalcShortDescription, when available, overwrites it.
								if (CanCalcUserComment())
									field.ShortDescription = CalcUserComment();
								if (CanCalcTypeOnServer())
								{
									typeOnServer = CalcTypeOnServer();
									// Strips a size suffix, for example "varchar(50)" becomes
									// "varchar", and stores the result as the field's type name.
									index = typeOnServer.IndexOf('(');
									if (index > -1)
										typeOnServer = typeOnServer.Substring(0, index);
									field.FieldTypeName = typeOnServer;
								}
								if (CanCalcSize())
									field.Size = CalcSize();
								if (CanCalcPrecision())
									field.Precision = CalcPrecision();
								if (CanCalcScale())
									field.Scale = CalcScale();
								if (CanCalcShortDescription())
									field.ShortDescription = CalcShortDescription();
								if (CanCalcLongDescription())
									field.LongDescription = CalcLongDescription();
								if (CanCalcPrimaryKey())
									field.PrimaryKey = CalcIsPrimaryKey();
								if (CanCalcIsNullable())
									field.Nullable = CalcIsNullable();
								if (CanCalcIsReadOnly())
									field.ReadOnly = CalcIsReadOnly();
							}
							finally
							{
								field.EndUpdate();
							}
						}
					}
				}
				finally
				{
					name.Dispose();
				}
			}
			finally
			{
				fields.EndUpdate();
				Close();
			}
		}
	}

	/// <summary>
	/// Lets a subclass return a catalog column's raw value (text, number or bool) through
	/// GetPrimary, GetNullable or GetReadOnly. The marker properties then say which values mean yes
	/// or no.
	/// </summary>
	public class BaseMetadataFieldsFetcherVariants : BaseMetadataFieldsFetcher
	{
		protected object fPrimaryValue = null;
		protected object fNonPrimaryValue = null;
		protected object fNullableValue = null;
		protected object fNonNullableValue = null;
		protected object fReadOnlyValue = null;
		protected object fNonReadOnlyValue = null;

		public object PrimaryValue
		{
			get { return fPrimaryValue; }
			set { fPrimaryValue = value; }
		}

		public object NonPrimaryValue
		{
			get { return fNonPrimaryValue; }
			set { fNonPrimaryValue = value; }
		}

		public object NullableValue
		{
			get { return fNullableValue; }
			set { fNullableValue = value; }
		}

		public object NonNullableValue
		{
			get { return fNonNullableValue; }
			set { fNonNullableValue = value; }
		}

		public object ReadOnlyValue
		{
			get { return fReadOnlyValue; }
			set { fReadOnlyValue = value; }
		}

		public object NonReadOnlyValue
		{
			get { return fNonReadOnlyValue; }
			set { fNonReadOnlyValue = value; }
		}

		public BaseMetadataFieldsFetcherVariants(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		protected virtual object GetPrimary()
		{
			return null;
		}

		protected virtual object GetNullable()
		{
			return null;
		}

		protected virtual object GetReadOnly()
		{
			return null;
		}

		protected override bool CalcIsPrimaryKey()
		{
			object primary = GetPrimary();
			if (primary != null)
			{
				if (primary is bool)
					return (bool)primary;
				else
				{
					// Precedence: a match with PrimaryValue gives true. Otherwise, a mismatch with
					// NonPrimaryValue gives true. Otherwise the value is converted directly. For
					// example, with NonPrimaryValue "NO", a value of "X" counts as a primary key.
					// PrimaryValue may be an array such as {"YES","Y"}, and then any element
					// matches.
					if (PrimaryValue != null)
						return IsValueLikeObject(primary, PrimaryValue);
					else if(NonPrimaryValue != null)
						return !IsValueLikeObject(primary, NonPrimaryValue);
					else
						try
						{
							// Convert.ToBoolean accepts numbers (nonzero is true) and the strings
							// "True"/"False". Other text, such as "1" as a string, throws
							// FormatException, and the base default false is used instead.
							return Convert.ToBoolean(primary);
						}
						catch
						{
							return base.CalcIsPrimaryKey();
						}
				}
			}
			else
				return base.CalcIsPrimaryKey();
		}

		protected override bool CalcIsNullable()
		{
			object nullable = GetNullable();
			if (nullable != null)
			{
				if (nullable is bool)
					return (bool)nullable;
				else
				{
					if (NullableValue != null)
						return IsValueLikeObject(nullable, NullableValue);
					else if(NonNullableValue != null)
						return !IsValueLikeObject(nullable, NonNullableValue);
					else
						try
						{
							return Convert.ToBoolean(nullable);
						}
						catch
						{
							return base.CalcIsNullable();
						}
				}
			}
			else
				return base.CalcIsNullable();

		}

		protected override bool CalcIsReadOnly()
		{
			object readOnly = GetReadOnly();
			if (readOnly != null)
			{
				if (readOnly is bool)
					return (bool)readOnly;
				else
				{
					if (ReadOnlyValue != null)
						return IsValueLikeObject(readOnly, ReadOnlyValue);
					else if(NonReadOnlyValue != null)
						return !IsValueLikeObject(readOnly, NonReadOnlyValue);
					else
						try
						{
							return Convert.ToBoolean(readOnly);
						}
						catch
						{
							return base.CalcIsReadOnly();
						}
				}
			}
			else
				return base.CalcIsReadOnly();
		}

		/// <summary>
		/// Compares string forms, so the int 1 matches the string "1". When obj is an array, a
		/// match with any element gives true, and an empty array gives false.
		/// </summary>
		private bool IsValueLikeObject(object value, object obj)
		{
			if (obj is Array)
			{ 
				foreach (object o in ((Array)obj))
					if (Convert.ToString(value) == Convert.ToString(o))
						return true;
			}
			else
				return Convert.ToString(value) == Convert.ToString(obj);
			
			return false;
		}
	}
}
