/*
 * Builds a CRM query ColumnSet from the comma-separated attribute names held on this column, with
 * EntityName and Attributes data-contract serialized alongside the column. At run time
 * GetColumnValue splits the attribute text and returns either an all-columns set or a set of just
 * the named attributes. A named set is also stored in the shared processing values under the
 * column's Name so later steps in the same run can read it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using Microsoft.Xrm.Sdk.Query;


namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [Serializable, DataContract, Column("Column Set", true, 8, "fa fa-table", "../../MsCrm/MsCrmColumnSetColumn")]
    public class MsCrm2011ColumnSetColumn : ColumnBase
    {
        // Attributes
        private string _entity;
        /// <summary>
        /// Comma-separated attribute names; empty entries between commas are dropped when the set
        /// is built.
        /// </summary>
        private string _attributes;

        // Constructor
        public MsCrm2011ColumnSetColumn(Map map) : base(map)
        {

        }

        public MsCrm2011ColumnSetColumn()
        {

        }

        #region Properties

        [DataMember]
        public virtual string EntityName
        {
            get
            {
                return _entity;
            }
            set
            {
                _entity = value;
            }
        }

        [DataMember]
        public virtual string Attributes
        {
            get
            {
                return _attributes;
            }
            set
            {
                _attributes = value;
            }
        }
        #endregion

        public override void HandleDerivedSetup()
        {
            // Resetting to empty rather than null lets GetColumnValue split the text without
            // throwing, and an empty list then means all columns.
            _entity = string.Empty;
            _attributes = string.Empty;

            base.HandleDerivedSetup();
        }

        public override bool AllowGroupBy { get { return false; } }

        public override int ImageIndex
        {
            get { return 8; }
        }

        public override string GetColumnUrl()
        {
            return "../../MsCrm/MsCrmColumnSetColumn/" + Id;
        }

        /// <summary>
        /// Gets the colum image class.
        /// </summary>
        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        public override ColumnBase CopyColumn()
        {
            // Only the name, entity and attribute text are copied; the copy is built with the
            // parameterless constructor and so has no map.
            return new MsCrm2011ColumnSetColumn { Name = Name, EntityName = EntityName, Attributes = Attributes };
        }

        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer,
            IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            try
            {
                // Entries are not trimmed. For example "name,,accountid" gives two entries, "name,
                // accountid" keeps a leading space on the second, and "" gives none.
                string[] attributes = Attributes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                if (attributes.Length == 0)
                {
                    // The all-columns set is returned without being added to the processing
                    // values.
                    return new ColumnSet(true);
                }
                else
                {
                    ColumnSet col = new ColumnSet(false);
                    foreach (string s in attributes)
                    {
                        col.AddColumn(s);
                    }

                    // Set the original entity columnset attribute to the processing values
                    if (processingValues.All(t => t.Key != Name))
                    {
                        processingValues.Add(new KeyValuePair<string, object>(Name, col));
                    }

                    return col;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including null attribute text, is rethrown as a plain Exception
                // naming the parameter and carrying only the original message.
                throw new Exception(string.Format("Failed to set column {0} to a column set column : {1}",
                    parameter.Name, ex.Message));
            }
        }

        public override void ValidateImportColumn()
        {
        }

        public override string ValidateColumnOrder()
        {
            return string.Empty;
        }
    }
}
