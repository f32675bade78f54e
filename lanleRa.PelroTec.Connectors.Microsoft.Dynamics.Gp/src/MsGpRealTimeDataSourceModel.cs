/*
 * Builds models for GP real-time data sources, both table based and extender based, copying
 * product, series, table and database settings onto the shared real-time base model. The
 * table-based model also turns its registered companies into a generic list of items.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract(Namespace = "")]
    public class MsGpRealTimeDataSourceModel : lanleRa.PelroTec.Engine.Online.RealTimeDataSourceBaseModel
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public int Series { get; set; }
        public string SeriesName { get; set; }
        public string TablePhysicalName { get; set; }
        public string DynamicsDb { get; set; }
        public GenericList RegisteredCompanies { get; set; }

        public MsGpRealTimeDataSourceModel(MsGpRealTimeDataSource source) : base(source)
        {
            this.ProductId = source.ProductID;
            this.ProductName = source.ProductName;
            this.Series = source.Series;
            this.SeriesName = source.SeriesName;
            this.TablePhysicalName = source.TablePhysicalName;
            this.DynamicsDb = source.CurrentDynamicsDB;

            // A new list is always created, so a source with no registered companies yields an
            // empty list. Items keep the source's order, and each is built from the company name
            // followed by the company id.
            this.RegisteredCompanies = new GenericList();
            foreach (Entities.MsGpRealTimeRegisterCompany company in source.RegisteredCompanies)
            {
                this.RegisteredCompanies.Items.Add(new lanleRa.PelroTec.Engine.Online.GenericListItem(company.CompanyName, company.CompanyId));
            }
        }
    }


    [DataContract(Namespace = "")]
    public class ExtenderRealTimeDataSourceModel : lanleRa.PelroTec.Engine.Online.RealTimeDataSourceBaseModel
    {
        public string CompanyId { get; set; }
        public string DynamicsDb { get; set; }
        public string CompanyName { get; set; }
        public int ExtenderType { get; set; }
        public string ExtenderTypeName { get; set; }
        public string ExtenderId { get; set; }
        public string TablePhysicalName { get; set; }

        /// <summary>
        /// The extender model holds a single company, as an id and a name, rather than a list of
        /// registered companies. It carries both the numeric extender type and its display name.
        /// </summary>
        public ExtenderRealTimeDataSourceModel(ExtenderRealTimeDataSource source)
            : base(source)
        {
            this.CompanyId = source.InterCompanyId;
            this.DynamicsDb = source.CurrentDynamicsDB;
            this.CompanyName = source.CompanyName;
            this.ExtenderType = source.ExtenderType;
            this.ExtenderTypeName = source.ExtenderTypeName;
            this.ExtenderId = source.ExtenderId;
            this.TablePhysicalName = source.TablePhysicalName;
        }
    }

}
