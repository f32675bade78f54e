/*
 * Written for the build (RestDataSource.GetDataSourceJson serializes it): serializable model of a
 * REST data source that keeps the names of its provider, group and method beyond the base model's
 * copy.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.REST.Online
{
    [DataContract(Namespace = "")]
    public class RestDataSourceModel : BulkDataSourceBaseModel
    {
        public RestDataSourceModel(RestDataSource source) : base(source)
        {
            ProviderName = source.ProviderName;
            GroupName = source.GroupName;
            MethodName = source.MethodName;
        }

        public string ProviderName { get; set; }
        public string GroupName { get; set; }
        public string MethodName { get; set; }
    }
}
