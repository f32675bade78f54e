/*
 * Exposes the SC_SmartListDataSource table's MapId, Preview Count and SmartList Name fields as
 * typed read-write objects. The backing Table is resolved lazily, from the dictionary or from a
 * named form, and then cached. Clone and _Instance build on the same private state.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Dexterity.Bridge;
	
	
	public class ScSmartListDataSourceTable : TableProxy
	{
		private string formName;
		
		private static ScSmartListDataSourceTable instance;
		
		private Table wrappedTable;
		
		public ScSmartListDataSourceTable Clone()
		{
			ScSmartListDataSourceTable cloned = new ScSmartListDataSourceTable();
			cloned.wrappedTable = this.WrappedTable.Clone();
			
			return cloned;
		}
		
		/// <summary>
		/// The copy shares no form name with its source; only the cloned table, produced with arg,
		/// is carried over.
		/// </summary>
		public ScSmartListDataSourceTable Clone(TableReferenceValue arg)
		{
			ScSmartListDataSourceTable cloned = new ScSmartListDataSourceTable();
			cloned.wrappedTable = this.WrappedTable.Clone(arg);
			
			return cloned;
		}
		
		internal ScSmartListDataSourceTable(string formName)
		{
			this.formName = formName;
		}
		
		private ScSmartListDataSourceTable()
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
						this.wrappedTable = root.Dictionary.Tables["SC_SmartListDataSource"];
					}
					else
					{
						// When a form name is set, the table is taken from that form's own table
						// collection instead of the dictionary's.
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_SmartListDataSource"];
					}
				}
				return this.wrappedTable;
			}
		}
		
		[CLSCompliant(false)]
		public static ScSmartListDataSourceTable _Instance
		{
			get
			{
				if ((instance == null))
				{
					instance = new ScSmartListDataSourceTable();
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
		
		[OriginalName("Preview Count")]
		public FieldReadWrite<Int16> PreviewCount
		{
			get
			{
				// Preview Count is typed as Int16, so values written through it must lie within
				// -32768 to 32767.
				return ((FieldReadWrite<Int16>)(this.WrappedTable.Fields["Preview Count"]));
			}
		}
		
		[OriginalName("SmartList Name")]
		public FieldReadWrite<string> SmartListName
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SmartList Name"]));
			}
		}
	}
}
