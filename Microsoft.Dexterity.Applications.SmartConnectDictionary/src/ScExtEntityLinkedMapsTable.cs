/*
 * Gives typed access to the SC_EXT_Entity_Linked_Maps table through the Bridge TableProxy base.
 * The underlying Table is looked up by name on the first read of WrappedTable, either from the
 * dictionary itself or from a named form, and is then cached in wrappedTable. Every field property
 * reads through WrappedTable, so the first field read is what triggers the lookup. Clone instead
 * fills wrappedTable directly and skips the lookup.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Dexterity.Bridge;
	
	
	public class ScExtEntityLinkedMapsTable : TableProxy
	{
		private string formName;
		
		private static ScExtEntityLinkedMapsTable instance;
		
		private Table wrappedTable;
		
		/// <summary>
		/// The copy is built with the private constructor, so its formName stays null. That never
		/// matters, because wrappedTable is already set and WrappedTable returns it without a
		/// lookup.
		/// </summary>
		public ScExtEntityLinkedMapsTable Clone()
		{
			ScExtEntityLinkedMapsTable cloned = new ScExtEntityLinkedMapsTable();
			cloned.wrappedTable = this.WrappedTable.Clone();
			
			return cloned;
		}
		
		public ScExtEntityLinkedMapsTable Clone(TableReferenceValue arg)
		{
			ScExtEntityLinkedMapsTable cloned = new ScExtEntityLinkedMapsTable();
			cloned.wrappedTable = this.WrappedTable.Clone(arg);
			
			return cloned;
		}
		
		/// <summary>
		/// A non-null formName makes WrappedTable look the table up under that form rather than at
		/// dictionary level.
		/// </summary>
		internal ScExtEntityLinkedMapsTable(string formName)
		{
			this.formName = formName;
		}
		
		private ScExtEntityLinkedMapsTable()
		{
		}
		
		protected override Table WrappedTable
		{
			get
			{
				// Only the first call resolves the table; later calls, and clones, reuse the
				// cached reference.
				if ((this.wrappedTable == null))
				{
					if ((this.formName == null))
					{
						this.wrappedTable = root.Dictionary.Tables["SC_EXT_Entity_Linked_Maps"];
					}
					else
					{
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_EXT_Entity_Linked_Maps"];
					}
				}
				return this.wrappedTable;
			}
		}
		
		[CLSCompliant(false)]
		public static ScExtEntityLinkedMapsTable _Instance
		{
			get
			{
				// Built with no form name, so the shared instance always maps to the
				// dictionary-level table.
				if ((instance == null))
				{
					instance = new ScExtEntityLinkedMapsTable();
				}
				return instance;
			}
		}
		
		[OriginalName("Extender Type")]
		public FieldReadWrite<Int16> ExtenderType
		{
			get
			{
				// The cast expects the named field to be a FieldReadWrite<Int16>; a field object
				// of another type makes the cast throw InvalidCastException.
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
		
		[OriginalName("Event Type")]
		public FieldReadWrite<Int16> EventType
		{
			get
			{
				return ((FieldReadWrite<Int16>)(this.WrappedTable.Fields["Event Type"]));
			}
		}
		
		[OriginalName("For Create Seq")]
		public FieldReadWrite<decimal> ForCreateSeq
		{
			get
			{
				return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields["For Create Seq"]));
			}
		}
		
		[OriginalName("For Delete Seq")]
		public FieldReadWrite<decimal> ForDeleteSeq
		{
			get
			{
				return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields["For Delete Seq"]));
			}
		}
		
		[OriginalName("For Update Seq")]
		public FieldReadWrite<decimal> ForUpdateSeq
		{
			get
			{
				return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields["For Update Seq"]));
			}
		}
	}
}
