/*
 * Builds the model for a GP web-service data source, copying its endpoint, category, company and
 * filter settings. Its parameter list is converted into parameter models, one per source
 * parameter. Unlike the other bulk models it sets no GP instance model, and leaves the current
 * instance as an empty string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract(Namespace = "")]
    public class MsGpServiceDataSourceModel : lanleRa.PelroTec.Engine.Online.BulkDataSourceBaseModel
    {

        public string SbaSetupName { get; set; }
        public string Product { get; set; }
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string Category3 { get; set; }
        public string Category4 { get; set; }
        public string Method { get; set; }
        public string UriTemplate { get; set; }
        public string ActionUrl { get; set; }
        public string CompanyName { get; set; }
        public string Filter { get; set; }
        public bool FilterEnabled { get; set; }
        public List<MsGpServiceDataSourceParameterModel> Parameters { get; set; }

        public MsGpServiceDataSourceModel(MsGpServiceDataSource source) : base(source)
        {
            // No connector instance is copied here; the current instance is set to an empty string
            // instead of a GP instance model.
            this.CurrentInstance = string.Empty;
            this.MapId = source.Map.Id;

            this.SbaSetupName = source.SbaSetupName;
            this.Product = source.Product;
            this.Category1 = source.Category1;
            this.Category2 = source.Category2;
            this.Category3 = source.Category3;
            this.Category4 = source.Category4;
            this.Method = source.Method;
            this.UriTemplate = source.UriTemplate;
            this.ActionUrl = source.ActionUrl;
            this.CompanyName = source.CompanyName;
            this.Filter = source.Filter;
            this.FilterEnabled = source.FilterEnabled;
            // A fresh list is built each time, so a source with no parameters gives an empty list,
            // not null. Parameters keep the order in which the source enumerates them.
            // SequenceNumber is copied unchanged and is not used to sort.
            this.Parameters = new List<MsGpServiceDataSourceParameterModel>();
            foreach (MsGpServiceDataSourceParameter p in source.Parameters)
            {
                this.Parameters.Add(new MsGpServiceDataSourceParameterModel(p));
            }
        }
    }

    [DataContract(Namespace = "")]
    public class MsGpServiceDataSourceParameterModel
    {
        public string Id { get; set; }
        public string ParameterName { get; set; }
        public string ParameterType { get; set; }
        public string ParameterValue { get; set; }
        public int SequenceNumber { get; set; }

        public MsGpServiceDataSourceParameterModel(MsGpServiceDataSourceParameter param)
        {
            // The id goes out as text through ToString, whatever type the entity uses for it.
            this.Id = param.Id.ToString();
            this.ParameterName = param.ParameterName;
            this.ParameterType = param.ParameterType;
            this.ParameterValue = param.ParameterValue;
            this.SequenceNumber = param.SequenceNumber;
        }
    }

}
