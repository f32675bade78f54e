/*
 * Describes one column of a destination table and turns its SQL Server type name into a .NET type
 * and a placeholder value. FieldType drives both lookups through exact, case-sensitive string
 * switches, so a name like "NVARCHAR" or a null value takes the default branch. The flags and
 * Sequence are plain stored values, and the column links back to its owning MssqlTableDestination.
 * HandleDerivedSetup gives every field a known blank state, which sends a fresh column down both
 * default branches.
 */
using System;
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class MssqlTableField : EntityBase
    {
        private Guid _id;
        private string _fieldName;
        private string _fieldType;
        private string _fieldParam;
        private string _mappedFieldName;
        private bool _isKey;
        private bool _isRequired;
        private bool _isMapped;
        private int _sequence;

        #region _MssqlTableDestination
        private MssqlTableDestination _mssqlTableDestination;
        #endregion _MssqlTableDestination



        public virtual System.Guid Id { get { return this._id; } set { this._id = value; } }
		public virtual string FieldName { get { return this._fieldName; } set { this._fieldName = value; } }
		public virtual string FieldType { get { return this._fieldType; } set { this._fieldType = value; } }
		public virtual string FieldParam { get { return this._fieldParam; } set { this._fieldParam = value; } }
		public virtual string MappedFieldName { get { return this._mappedFieldName; } set { this._mappedFieldName = value; } }
		public virtual bool IsKey { get { return this._isKey; } set { this._isKey = value; } }
		public virtual bool IsRequired { get { return this._isRequired; } set { this._isRequired = value; } }
		public virtual bool IsMapped { get { return this._isMapped; } set { this._isMapped = value; } }
		public virtual int Sequence { get { return this._sequence; } set { this._sequence = value; } }
		/// <summary>
		/// Resolves FieldType to a runtime Type by name through Type.GetType. Several names share a
		/// target: for example "date", "datetime2" and "smalldatetime" all give System.DateTime,
		/// and "money", "numeric" and "smallmoney" all give System.Decimal. There is no
		/// "sqlvariant" case here, so that name falls through to System.String.
		/// </summary>
		public virtual Type GetCSharpType
		{
			get
			{
				//https://msdn.microsoft.com/en-us/library/cc716729(v=vs.110).aspx
				switch (this.FieldType)
				{
					case ("bigint"): { return Type.GetType("System.Int64"); }
					case ("char"): { return Type.GetType("System.String"); }
					case ("date"): { return Type.GetType("System.DateTime"); }
					case ("datetime"): { return Type.GetType("System.DateTime"); }
					case ("datetime2"): { return Type.GetType("System.DateTime"); }
					case ("datetimeoffset"): { return Type.GetType("System.DateTimeOffset"); }
					case ("decimal"): { return Type.GetType("System.Decimal"); }
					case ("float"): { return Type.GetType("System.Double"); }
					case ("int"): { return Type.GetType("System.Int32"); }
					case ("money"): { return Type.GetType("System.Decimal"); }
					case ("nchar"): { return Type.GetType("System.String"); }
					case ("ntext"): { return Type.GetType("System.String"); }
					case ("numeric"): { return Type.GetType("System.Decimal"); }
					case ("nvarchar"): { return Type.GetType("System.String"); }
					case ("real"): { return Type.GetType("System.Single"); }
					case ("smalldatetime"): { return Type.GetType("System.DateTime"); }
					case ("smallint"): { return Type.GetType("System.Int16"); }
					case ("smallmoney"): { return Type.GetType("System.Decimal"); }
					case ("text"): { return Type.GetType("System.String"); }
					case ("time"): { return Type.GetType("System.TimeSpan"); }
					case ("tinyint"): { return Type.GetType("System.Byte"); }
					case ("uniqueidentifier"): { return Type.GetType("System.Guid"); }
					// "varbinary" and "binary" resolve to System.Byte[] and "bit" to System.Boolean,
					// which matches the values GetDefaultValue gives them.
					case ("varbinary"): { return Type.GetType("System.Byte[]"); }
					case ("varchar"): { return Type.GetType("System.String"); }
					case ("bit"): { return Type.GetType("System.Boolean"); }
					case ("binary"): { return Type.GetType("System.Byte[]"); }
					// Any unlisted or empty type name is treated as text, including the blank
					// value set in HandleDerivedSetup.
					default: { return Type.GetType("System.String"); }//Assume default type is System.String
				}
			}
		}
		/// <summary>
		/// Returns a boxed value for each type name that fits the Type GetCSharpType gives for the
		/// same name. Numbers get a zero of the matching width, e.g. "smallint" gives (short)0 and
		/// "real" gives 0f. Text types get "" and date types get 1 January 1900.
		/// </summary>
		public virtual object GetDefaultValue
		{
			get
			{
				//https://msdn.microsoft.com/en-us/library/cc716729(v=vs.110).aspx
				switch (this.FieldType)
				{
					case ("bigint"): { return Convert.ToInt64(0); }
					case ("char"): { return ""; }
					case ("date"): { return new DateTime(1900, 1, 1); }
					case ("datetime"): { return new DateTime(1900, 1, 1); }
					case ("datetime2"): { return new DateTime(1900, 1, 1); }
					case ("datetimeoffset"): { return new DateTimeOffset(new DateTime(1900, 1, 1), TimeSpan.Zero); }
					case ("decimal"): { return Convert.ToDecimal(0); }
					case ("float"): { return Convert.ToDouble(0); }
					case ("int"): { return Convert.ToInt32(0); }
					case ("money"): { return Convert.ToDecimal(0); }
					case ("nchar"): { return ""; }
					case ("ntext"): { return ""; }
					case ("numeric"): { return Convert.ToDecimal(0); }
					case ("nvarchar"): { return ""; }
					case ("real"): { return Convert.ToSingle(0); }
					case ("smalldatetime"): { return new DateTime(1900, 1, 1); }
					case ("smallint"): { return Convert.ToInt16(0); }
					case ("smallmoney"): { return Convert.ToDecimal(0); }
					// Only this switch knows "sqlvariant"; it gets a fresh plain object, while
					// GetCSharpType reports String for it.
					case ("sqlvariant"): { return new Object(); }
					case ("text"): { return ""; }
					// TimeSpan.Zero is midnight, the start of the time range.
					case ("time"): { return TimeSpan.Zero; }
					case ("tinyint"): { return Convert.ToByte(0); }
					case ("uniqueidentifier"): { return Guid.Empty; }
					case ("varbinary"): { return new byte[0]; }
					case ("varchar"): { return ""; }
					case ("bit"): { return false; }
					case ("binary"): { return new byte[0]; }
					// Unknown names give DBNull.Value, so their default is not a string even
					// though GetCSharpType reports String for them; casting this value to string
					// throws InvalidCastException.
					default: { return DBNull.Value; }
				}
			}
		}


        #region _MssqlTableDestination

        public virtual MssqlTableDestination MssqlTableDestination
        {
            get { return _mssqlTableDestination; }
            set { _mssqlTableDestination = value; }
        }

        #endregion _MssqlTableDestination



        #region Construct/Destruct

        public MssqlTableField() : base()
        {
        }

        /// <summary>
        /// Resets every stored column property: strings to empty, flags to false and Sequence to 0.
        /// The destination link is left as it is.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            this.FieldName = String.Empty;
            this.FieldType = String.Empty;
            this.FieldParam = String.Empty;
            this.MappedFieldName = String.Empty;
            this.IsKey = false;
            this.IsRequired = false;
            this.IsMapped = false;
            this.Sequence = 0;
        }

        #endregion

        /// <summary>
        /// Always reports the column as complete; no field is checked.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
    }
}
