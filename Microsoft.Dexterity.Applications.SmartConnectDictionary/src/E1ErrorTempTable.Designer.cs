namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {  
    
    
    public class E1ErrorTempTable : Microsoft.Dexterity.Bridge.TableProxy {

		private string formName;

		private static E1ErrorTempTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public E1ErrorTempTable Clone() {
			var tableProxy = new E1ErrorTempTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone();
			return tableProxy;
		}
		
		public E1ErrorTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
			var tableProxy = new E1ErrorTempTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone(arg);
			return tableProxy;
		}

        internal E1ErrorTempTable(string formName) {
            this.formName = formName;
		}
		
		private E1ErrorTempTable() {
		}
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
				if (this.wrappedTable == null) {
					if (this.formName == null) {
						this.wrappedTable = this.root.Dictionary.Tables["E1_Error_TEMP"];
					}
					else {
						this.wrappedTable = this.root.Dictionary.Forms[formName].Tables["E1_Error_TEMP"];
					}
				}
				return this.wrappedTable;
			}
        }

		[global::System.CLSCompliant(false)]
		public static E1ErrorTempTable _Instance {
			get {
				if (instance is null) {
					instance = new E1ErrorTempTable();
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

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product Name")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ProductName {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Product Name"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Script Name")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ScriptName {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Script Name"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Error Message Text")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ErrorMessageText {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Error Message Text"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Error Class")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ErrorClass {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Error Class"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Error Class Description")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ErrorClassDescription {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Error Class Description"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Error Subclass")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ErrorSubclass {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Error Subclass"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Error Subclass Description")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ErrorSubclassDescription {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Error Subclass Description"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("SQL Error Number")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<short> SqlErrorNumber {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["SQL Error Number"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("SQL Error")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SqlError {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["SQL Error"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("ODBC Error")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> OdbcError {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["ODBC Error"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Internal Error Number")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<short> InternalErrorNumber {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Internal Error Number"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Internal Error")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> InternalError {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Internal Error"]));
			}
		}

		}
}
