/*
 * Holds the forms for an MsCrm connection and its data sources. The change and real-time models
 * inherit connection, query and organization fields from MsCrmDataSourceModel and add their own
 * switches. The three destination classes carry no fields.
 */
using System.Web;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MsCrmOrganizationModel
    {
        public string Name;
        public string Id;
    }

    /// <summary>
    /// UseSsl is kept as a string, not a bool. Organizations lists the organizations, and
    /// Organization holds a single value.
    /// </summary>
    public class MsCrmConnectionModel
    {
        public string ConnectionId;
        public string ConnectionName;
        public string ServerAndPort;
        public string AuthenticationType;
        public string UseSsl;
        public string Username;
        public string Password;
        public string Domain;
        public MsCrmOrganizationModel[] Organizations;
        public string Organization;
    }

    public class MsCrmDataSourceModel
    {
        public MsCrmConnectionModel Connection;
        public bool OptionSetsAsStrings;
        public string QueryText;
        public string OrganizationId;
    }

    public class MsCrmChangeDataSourceModel : MsCrmDataSourceModel
    {
        public bool Enabled;
        public bool ForCreate;
        public bool ForUpdate;
        public bool ForDelete;
        public string FilterFields;
        public bool ManagedChange;
    }

    public class MsCrmRealTimeDataSourceModel : MsCrmDataSourceModel
    {
        public bool Registered;
        public string FilterFields;
        public string FetchXml;
    }

    public class MsCrmFileDestinationModel
    {
    }

    public class MsCrmServiceDestinationModel
    {
    }

    public class MsCrmBulkDestinationModel
    {
    }
}
