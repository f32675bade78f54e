/*
 * Base for map columns. It holds the column's id, name, owning map and sequence, and leaves value
 * retrieval, validation and display details to subclasses. Setup forms live in a separate UI
 * assembly and are found by a naming rule: prefix Form to the column class name and put the UI
 * assembly's name in place of the column namespace. The form is then built through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public abstract class ColumnBase : EntityBase, IDisposable
    {
        
        private System.Guid _id;

        private string _name;

        [NonSerialized]
        private Map _map;

        private int _sequence;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual System.Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Spaces are removed from the names of every column type except
                // LocalConstantColumn, which keeps its name as given, and null is stored
                // unchanged. For example, "Order Date" becomes "OrderDate".
                if (value != null)
                {
                    if (this is LocalConstantColumn)
                    {
                        _name = value;
                        return;
                    }
                    _name = value.Replace(" ", "");
                }
                else
{
                    _name = value;
}
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual Map Map
        {
            get
            {
                return _map;
            }
            set
            {
                _map = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual int Sequence
        {
            get
            {
                return _sequence;
            }
            set
            {
                _sequence = value;
            }
        }
        
        /// <summary>
        /// Reads FriendlyName from the first ColumnAttribute on the runtime type, including
        /// inherited ones. With no attribute the indexing throws, and the empty string is returned.
        /// </summary>
        public string TypeDisplayName {
            get {
                string returnString = string.Empty;

                try {
                    returnString = (GetType().GetCustomAttributes(typeof(ColumnAttribute), true)[0] as ColumnAttribute).FriendlyName;
                } catch {
                }
                
                return returnString;
            }
        }

        public abstract bool AllowGroupBy { get; }

        public ColumnBase()
        {
        }

        public ColumnBase(Map map)
        {
            _map = map;
        }
        
        public override void HandleDerivedSetup()
        {
            _name = string.Empty;
        }
        
        public override bool CheckRequired() {
            if (string.IsNullOrEmpty(_name)) {
                return false;
            }

            return true;
        }
        
        public abstract ColumnBase CopyColumn();
        
        /// <summary>
        /// Example: a column type Ns.TextColumn with a UI assembly named Ui gives
        /// Ui.FormTextColumn. The form needs a public constructor taking exactly the map's runtime
        /// type. If the type or constructor is not found, the call throws.
        /// </summary>
        public static Form GetSetupUIForNew(Assembly uiAssembly, ConnectorColumn column, Map map) {
            string columnNamespace = column.ColumnType.Namespace;
            string uiAssemblyName = uiAssembly.GetName().Name;

            string formTypeName = column.ColumnType.FullName.Replace(column.ColumnType.Name, ("Form" + column.ColumnType.Name)).Replace(columnNamespace, uiAssemblyName);

            Type formType = uiAssembly.GetType(formTypeName);

            return formType.GetConstructor(new Type[] { map.GetType() }).Invoke(new object[] { map }) as Form;
        }

        /// <summary>
        /// Applies the same naming rule to this column's runtime type. Here the form's constructor
        /// must take the column type and the map type, and receives this column and the map.
        /// </summary>
        public virtual Form GetSetupUIForExisting(Assembly uiAssembly, Map map) {
            string columnNamespace = this.GetType().Namespace;
            string uiAssemblyName = uiAssembly.GetName().Name;

            string formTypeName = this.GetType().FullName.Replace(this.GetType().Name, ("Form" + this.GetType().Name)).Replace(columnNamespace, uiAssemblyName);

            Type formType = uiAssembly.GetType(formTypeName);

            return formType.GetConstructor(new Type[] { this.GetType(), map.GetType() }).Invoke(new object[] { this, map }) as Form;
        }
        
        public abstract object GetColumnValue(MapLineParameter parameter, System.Data.DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName);

        public void Dispose() {
        }

        public abstract void ValidateImportColumn();

        public abstract string ValidateColumnOrder();

        public abstract string GetColumnUrl();

        public abstract string GetColumnImageClass();

        public virtual int ImageIndex
        {
            get { return 0; }
        }
    }
}
