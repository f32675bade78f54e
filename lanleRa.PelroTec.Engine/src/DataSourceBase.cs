/*
 * Abstract root of every data source. It declares what subclasses implement: building data,
 * previews and schemas, validating and rewriting queries, reporting tenants, and exchanging JSON.
 * It also holds the persisted id, query text, preview count and connector instance name. The
 * connector is looked up on every access by runtime type name, and the instance by name or the
 * connector default. Static helpers create sources by reflection, and the UI helpers find setup,
 * log and web forms in a UI assembly by naming convention.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    [Serializable]
    public abstract class DataSourceBase : EntityBase, IDisposable
    {
        /// <summary>
        /// Tells HandleFinalization whether the source is being saved or deleted.
        /// </summary>
        public enum FinalizationEvent
        {
            Save,
            Delete,
            MapSave,
            AfterBatch,
            Saved = Save,
            Deleted = Delete,
            Success,
            Failure,
            MapDisable,
            References,
            ImportComplete,
            Export,
            ExportCancelled,
            SourceDefinitionUpdated,
            OnStart,
            OnStop
        }

        public abstract bool AllowModify { get; }
        public abstract bool AllowConnectionClose { get; }
        public abstract bool AllowLocal { get; }
        /// <summary>
        /// The Build methods report success as a bool and hand the table back through the out
        /// parameter.
        /// </summary>
        public abstract bool BuildData(out DataTable table);
        public abstract bool BuildDataPreview(out DataTable table);
        public abstract bool BuildSchema(out DataTable table, string queryString);
        public abstract void HandleRunComplete(DataTable data , DataTable errorTable);
        public abstract string QueryStringCustomLogic(string query);
        public abstract void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder);
        public abstract bool ValidateQueryString();
        public abstract string HandleDefaultQueryString();
        public abstract bool RequiredForModify();
        public abstract void ValidateImportDataSource(bool isImport);
        public abstract void ValidateExportDataSource();
        public abstract List<InvalidTenant> ValidateDataSource();
        public abstract IList<TenantBase> GetDataSourceTenants();
        public abstract string GetDataSourceDetails();
        public abstract string GetDataSourceJson();
        public abstract string GetDataSourceDetailUrl();
        public abstract void UpdateDataSourceJson(string source);
        public abstract void UpdateDataSourceTenants(IList<InvalidTenant> tenants);
        public abstract void UpdateDataSource(List<ImportMapping> mapping);
        public abstract void UpdateDataSource(InvalidImportObject invalidImportObject);
        public abstract void HandleFinalization(FinalizationEvent finalizationEvent);

        private string _queryText;
        private int _previewCount;
        private string _instanceName;
        private Guid _id;

        [DataMember]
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

        [DataMember]
        public virtual int PreviewCount
        {
            set { _previewCount = value; }
            get { return _previewCount; }
        }

        [DataMember]
        public virtual string QueryText
        {
            set
            {
                if (_queryText != value)
                {
                    _queryText = value;
                }
            }
            get { return _queryText; }
        }

        [DataMember]
        public virtual string InstanceName
        {
            get { return _instanceName; }
            set { _instanceName = value; }
        }

        /// <summary>
        /// Resolved on every read and not cached: the connector is found in the session factory's
        /// connector list by this object's full runtime type name.
        /// </summary>
        public Connector Connector
        {
            get
            {
                ConnectorFactory connectors = SessionFactory.GetConnectors();
                return connectors.FindConnector(GetType().ToString());
            }
        }

        /// <summary>
        /// A null or empty instance name falls back to the connector's default instance; otherwise
        /// the named instance is returned. Each read also re-resolves Connector.
        /// </summary>
        public ConnectorInstance ConnectorInstance
        {
            get
            {
                if (string.IsNullOrEmpty(_instanceName))
                {
                    return Connector.GetDefaultInstance();
                }

                return Connector.GetInstanceByName(_instanceName);

            }
        }

        #region Constructor

        public DataSourceBase()
            : base()
        { }

        #endregion

        #region Custom Data Retrieval Methods

        /// <summary>
        /// The Local variants wrap the abstract builders and, in this base, always report an empty
        /// error; subclasses override them to fill error.
        /// </summary>
        public virtual bool BuildDataPreviewLocal(out DataTable table, out string error)
        {
            error = string.Empty;
            return BuildDataPreview(out table);
        }
        public virtual bool BuildDataLocal(out DataTable table, out string error)
        {
            error = string.Empty;
            return BuildData(out table);
        }
        public virtual bool BuildSchemaLocal(out DataTable table, string queryString, out string error)
        {
            error = string.Empty;
            return BuildSchema(out table, queryString);
        }

        #endregion

        /// <summary>
        /// Add more business logic for derived classes for storage
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Resets to an empty query, no instance name (which selects the default instance) and
            // a zero preview count. Id is not reset.
            _queryText = string.Empty;
            _instanceName = string.Empty;
            _previewCount = 0;
        }

        /// <summary>
        /// The base returns a new empty list, so a source uses no global variables unless a
        /// subclass overrides this.
        /// </summary>
        public virtual IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            return new List<MapVariable>();
        }

        #region Static Methods

        /// <summary>
        /// The type needs a public constructor taking a Map, or GetConstructor returns null and
        /// Invoke throws. A type that is not a DataSourceBase gives null from the as cast.
        /// </summary>
        public static DataSourceBase CreateMapDataSource(Map map, Type type)
        {
            return type.GetConstructor(new[] { typeof(Map) }).Invoke(new object[] { map }) as DataSourceBase;
        }
        /// <summary>
        /// The type needs a public parameterless constructor.
        /// </summary>
        public static DataSourceBase CreateDataSource(Type type)
        {
            return type.GetConstructor(Type.EmptyTypes).Invoke(null) as DataSourceBase;
        }

        #endregion

        #region UI

        /// <summary>
        /// Builds the form type name in two steps: class name Foo becomes FormFoo, then the data
        /// source namespace is swapped for the UI assembly's simple name. So A.B.Foo with assembly
        /// Ui.X looks for Ui.X.FormFoo. The form needs a constructor taking exactly this runtime
        /// type and a bool.
        /// </summary>
        public virtual Form GetSetupUI(Assembly uiAssembly, bool allowCreateNew)
        {
            var dataSourceNamespace = GetType().Namespace;
            var uiAssemblyName = uiAssembly.GetName().Name;

            var maintenanceFormTypeName = GetType().FullName.Replace(GetType().Name, "Form" + GetType().Name).Replace(dataSourceNamespace, uiAssemblyName);
            var formType = uiAssembly.GetType(maintenanceFormTypeName);

            var constructorInfoObj = formType.GetConstructor(new[] { GetType(), typeof(bool) });
            return constructorInfoObj.Invoke(new object[] { this, allowCreateNew }) as Form;
        }

        /// <summary>
        /// Uses the same convention with a ViewLog suffix: A.B.Foo becomes Ui.X.FormFooViewLog,
        /// constructed with this data source only.
        /// </summary>
        public virtual Form GetLogUI(Assembly uiAssembly)
        {
            var dataSourceNamespace = GetType().Namespace;
            var uiAssemblyName = uiAssembly.GetName().Name;

            var maintenanceFormTypeName = GetType().FullName.Replace(GetType().Name, "Form" + GetType().Name + "ViewLog").Replace(dataSourceNamespace, uiAssemblyName);
            var formType = uiAssembly.GetType(maintenanceFormTypeName);

            var constructorInfoObj = formType.GetConstructor(new[] { GetType() });
            return constructorInfoObj.Invoke(new object[] { this }) as Form;
        }

        /// <summary>
        /// Builds a path rather than a form: A.B.Foo with assembly Ui.X gives
        /// /Connectors/Ui.X.dll/Ui.X.DataSources.Web.WebFormFoo.ascx. Nothing is loaded, so the
        /// path is returned whether or not such a control exists.
        /// </summary>
        public virtual string GetWebUI(Assembly uiAssembly, bool allowCreateNew)
        {
            var dataSourceNamespace = GetType().Namespace;
            var uiAssemblyName = uiAssembly.GetName().Name;

            var maintenanceFormTypeName = GetType().FullName.Replace(GetType().Name, "DataSources.Web.WebForm" + GetType().Name).Replace(dataSourceNamespace, uiAssemblyName);
            return "/Connectors/" + uiAssemblyName + ".dll/" + maintenanceFormTypeName + ".ascx";
            
        }

        #endregion

        /// <summary>
        /// The base has nothing to release; subclasses override this for their own resources.
        /// </summary>
        public virtual void Dispose()
        {
            
        }


    }
}
