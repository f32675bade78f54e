namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {  
    
    
    public class E1RegistrationTable : Microsoft.Dexterity.Bridge.TableProxy {

		private string formName;

		private static E1RegistrationTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public E1RegistrationTable Clone() {
			var tableProxy = new E1RegistrationTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone();
			return tableProxy;
		}
		
		public E1RegistrationTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
			var tableProxy = new E1RegistrationTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone(arg);
			return tableProxy;
		}

        internal E1RegistrationTable(string formName) {
            this.formName = formName;
		}
		
		private E1RegistrationTable() {
		}
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
				if (this.wrappedTable == null) {
					if (this.formName == null) {
						this.wrappedTable = this.root.Dictionary.Tables["E1_Registration"];
					}
					else {
						this.wrappedTable = this.root.Dictionary.Forms[formName].Tables["E1_Registration"];
					}
				}
				return this.wrappedTable;
			}
        }

		[global::System.CLSCompliant(false)]
		public static E1RegistrationTable _Instance {
			get {
				if (instance is null) {
					instance = new E1RegistrationTable();
				}
				return instance;
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product ID")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ProductId {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Product ID"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Registration_Keys")]
		public Microsoft.Dexterity.Bridge.FieldArrayReadWrite<string> RegistrationKeys {
			get {
				return new Microsoft.Dexterity.Bridge.FieldArrayReadWrite<string>((Microsoft.Dexterity.Bridge.ArrayField)(this.WrappedTable.Fields["Registration_Keys"]));
			}
		}
		
	}
}
