namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {  
    
    
    public class ScCrmEntityTable : Microsoft.Dexterity.Bridge.TableProxy {

		private string formName;

		private static ScCrmEntityTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScCrmEntityTable Clone() {
			var tableProxy = new ScCrmEntityTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone();
			return tableProxy;
		}
		
		public ScCrmEntityTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
			var tableProxy = new ScCrmEntityTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone(arg);
			return tableProxy;
		}

        internal ScCrmEntityTable(string formName) {
            this.formName = formName;
		}
		
		private ScCrmEntityTable() {
		}
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
				if (this.wrappedTable == null) {
					if (this.formName == null) {
						this.wrappedTable = this.root.Dictionary.Tables["SC_CRM_Entity"];
					}
					else {
						this.wrappedTable = this.root.Dictionary.Forms[formName].Tables["SC_CRM_Entity"];
					}
				}
				return this.wrappedTable;
			}
        }

		[global::System.CLSCompliant(false)]
		public static ScCrmEntityTable _Instance {
			get {
				if (instance is null) {
					instance = new ScCrmEntityTable();
				}
				return instance;
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Organisation Name")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmOrganisationName {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Crm Organisation Name"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Entity Technical Name")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmEntityTechnicalName {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Crm Entity Technical Name"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Entity Display Name")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmEntityDisplayName {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Crm Entity Display Name"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("TriggerFromApi")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> TriggerFromApi {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["TriggerFromApi"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("FetchXml")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> FetchXml {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["FetchXml"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("QueryString")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> QueryString {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["QueryString"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("SchemaString")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SchemaString {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["SchemaString"]));
			}
		}
		
	}
}
