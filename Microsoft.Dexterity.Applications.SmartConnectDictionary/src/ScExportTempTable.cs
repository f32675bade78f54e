/*
 * Maps the dictionary table SC_Export_TEMP to a typed proxy whose four fields mix Int32, Int16 and
 * string values. All field access goes through the WrappedTable getter. That getter resolves the
 * Bridge table once, either from the dictionary's table list or from a named form's tables, and
 * keeps it. _Instance supplies a single shared proxy tied to the dictionary-level table. Clone
 * wraps a copy of the Bridge table in a fresh proxy without repeating the lookup.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScExportTempTable
        : Microsoft.Dexterity.Bridge.TableProxy
    {		
		/// <summary>
		/// The new proxy gets the Bridge table's copy directly, and the local instance shadows the
		/// static field of the same name.
		/// </summary>
		public ScExportTempTable Clone()
		{
			ScExportTempTable instance = new ScExportTempTable();
			instance.wrappedTable = this.WrappedTable.Clone();
			return instance;
		}

		/// <summary>
		/// Forwards arg to the Bridge table's Clone and wraps the result the same way as the
		/// parameterless overload.
		/// </summary>
		public ScExportTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
		{
			ScExportTempTable instance = new ScExportTempTable();
			instance.wrappedTable = this.WrappedTable.Clone(arg);
			return instance;
		}


        /// <summary>
        /// Passing a form name makes WrappedTable read SC_Export_TEMP from that form rather than
        /// from the dictionary.
        /// </summary>
        internal ScExportTempTable(string formName)
        {
            this.formName = formName;
        }

        private ScExportTempTable()
        {
        }

        string formName;
        private static ScExportTempTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// Once wrappedTable is set, whether by this lookup or by Clone, the getter returns it
        /// without consulting formName again.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (wrappedTable == null)
                {
                    if (this.formName == null)
                    {
wrappedTable = this.root.Dictionary.Tables["SC_Export_TEMP"];
                    }
                    else
                    {
                        wrappedTable =  this.root.Dictionary.Forms[this.formName].Tables["SC_Export_TEMP"];
                    }
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Not CLS-compliant because of the leading underscore; the shared object uses the private
        /// constructor, so formName is null.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScExportTempTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScExportTempTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Each getter casts to FieldReadWrite of the field's stored type, which is Int32 here and
        /// Int16 for File Type0. A type argument that does not match the actual field object makes
        /// the cast throw InvalidCastException.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Line Item Sequence")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int32> LineItemSequence
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int32>)this.WrappedTable.Fields["Line Item Sequence"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("File Type0")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16> FileType0
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16>)this.WrappedTable.Fields["File Type0"];
            }
        }

        /// <summary>
        /// The property name drops the spaces and recases ID, but the Fields key keeps the
        /// dictionary spelling "SmartConnect Map ID".
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> SmartConnectMapId
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["SmartConnect Map ID"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("ODBC Connection Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int32> OdbcConnectionNumber
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int32>)this.WrappedTable.Fields["ODBC Connection Number"];
            }
        }
	}
}
