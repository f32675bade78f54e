namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {  
    
    
    public class E1ErrorLinesTempTable : Microsoft.Dexterity.Bridge.TableProxy {

		private string formName;

		private static E1ErrorLinesTempTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public E1ErrorLinesTempTable Clone() {
			var tableProxy = new E1ErrorLinesTempTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone();
			return tableProxy;
		}
		
		public E1ErrorLinesTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
			var tableProxy = new E1ErrorLinesTempTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone(arg);
			return tableProxy;
		}

        internal E1ErrorLinesTempTable(string formName) {
            this.formName = formName;
		}
		
		private E1ErrorLinesTempTable() {
		}
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
				if (this.wrappedTable == null) {
					if (this.formName == null) {
						this.wrappedTable = this.root.Dictionary.Tables["E1_Error_Lines_TEMP"];
					}
					else {
						this.wrappedTable = this.root.Dictionary.Forms[formName].Tables["E1_Error_Lines_TEMP"];
					}
				}
				return this.wrappedTable;
			}
        }

		[global::System.CLSCompliant(false)]
		public static E1ErrorLinesTempTable _Instance {
			get {
				if (instance is null) {
					instance = new E1ErrorLinesTempTable();
				}
				return instance;
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Error Message Number")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ErrorMessageNumber {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Error Message Number"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Line Item Sequence")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<int> LineItemSequence {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Line Item Sequence"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Error Message Text")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ErrorMessageText {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Error Message Text"]));
			}
		}

		}
}
