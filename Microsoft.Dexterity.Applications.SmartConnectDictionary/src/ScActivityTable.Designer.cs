namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {  
    
    
    public class ScActivityTable : Microsoft.Dexterity.Bridge.TableProxy {

		private string formName;

		private static ScActivityTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScActivityTable Clone() {
			var tableProxy = new ScActivityTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone();
			return tableProxy;
		}
		
		public ScActivityTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
			var tableProxy = new ScActivityTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone(arg);
			return tableProxy;
		}

        internal ScActivityTable(string formName) {
            this.formName = formName;
		}
		
		private ScActivityTable() {
		}
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
				if (this.wrappedTable == null) {
					if (this.formName == null) {
						this.wrappedTable = this.root.Dictionary.Tables["SC_Activity"];
					}
					else {
						this.wrappedTable = this.root.Dictionary.Forms[formName].Tables["SC_Activity"];
					}
				}
				return this.wrappedTable;
			}
        }

		[global::System.CLSCompliant(false)]
		public static ScActivityTable _Instance {
			get {
				if (instance is null) {
					instance = new ScActivityTable();
				}
				return instance;
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("User ID")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> UserId {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["User ID"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"]));
			}
		}

		}
}
