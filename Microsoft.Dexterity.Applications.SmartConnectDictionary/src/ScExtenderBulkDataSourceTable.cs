/*
 * Wraps the SC_ExtenderBulkDataSource table and exposes its four fields as typed read-write
 * objects. WrappedTable resolves the table by name once, from a form when formName is set and from
 * the dictionary otherwise, and caches it. All field getters and both Clone overloads read the
 * table through that property.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Dexterity.Bridge;
	
	
	public class ScExtenderBulkDataSourceTable : TableProxy
	{
		private string formName;
		
		private static ScExtenderBulkDataSourceTable instance;
		
		private Table wrappedTable;
		
		/// <summary>
		/// Copies the resolved table and hands it to a new proxy. Calling this on an unresolved
		/// instance first forces the lookup through WrappedTable.
		/// </summary>
		public ScExtenderBulkDataSourceTable Clone()
		{
			ScExtenderBulkDataSourceTable cloned = new ScExtenderBulkDataSourceTable();
			cloned.wrappedTable = this.WrappedTable.Clone();
			
			return cloned;
		}
		
		public ScExtenderBulkDataSourceTable Clone(TableReferenceValue arg)
		{
			ScExtenderBulkDataSourceTable cloned = new ScExtenderBulkDataSourceTable();
			cloned.wrappedTable = this.WrappedTable.Clone(arg);
			
			return cloned;
		}
		
		internal ScExtenderBulkDataSourceTable(string formName)
		{
			this.formName = formName;
		}
		
		private ScExtenderBulkDataSourceTable()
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
						// With no form name, the table comes from the dictionary's own table
						// collection.
						this.wrappedTable = root.Dictionary.Tables["SC_ExtenderBulkDataSource"];
					}
					else
					{
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_ExtenderBulkDataSource"];
					}
				}
				return this.wrappedTable;
			}
		}
		
		[CLSCompliant(false)]
		public static ScExtenderBulkDataSourceTable _Instance
		{
			get
			{
				// Created on first read and kept in the static field from then on.
				if ((instance == null))
				{
					instance = new ScExtenderBulkDataSourceTable();
				}
				return instance;
			}
		}
		
		[OriginalName("MapId")]
		public FieldReadWrite<string> MapId
		{
			get
			{
				// Each read indexes Fields again, so this proxy does not cache the field object
				// itself.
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
