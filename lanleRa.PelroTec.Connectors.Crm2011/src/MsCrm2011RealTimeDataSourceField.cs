/*
 * Holds one field name of a real-time CRM data source as a child entity, with its own Guid id and
 * a reference back to its parent source. Only FieldName is a data member, so the id and the parent
 * are left out of data-contract serialization. The parent is set either by the constructor that
 * takes it, as ValidateImportDataSource does, or through the property. HandleDerivedSetup resets
 * the name to empty, and CheckRequired accepts a field only when it has both a parent and a
 * non-empty name.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [DataContract]
    public class MsCrm2011RealTimeDataSourceField : lanleRa.PelroTec.Engine.EntityBase
    {
        private System.Guid _id;
        private string _fieldName;
        private MsCrm2011RealTimeDataSource _source;

        /// <summary>
        /// The members are virtual because NHibernate needs that to build lazy-loading proxies for
        /// the entity.
        /// </summary>
        public virtual System.Guid Id 
        { 
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public virtual MsCrm2011RealTimeDataSource MsCrm2011RealTimeDataSource
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Create new null instance of Microsoft CRM 2011 Real-Time Data source field.
        /// </summary>
        public MsCrm2011RealTimeDataSourceField() { }
        /// <summary>
        /// Create new instance of Microsoft CRM 2011 Real-Time Data source field with parent.
        /// </summary>
        /// <param name="source">Microsoft CRM 2011 Real-Time Data source</param>
        public MsCrm2011RealTimeDataSourceField(MsCrm2011RealTimeDataSource source)
        {
            _source = source;
        }

        /// <summary>
        /// Initializes new instance with default property values.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _fieldName = string.Empty;
        }

        /// <summary>
        /// Indicates whether instance contains valid values for creation.
        /// </summary>
        /// <returns>True if instance valid for creation</returns>
        public override bool CheckRequired()
        {
            // For example, a field made with the parameterless constructor fails until its parent
            // is assigned, and a null or empty name fails even when a parent is set.
            return _source != null && !string.IsNullOrEmpty(_fieldName);
        }
    }
}
