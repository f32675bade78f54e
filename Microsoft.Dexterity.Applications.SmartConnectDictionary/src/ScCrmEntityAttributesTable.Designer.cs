namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {  
    
    
    public class ScCrmEntityAttributesTable : Microsoft.Dexterity.Bridge.TableProxy {

		private string formName;

		private static ScCrmEntityAttributesTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScCrmEntityAttributesTable Clone() {
			var tableProxy = new ScCrmEntityAttributesTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone();
			return tableProxy;
		}
		
		public ScCrmEntityAttributesTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
			var tableProxy = new ScCrmEntityAttributesTable();
			tableProxy.wrappedTable = this.WrappedTable.Clone(arg);
			return tableProxy;
		}

        internal ScCrmEntityAttributesTable(string formName) {
            this.formName = formName;
		}
		
		private ScCrmEntityAttributesTable() {
		}
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
				if (this.wrappedTable == null) {
					if (this.formName == null) {
						this.wrappedTable = this.root.Dictionary.Tables["SC_CRM_Entity_Attributes"];
					}
					else {
						this.wrappedTable = this.root.Dictionary.Forms[formName].Tables["SC_CRM_Entity_Attributes"];
					}
				}
				return this.wrappedTable;
			}
        }

		[global::System.CLSCompliant(false)]
		public static ScCrmEntityAttributesTable _Instance {
			get {
				if (instance is null) {
					instance = new ScCrmEntityAttributesTable();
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

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Entity Attribute Technical Name")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmEntityAttributeTechnicalName {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Crm Entity Attribute Technical Name"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Entity Attribute Display Name")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmEntityAttributeDisplayName {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Crm Entity Attribute Display Name"]));
			}
		}

		[Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Entity Attribute Type")]
		public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmEntityAttributeType {
			get {
				return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Crm Entity Attribute Type"]));
			}
		}

	}
}
