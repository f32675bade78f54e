/*
 * Builds models for GP change-tracking data sources, both table based and extender based, copying
 * database, company and product settings onto the shared change base model. In both, the table's
 * physical name becomes the base model's entity technical name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract(Namespace = "")]
    public class MsGpChangeDataSourceModel : lanleRa.PelroTec.Engine.Online.ChangeDataSourceBaseModel
    {
        public string DynamicsDb { get; set; }
        public string CompanyId { get; set; }
        public int ProductId { get; set; }
        public int Series { get; set; }
        public string FilterFields { get; set; }

        /// <summary>
        /// Computed on every read by splitting on commas, with no trimming and no removal of empty
        /// entries. "A, B" gives "A" and " B", an empty string gives one empty entry, and a null
        /// FilterFields throws.
        /// </summary>
        public List<string> FilterFieldList
        {
            get { return this.FilterFields.Split(new char[] { ',' }).ToList(); }
        }

        public MsGpChangeDataSourceModel(MsGPChangeDataSource source) : base(source)
        {
            this.DynamicsDb = source.CurrentDynamicsDB;
            this.CompanyId = source.InterCompanyId;
            this.ProductId = source.ProductID;
            this.Series = source.Series;
            this.EntityTechnicalName = source.TablePhysicalName;
            this.FilterFields = source.FilterFields;
        }

    }

    [DataContract(Namespace = "")]
    public class ExtenderChangeDataSourceModel : lanleRa.PelroTec.Engine.Online.ChangeDataSourceBaseModel
    {
        public string CompanyId { get; set; }
        public string DynamicsDb { get; set; }
        /// <summary>
        /// Kept as the raw int here, while the bulk extender model sends it as text.
        /// </summary>
        public int ExtenderType { get; set; }
        public string ExtenderId { get; set; }

        public ExtenderChangeDataSourceModel(ExtenderChangeDataSource source)
            : base(source)
        {
            this.CompanyId = source.InterCompanyId;
            this.DynamicsDb = source.CurrentDynamicsDB;
            this.ExtenderType = source.ExtenderType;
            this.ExtenderId = source.ExtenderId;
            this.EntityTechnicalName = source.TablePhysicalName;
        }
    }
}
