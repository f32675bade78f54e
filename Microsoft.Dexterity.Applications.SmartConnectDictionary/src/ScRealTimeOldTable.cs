/*
 * Typed access to the SC_RealTimeOld table and its nine fields. These mix Int16 fields (Product
 * ID, SC_TriggerType, Event Type) with strings such as RealTimeId, the two table names, URL and
 * Text Field. The Table is located by name on the first WrappedTable read, under a form when
 * formName was given, and then cached. Every property and Clone overload works from that one
 * reference.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Dexterity.Bridge;
	
	
	public class ScRealTimeOldTable : TableProxy
	{
		private string formName;
		
		private static ScRealTimeOldTable instance;
		
		private Table wrappedTable;
		
		/// <summary>
		/// Reading WrappedTable here forces the source proxy's lookup if it has not happened yet;
		/// the copy is then stored straight into the new proxy.
		/// </summary>
		public ScRealTimeOldTable Clone()
		{
			ScRealTimeOldTable cloned = new ScRealTimeOldTable();
			cloned.wrappedTable = this.WrappedTable.Clone();
			
			return cloned;
		}
		
		public ScRealTimeOldTable Clone(TableReferenceValue arg)
		{
			ScRealTimeOldTable cloned = new ScRealTimeOldTable();
			cloned.wrappedTable = this.WrappedTable.Clone(arg);
			
			return cloned;
		}
		
		internal ScRealTimeOldTable(string formName)
		{
			this.formName = formName;
		}
		
		private ScRealTimeOldTable()
		{
		}
		
		protected override Table WrappedTable
		{
			get
			{
				// Null means the table has not been resolved yet; the check keeps repeated field
				// reads from repeating the dictionary lookup.
				if ((this.wrappedTable == null))
				{
					if ((this.formName == null))
					{
						this.wrappedTable = root.Dictionary.Tables["SC_RealTimeOld"];
					}
					else
					{
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_RealTimeOld"];
					}
				}
				return this.wrappedTable;
			}
		}
		
		[CLSCompliant(false)]
		public static ScRealTimeOldTable _Instance
		{
			get
			{
				// Creation is lazy: nothing touches the dictionary until a field or WrappedTable
				// is first read on the returned instance.
				if ((instance == null))
				{
					instance = new ScRealTimeOldTable();
				}
				return instance;
			}
		}
		
		[OriginalName("Product ID")]
		public FieldReadWrite<Int16> ProductId
		{
			get
			{
				// Product ID is read as Int16, so this getter only works if the underlying field
				// object is a FieldReadWrite<Int16>.
				return ((FieldReadWrite<Int16>)(this.WrappedTable.Fields["Product ID"]));
			}
		}
		
		[OriginalName("RealTimeId")]
		public FieldReadWrite<string> RealTimeId
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["RealTimeId"]));
			}
		}
		
		[OriginalName("Table Technical Name")]
		public FieldReadWrite<string> TableTechnicalName
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Table Technical Name"]));
			}
		}
		
		[OriginalName("Table Physical Name")]
		public FieldReadWrite<string> TablePhysicalName
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Table Physical Name"]));
			}
		}
		
		[OriginalName("Intercompany ID")]
		public FieldReadWrite<string> IntercompanyId
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Intercompany ID"]));
			}
		}
		
		[OriginalName("SC_TriggerType")]
		public FieldReadWrite<Int16> ScTriggerType
		{
			get
			{
				return ((FieldReadWrite<Int16>)(this.WrappedTable.Fields["SC_TriggerType"]));
			}
		}
		
		[OriginalName("Event Type")]
		public FieldReadWrite<Int16> EventType
		{
			get
			{
				return ((FieldReadWrite<Int16>)(this.WrappedTable.Fields["Event Type"]));
			}
		}
		
		[OriginalName("URL")]
		public FieldReadWrite<string> Url
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["URL"]));
			}
		}
		
		[OriginalName("Text Field")]
		public FieldReadWrite<string> TextField
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Text Field"]));
			}
		}
	}
}
