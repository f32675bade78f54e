/*
 * Typed proxy for the SC_ExtenderChangeDataSource table, exposing nine fields, from MapId through
 * QueryString, as typed read-write objects. WrappedTable fetches the backing Table on first use
 * and caches it, and every field getter reads through it. Clone copies that table into a fresh
 * proxy whose cached reference is set up front.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Dexterity.Bridge;
	
	
	public class ScExtenderChangeDataSourceTable : TableProxy
	{
		private string formName;
		
		private static ScExtenderChangeDataSourceTable instance;
		
		private Table wrappedTable;
		
		public ScExtenderChangeDataSourceTable Clone()
		{
			ScExtenderChangeDataSourceTable cloned = new ScExtenderChangeDataSourceTable();
			cloned.wrappedTable = this.WrappedTable.Clone();
			
			return cloned;
		}
		
		/// <summary>
		/// Works like Clone(), except that arg is passed to the wrapped table's Clone. The new
		/// proxy never performs its own name lookup.
		/// </summary>
		public ScExtenderChangeDataSourceTable Clone(TableReferenceValue arg)
		{
			ScExtenderChangeDataSourceTable cloned = new ScExtenderChangeDataSourceTable();
			cloned.wrappedTable = this.WrappedTable.Clone(arg);
			
			return cloned;
		}
		
		/// <summary>
		/// The form name is only stored here; it is used as a key into Forms on the first access to
		/// WrappedTable.
		/// </summary>
		internal ScExtenderChangeDataSourceTable(string formName)
		{
			this.formName = formName;
		}
		
		private ScExtenderChangeDataSourceTable()
		{
		}
		
		protected override Table WrappedTable
		{
			get
			{
				if ((this.wrappedTable == null))
				{
					if ((this.formName == null))
					{
						this.wrappedTable = root.Dictionary.Tables["SC_ExtenderChangeDataSource"];
					}
					else
					{
						// Both the form name and the table name act as lookup keys here, so a
						// wrong form name surfaces on the first field access, not at construction.
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_ExtenderChangeDataSource"];
					}
				}
				return this.wrappedTable;
			}
		}
		
		[CLSCompliant(false)]
		public static ScExtenderChangeDataSourceTable _Instance
		{
			get
			{
				if ((instance == null))
				{
					instance = new ScExtenderChangeDataSourceTable();
				}
				return instance;
			}
		}
		
		[OriginalName("MapId")]
		public FieldReadWrite<string> MapId
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["MapId"]));
			}
		}
		
		[OriginalName("Extender Type")]
		public FieldReadWrite<Int16> ExtenderType
		{
			get
			{
				return ((FieldReadWrite<Int16>)(this.WrappedTable.Fields["Extender Type"]));
			}
		}
		
		[OriginalName("Extender ID")]
		public FieldReadWrite<string> ExtenderId
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Extender ID"]));
			}
		}
		
		[OriginalName("TablePhysicalName0")]
		public FieldReadWrite<string> TablePhysicalName0
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["TablePhysicalName0"]));
			}
		}
		
		[OriginalName("Enabled")]
		public FieldReadWrite<bool> Enabled
		{
			get
			{
				// This field and the three For* flags below are read as bool fields; the cast
				// fails if the table's field object is of another type.
				return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Enabled"]));
			}
		}
		
		[OriginalName("ForCreate")]
		public FieldReadWrite<bool> ForCreate
		{
			get
			{
				return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["ForCreate"]));
			}
		}
		
		[OriginalName("ForDelete")]
		public FieldReadWrite<bool> ForDelete
		{
			get
			{
				return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["ForDelete"]));
			}
		}
		
		[OriginalName("ForUpdate")]
		public FieldReadWrite<bool> ForUpdate
		{
			get
			{
				return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["ForUpdate"]));
			}
		}
		
		[OriginalName("QueryString")]
		public FieldReadWrite<string> QueryString
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["QueryString"]));
			}
		}
	}
}
