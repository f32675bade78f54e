/*
 * Defines a relationship column for a CRM destination map. It holds a relationship name and an
 * entity name, and when evaluated it returns the relationship name as its value. It also records
 * that value in the row's shared processing values under the column's own name, so other columns
 * can read it.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// The image index 10, icon class and URL here repeat ImageIndex, GetColumnImageClass and
    /// GetColumnUrl below.
    /// </summary>
    [Serializable, DataContract, Column("Relationship", true, 10, "fa fa-table", "../../MsCrm/MsCrmRelationshipColumn")]
    public class MsCrm2011RelationshipColumn : ColumnBase
    {
        private string _relationshipName;
        private string _entity;

        [DataMember]
        public string RelationshipName
        {
            get { return _relationshipName; }
            set { _relationshipName = value; }
        }

        [DataMember]
        public string EntityName
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public MsCrm2011RelationshipColumn(Map map) :
            base(map)
        { }
        public MsCrm2011RelationshipColumn() :
            base()
        { }

        /// <summary>
        /// Both the relationship name and the entity name must be non-empty before the base checks
        /// are applied.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_relationshipName) || string.IsNullOrEmpty(_entity))
            {
                return false;
            }

            return base.CheckRequired();
        }

        public override bool AllowGroupBy
        {
            get
            {
                return false;
            }
        }

        public override int ImageIndex
        {
            get { return 10; }
        }

        public override string GetColumnUrl()
        {
            return "../../MsCrm/MsCrmRelationshipColumn/" + Id;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        /// <summary>
        /// The copy gets the name and both settings but no Map.
        /// </summary>
        public override ColumnBase CopyColumn()
        {
            return new MsCrm2011RelationshipColumn()
            {
                Name = Name,
                RelationshipName = RelationshipName,
                EntityName = EntityName
            };
        }
        /// <summary>
        /// Ignores the data row: the value is always the configured relationship name. The first
        /// evaluation for a row records it; later ones find the key already present and skip the
        /// add. For example, Name "Rel" stores ("Rel", RelationshipName) once.
        /// </summary>
        public override object GetColumnValue(MapLineParameter parameter, System.Data.DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            try
            {
                if (processingValues.All(t => t.Key != Name))
                {
                    processingValues.Add(new KeyValuePair<string, object>(Name, RelationshipName));
                }

                return RelationshipName;
            }
            catch (Exception ex)
            {
                // Any failure while recording the value is rewrapped with the parameter name and
                // the inner message.
                throw new Exception(string.Format("Failed to set column {0} to a column set column : {1}", parameter.Name, ex.Message));
            }
        }

        public override void ValidateImportColumn()
        {
            // nothing to do here
        }

        /// <summary>
        /// The column reads no other columns, so it can never be out of order.
        /// </summary>
        public override string ValidateColumnOrder()
        {
            return string.Empty;
        }

        /// <summary>
        /// Starts with both names empty, so CheckRequired fails until both are set.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _entity = string.Empty;
            _relationshipName = string.Empty;

            base.HandleDerivedSetup();
        }
        
    }
}
