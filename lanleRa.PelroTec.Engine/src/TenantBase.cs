/*
 * Base for target tenants. It holds the map, identity, server and technical names and selection
 * flags as serializable properties, and leaves run permission and copying to subclasses.
 * GetTenantForm finds the tenant's setup form in a UI assembly by naming convention, builds it by
 * reflection and marks the tenant as user added. Two tenants are equal when their server names
 * match ignoring case and their technical names match exactly.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// IsReference makes the DataContract serializer write each instance once and refer back to it
    /// afterwards, so shared or circular references survive.
    /// </summary>
    [System.Runtime.Serialization.DataContract(IsReference=true)]
    public abstract class TenantBase
    {
        private Map _map;
        private bool _selected;
        private Guid _id;
        private string _serverName;
        private string _technicalName;
        private string _name;

        private bool _isUserAdded;

        [System.Runtime.Serialization.DataMember]
        public virtual Guid Id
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

        [System.Runtime.Serialization.DataMember]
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

        [System.Runtime.Serialization.DataMember]
        public virtual bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual string TechnicalName
        {
            get
            {
                return _technicalName;
            }
            set
            {
                _technicalName = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual string ServerName
        {
            get
            {
                return _serverName;
            }
            set
            {
                _serverName = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual bool IsUserAdded
        {
            get
            {
                return _isUserAdded;
            }
            set
            {
                _isUserAdded = value;
            }
        }

        /// <summary>
        /// Stores only the map; all other fields keep their defaults.
        /// </summary>
        public TenantBase(Map map)
      {
        _map = map;
      }

      public TenantBase()
      {
      }

      /// <summary>
      /// This method will allow us to validate the tenant's connection details
      /// </summary>
      /// <returns>Returns true if the tenant's connection details are valid else returns false</returns>
      public abstract bool AllowRun();

      /// <summary>
      /// This method will allow the creation of a copy of the given tenant
      /// </summary>
      /// <param name="map">The map instance to store the connection details</param>
      /// <returns>Returns the instance of the copied tenant</returns>
      public abstract TenantBase CopyTenant(Map map);

      /// <summary>
      /// Override to create a control for a tenant
      /// </summary>
      /// <param name="uiAssembly">The UI assembly that we will search in.</param>
      /// <param name="map">The data map to search for the tenant's UI</param>
      /// <returns>Returns the Windows Form of this tenant</returns>
      public virtual Form GetTenantForm(Assembly uiAssembly, Map map)
      {
        //The tenant will only be marked as user added once this method has been called. Otherwise we assume the tenant
        //came from the database.
        _isUserAdded = true;

          string engineNamespace = this.GetType().Namespace;
          string uiNamespace = uiAssembly.GetName().Name;

          // Builds the UI type name by prefixing the class name with Form and swapping the engine
          // namespace for the UI assembly's name. ValidationTenant in
          // lanleRa.PelroTec.Engine, with a UI assembly named Ui, becomes
          // Ui.FormValidationTenant. Replace changes every occurrence of each part within the full
          // name.
          string uiTypeName = this.GetType().FullName.Replace(this.GetType().Name, "Form" + this.GetType().Name).Replace(engineNamespace, uiNamespace);

          // Returns null when the UI assembly has no such type, and the next call then throws
          // NullReferenceException.
          Type formType = uiAssembly.GetType(uiTypeName);

          // The form needs a public constructor that takes the map's runtime type and then the
          // tenant's runtime type. The result is null if the built object is not a Form.
          return
            formType.
              GetConstructor(new Type[] { map.GetType(), this.GetType() }).
              Invoke(new object[] { map, this }) as Form;
      }

      /// <summary>
      /// This is the tenant-specific database name if any
      /// </summary>
      public virtual string TenantRuntimeDatabase
      {
        get
        {
          // Empty in the base class; a subclass overrides it when it has its own database.
          return string.Empty;
        }
      }

        public override bool Equals(object obj)
        {
            bool returnValue = false;

            if (obj != null)
            {
                TenantBase tenant = obj as TenantBase;
                if (tenant != null)
                {
                    // The null-conditional ToUpper makes two null server names compare equal. The
                    // concrete type is not compared, so tenants of different classes with the same
                    // names are equal.
                    returnValue = (this.ServerName?.ToUpper() == tenant.ServerName?.ToUpper() && this.TechnicalName == tenant.TechnicalName);
                }
            }

            return returnValue;
        }

        public override int GetHashCode()
        {
            return (this.ServerName?.ToUpper() + "|"+ this.TechnicalName).GetHashCode();
        }

    }
}
