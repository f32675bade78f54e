/*
 * Base for data sources that track record changes for a map. It keeps create, update and delete
 * flags, an enabled flag, and the entity the changes come from. It also declares the maintenance
 * calls that subclasses run to purge processed changes, unprocessed changes or the change table.
 * CheckAddKeyUpdateField makes sure the map carries the subclass's key field. The two maintenance
 * UI methods find a matching form in a UI assembly by naming convention.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using lanleRa.PelroTec.Engine.Entities;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public abstract class ChangeDataSourceBase : DataSourceBase
    {
        private bool _forCreate;
        private bool _forDelete;
        protected bool _forUpdate;
        private bool _enabled;
        private bool _enableMaintenance;
        private string _entityTechnicalName;
        private string _entityDescription;
        private Map _map;

        public abstract string KeyUpdateField();
        public abstract bool AllowShowLog { get; }
        public abstract bool EnableMaintenance { get; }
        public abstract bool EnableRemoveChangeTableMaintenance { get; }
        /// <summary>
        /// Both day-count maintenance calls pass the number of days through to the subclass and
        /// report success as a bool.
        /// </summary>
        public abstract bool HandleProcessedChangesMaintenance(int days);
        public abstract bool HandleUnProcessedChangesMaintenance(int days);
        public abstract bool HandleChangeTableMaintenance();
        public abstract void UpdateSource(bool isSuccessful, string value);
        public abstract void ValidateCopiedDataSource(string oldId, string newId);

        [DataMember]
        public virtual Map Map
        {
            set { _map = value; }
            get { return _map; }
        }
        public virtual bool ForUpdate
        {
            set { _forUpdate = value; }
            get { return _forUpdate; }
        }
        public virtual bool ForDelete
        {
            set { _forDelete = value; }
            get { return _forDelete; }
        }
        public virtual bool ForCreate 
        {
            set { _forCreate = value; }
            get { return _forCreate; }
        }
        public virtual bool Enabled
        {
            set { _enabled = value; }
            get { return _enabled; }
        }

        [DataMember]
        public virtual string EntityDescription 
        {
            set { _entityDescription = value; }
            get { return _entityDescription; }
        }

        [DataMember]
        public virtual string EntityTechnicalName
        {
            // Setting the entity fills in a default query only for a new record whose query is
            // still exactly string.Empty. An existing record, or any query already entered, is
            // left alone, and a null QueryText does not trigger the default either.
            set
            {
                _entityTechnicalName = value;
                if(!this.DisplayingExistingRecord && this.QueryText == string.Empty)
                {                    
                    this.QueryText = this.HandleDefaultQueryString();
                }
            }
            get { return _entityTechnicalName; }
        }

        

        public ChangeDataSourceBase()
            : base()
        { }


        public override string QueryStringCustomLogic(string query)
        {
            return query;
        }


        /// <summary>
        /// Clears this class's own fields, then lets the base reset the query, instance name and
        /// preview count; Map is not touched.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _entityDescription = string.Empty;
            _entityTechnicalName = string.Empty;
            _forCreate = false; 
            _forDelete = false; 
            _forUpdate = false;
            _enabled = false; 
            _enableMaintenance = false;
            base.HandleDerivedSetup();            
        }

        /// <summary>
        /// Returns true only when it had to add the key field, and requires Map to be set. For
        /// example, if KeyUpdateField returns "ID" and the key columns are "ID " and "Name", the
        /// trimmed match returns false at once. With no match, a non-empty name is added to the
        /// map. Only the column names are trimmed, not the key field.
        /// </summary>
        public virtual bool CheckAddKeyUpdateField()
        {
            var keyUpdateField = this.KeyUpdateField();
            foreach (var column in _map.KeyColumns)
            {
                if (column.ColumnName.Trim() == keyUpdateField)
                {
                    return false;
                }
            }

            // A null or empty key field is never added, so false also covers a subclass that has
            // no key field.
            if (!string.IsNullOrEmpty(keyUpdateField))
            {
                _map.AddKeyField(keyUpdateField);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the class name in the full type name with Form + name + Maintenance and keeps
        /// the data source's own namespace, so A.B.Foo looks for A.B.FormFooMaintenance in
        /// uiAssembly. The form needs a constructor taking the map Id string. If the type is
        /// missing, formType is null and this call throws, which MaintenanceUIExists can check
        /// first.
        /// </summary>
        public virtual Form GetMaintenanceUI(Assembly uiAssembly)
        {
            var dataSourceNamespace = this.GetType().Namespace;
            var uiAssemblyName = uiAssembly.GetName().Name;

            var maintenanceFormTypeName = this.GetType().FullName.Replace(this.GetType().Name, "Form" + this.GetType().Name + "Maintenance");
            var formType = uiAssembly.GetType(maintenanceFormTypeName);

            var constructorInfoObj = formType.GetConstructor(new[] { typeof(string) });
            return (Form)constructorInfoObj.Invoke(new object[] { this.Map.Id });
        }

        /// <summary>
        /// Builds the same type name as GetMaintenanceUI but only reports whether uiAssembly
        /// contains it.
        /// </summary>
        public virtual bool MaintenanceUIExists(Assembly uiAssembly)
        {
            var dataSourceNamespace = this.GetType().Namespace;
            var uiAssemblyName = uiAssembly.GetName().Name;

            var maintenanceFormTypeName = this.GetType().FullName.Replace(this.GetType().Name, "Form" + this.GetType().Name + "Maintenance");
            var formType = uiAssembly.GetType(maintenanceFormTypeName);
            return formType != null;
        }     
    }
}
