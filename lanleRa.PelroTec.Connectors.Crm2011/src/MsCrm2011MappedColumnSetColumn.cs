/*
 * Defines a mapping column that turns its comma-separated Attributes string into a CRM query
 * ColumnSet when a map line is evaluated. SourceEntity, TargetEntity and Attributes are
 * data-contract properties that setup resets to empty and CopyColumn duplicates. GetColumnValue
 * splits Attributes and returns an all-columns set when nothing remains. Otherwise it builds an
 * explicit set and records it once in the shared processing values under the column's Name.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using Microsoft.Xrm.Sdk.Query;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// The Column attribute carries the same image index, icon class and URL path that ImageIndex,
    /// GetColumnImageClass and GetColumnUrl return below.
    /// </summary>
    [Serializable]
    [DataContract]
    [Column("Mapped Column Set", true, (int)MsCrm2011ImageIndexEnum.MappedColumnSet, "fa fa-table", "../../MsCrm/MsCrmMappedColumnSetColumn")]
    public class MsCrm2011MappedColumnSetColumn : ColumnBase
    {
        #region Instance Variables

        #region source

        string _source;
        [DataMember]
        public virtual string SourceEntity
        {
            get { return _source; }
            set { _source = value; }
        }

        #endregion source

        #region target

        string _target;
        [DataMember]
        public virtual string TargetEntity
        {
            get { return _target; }
            set { _target = value; }
        }

        #endregion target

        #region attributes

        string _attributes;
        [DataMember]
        public virtual string Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        #endregion attributes

        #endregion Instance Variables

        #region constructors

        public MsCrm2011MappedColumnSetColumn(Map map) :
            base(map)
        {
        }

        public MsCrm2011MappedColumnSetColumn()
        {
        }

        public override void HandleDerivedSetup()
        {
            _source = string.Empty;
            _target = string.Empty;
            // With all three empty, a freshly set-up column yields an all-columns set from
            // GetColumnValue.
            _attributes = string.Empty;
            base.HandleDerivedSetup();
        }

        #endregion constructors

        #region Methods

        public override bool AllowGroupBy => false;

        public override int ImageIndex => (int)MsCrm2011ImageIndexEnum.MappedColumnSet;

        public override string GetColumnUrl() => "../../MsCrm/MsCrmMappedColumnSetColumn/" + Id;

        public override string GetColumnImageClass() => "fa fa-table";

        /// <summary>
        /// Copies Name and the three properties into a new instance; Id is not copied.
        /// </summary>
        public override ColumnBase CopyColumn() => new MsCrm2011MappedColumnSetColumn
        {
            Name = Name,
            SourceEntity = SourceEntity,
            TargetEntity = TargetEntity,
            Attributes = Attributes
        };

        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            try
            {
                // Empty entries are dropped, but names are not trimmed: "name,,accountid" gives
                // two columns, while "name, accountid" keeps the leading space in " accountid".
                var attributes = Attributes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                if (attributes.Length == 0)
                {
                    // This branch returns before the shared processing values are touched, so
                    // nothing is recorded under Name.
                    return new ColumnSet(true);
                }

                var attributeSet = new ColumnSet();

                foreach (var attrib in attributes)
                {
                    attributeSet.AddColumn(attrib);
                }
                // Only the first set stored under Name is kept; later calls still return their own
                // freshly built set.
                if (processingValues.All(t => t.Key != Name))
                {
                    processingValues.Add(new KeyValuePair<string, object>(Name, attributeSet));
                }
                return attributeSet;
            }
            catch (Exception e)
            {
                // Any failure, including a null Attributes, is rethrown with the parameter's name
                // and only the original message.
                throw new Exception($"Failed to set column {parameter.Name} to a column set column : {e.Message}");
            }
        }

        public override void ValidateImportColumn() { }

        public override string ValidateColumnOrder() => string.Empty;

        #endregion Methods
    }
}
