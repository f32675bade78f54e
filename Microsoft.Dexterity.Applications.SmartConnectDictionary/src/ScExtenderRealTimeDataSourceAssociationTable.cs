/*
 * Maps the SC_ExtenderRealTimeDataSourceAssociation table into typed properties for SmartConnect
 * Map ID, Intercompany ID, Extender Type and Extender ID. Table resolution waits until
 * WrappedTable is first read and is then cached, either against the dictionary or against the form
 * named at construction. Clones and the shared _Instance both rely on that cached reference.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Dexterity.Bridge;
	
	
	public class ScExtenderRealTimeDataSourceAssociationTable : TableProxy
	{
		private string formName;
		
		private static ScExtenderRealTimeDataSourceAssociationTable instance;
		
		private Table wrappedTable;
		
		public ScExtenderRealTimeDataSourceAssociationTable Clone()
		{
			ScExtenderRealTimeDataSourceAssociationTable cloned = new ScExtenderRealTimeDataSourceAssociationTable();
			cloned.wrappedTable = this.WrappedTable.Clone();
			
			return cloned;
		}
		
		public ScExtenderRealTimeDataSourceAssociationTable Clone(TableReferenceValue arg)
		{
			// The new proxy carries no form name. Its cached table is set to the clone directly,
			// which keeps WrappedTable from ever looking a table up for it.
			ScExtenderRealTimeDataSourceAssociationTable cloned = new ScExtenderRealTimeDataSourceAssociationTable();
			cloned.wrappedTable = this.WrappedTable.Clone(arg);
			
			return cloned;
		}
		
		internal ScExtenderRealTimeDataSourceAssociationTable(string formName)
		{
			this.formName = formName;
		}
		
		/// <summary>
		/// Leaves formName null, so a proxy made here resolves the dictionary-level table unless
		/// wrappedTable is assigned first, as Clone does.
		/// </summary>
		private ScExtenderRealTimeDataSourceAssociationTable()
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
						this.wrappedTable = root.Dictionary.Tables["SC_ExtenderRealTimeDataSourceAssociation"];
					}
					else
					{
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_ExtenderRealTimeDataSourceAssociation"];
					}
				}
				return this.wrappedTable;
			}
		}
		
		[CLSCompliant(false)]
		public static ScExtenderRealTimeDataSourceAssociationTable _Instance
		{
			get
			{
				if ((instance == null))
				{
					instance = new ScExtenderRealTimeDataSourceAssociationTable();
				}
				return instance;
			}
		}
		
		[OriginalName("SmartConnect Map ID")]
		public FieldReadWrite<string> SmartConnectMapId
		{
			get
			{
				return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"]));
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
		
		[OriginalName("Extender Type")]
		public FieldReadWrite<Int16> ExtenderType
		{
			get
			{
				// Extender Type is read as a 16-bit integer, unlike Extender ID, which is a
				// string.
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
	}
}
