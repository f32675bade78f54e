namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {  
    
    
    public class ScAdLinksTable : Microsoft.Dexterity.Bridge.TableProxy {

		private string formName;

		private static ScAdLinksTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScAdLinksTable Clone() {
			var tableProxy = new ScAdLinksTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone();
			return tableProxy;
		}
		
		public ScAdLinksTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
			var tableProxy = new ScAdLinksTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone(arg);
			return tableProxy;
		}

        internal ScAdLinksTable(string formName) {
            this.formName = formName;
		}
		
		private ScAdLinksTable() {
		}
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
				if (this.wrappedTable == null) {
					if (this.formName == null) {
						this.wrappedTable = this.root.Dictionary.Tables["SC_AD_Links"];
					}
					else {
						this.wrappedTable = this.root.Dictionary.Forms[formName].Tables["SC_AD_Links"];
					}
				}
				return this.wrappedTable;
			}
        }

		[global::System.CLSCompliant(false)]
		public static ScAdLinksTable _Instance {
			get {
				if (instance is null) {
					instance = new ScAdLinksTable();
				}
				return instance;
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("AD User")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> AdUser {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["AD User"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("AD User Name")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> AdUserName {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["AD User Name"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("User ID")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> UserId {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["User ID"]));
			}
		}

	}
}
