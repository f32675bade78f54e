/*
 * Links one named bulk data source into a parent MultiDataSource. The parent uses its Name as the
 * temp table name in BuildData and as the table name in the query designer.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    public class MultiDataSourceItem : EntityBase
    {
        private Guid _id;
        private string _name;
        private BulkDataSourceBase _linkedDataSource;
        private MultiDataSource _multiDataSource;

        
        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public BulkDataSourceBase LinkedDataSource
        {
            get { return _linkedDataSource; }
            set { _linkedDataSource = value; }
        }

        [DataMember]
        public MultiDataSource MultiDataSource
        {
            get { return _multiDataSource; }
            set { _multiDataSource = value; }
        }

        public string DataSourceType
        {
            // Empty until a linked source is assigned.
            get { return _linkedDataSource != null ? _linkedDataSource.GetEntityFriendlyName() : string.Empty; }
        }

        public MultiDataSourceItem()
        {    
        }

        public MultiDataSourceItem(MultiDataSource multiDataSource)
        {
            _multiDataSource = multiDataSource;
        }

        public override void HandleDerivedSetup()
        {
            // Only the name is reset; Id, the linked source and the parent keep their values.
            _name = string.Empty;
        }

        public override bool CheckRequired()
        {
            // Complete only when a non-empty name, a linked source and a parent MultiDataSource
            // are all set.
            return !(string.IsNullOrEmpty(_name) || _linkedDataSource == null || _multiDataSource == null);
        }
    }
}
