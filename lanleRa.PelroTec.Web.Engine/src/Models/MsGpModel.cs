/*
 * Holds the forms for an MsGp connection, its data sources and its destination. Change and
 * real-time sources derive from MsGpDataSourceModel. The extender sources form a parallel
 * hierarchy under MsGpExtenderDataSourceModel that has no CompanyId. MsGpDestinationModel keeps
 * web service fields and push queue fields in one class.
 */
using System.Web;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MsGpCompanyModel
    {
        public string Name;
        public string Id;
    }

    /// <summary>
    /// Holds one tenant row with server, name and company id. UserAdded and Selected are
    /// independent flags on the row.
    /// </summary>
    public class MsGpTenantModel
    {
        public string ServerName;
        public string Name;
        public string CompanyId;
        public bool UserAdded;
        public bool Selected;
    }

    public class MsGpConnectionModel
    {
        public string ConnectionId;
        public string ConnectionName;
        public string GpVersion;
        public string Server;
        public string DynamicsDb;
        public string Username;
        public string Password;
        public MsGpCompanyModel[] Companies;
        public string CompanyName;
    }

    public class MsGpDataSourceModel
    {
        public MsGpConnectionModel Connection;
        public string QueryText;
        public string CompanyId;
    }

    public class MsGpChangeDataSourceModel : MsGpDataSourceModel
    {
        public bool Enabled;
        public bool ForCreate;
        public bool ForUpdate;
        public bool ForDelete;
        public string FilterFields;
    }

    public class MsGpRealTimeDataSourceModel : MsGpDataSourceModel
    {
        public bool Registered;
        public string FilterFields;
    }

    /// <summary>
    /// Does not inherit MsGpDataSourceModel, so it has no CompanyId. Each extender choice is kept
    /// as a value plus a display name: ExtenderType with ExtenderTypeName, and ExtenderId with
    /// ExtenderIdName.
    /// </summary>
    public class MsGpExtenderDataSourceModel
    {
        public MsGpConnectionModel Connection;
        public string QueryText;
        public string ExtenderType;
        public string ExtenderTypeName;
        public string ExtenderId;
        public string ExtenderIdName;
    }

    public class MsGpExtenderChangeDataSourceModel : MsGpExtenderDataSourceModel
    {
        public bool Enabled;
        public bool ForCreate;
        public bool ForUpdate;
        public bool ForDelete;
    }

    public class MsGpExtenderRealTimeDataSourceModel : MsGpExtenderDataSourceModel
    {
        public bool Registered;
    }

    public class MsGpNodeModel
    {
        public string objectId;
        public string objectName;
    }

    public class MsGpDestinationModel
    {
        //// Web service
        public string Method;
        public string DisplayName;
        public MsGpTenantModel[] Tenants;

        //// Push queue
        public string GroupNumber;
        public string GroupName;
        public string NodeTypeId;
        public string NodeTypeName;
        public string Path;
        public string QueuePath;
    }
}
