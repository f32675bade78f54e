/*
 * Describes one data source type found by Connector.LoadDataSources and builds new instances of
 * that type on request. Every field is set once by the constructor and exposed read-only, so an
 * entry cannot change after the scan.
 */
using System;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Class used to store key / value pair information of a connector data source
    /// </summary>
    public class ConnectorDataSource
    {
        private string _name;
        private Type _type;
        /// <summary>
        /// Filled from the attribute's AllowModifyTenant flag.
        /// </summary>
        private bool _allowAmendTenant;
        private string _img;

        /// <summary>
        /// Display name given to the data source
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Type associated to the data source display name
        /// </summary>
        public Type Type
        {
            get { return _type; }
        }
        /// <summary>
        /// Get web Icon
        /// </summary>
        public string WebUiIcon
        {
            get { return _img; }
        }

        /// <summary>
        /// Whether to allow the data source to be modified when in setup with tenant info
        /// </summary>
        public bool AllowAmendTenant
        {
            get { return _allowAmendTenant; }
        }

        /// <summary>
        /// Constructor to set the display name and type to the connector data source
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="allowAmendTenant"></param>
        /// <param name="img"></param>
        public ConnectorDataSource(string name, Type type, bool allowAmendTenant, string img)
        {
            _name = name;
            _type = type;
            _allowAmendTenant = allowAmendTenant;
            _img = img;
        }

        public DataSourceBase CreateInstance()
        {
            // Needs a public parameterless constructor; otherwise GetConstructor returns null and
            // NullReferenceException follows. The as cast returns null when the type does not
            // derive from DataSourceBase.
            return _type.GetConstructor(Type.EmptyTypes).Invoke(null) as DataSourceBase;
        }

        public DataSourceBase CreateInstance(string map)
        {
            // Builds exactly the same object as the parameterless overload.
            return _type.GetConstructor(Type.EmptyTypes).Invoke(null) as DataSourceBase;
        }
    }
}
