/*
 * Turns stored Dynamics GP bulk data sources (query, extender, SmartList and SmartView) into flat
 * models for the online service. Each constructor first lets the shared base copy the common
 * settings. It then replaces the current instance with a GP instance model, takes the map id and
 * adds its own source-specific values. Every constructor reads source.Map.Id, so a source with no
 * map throws a NullReferenceException.
 */
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract(Namespace="")]
    public class MsGpQueryDataSourceModel : lanleRa.PelroTec.Engine.Online.BulkDataSourceBaseModel
    {
        public string DynamicsDb { get; set; }

        /// <summary>
        /// The base constructor runs before these assignments, so the values set here for
        /// CurrentInstance and MapId override any the base set.
        /// </summary>
        public MsGpQueryDataSourceModel(MsGPQueryDataSource source) : base(source)
        {
            this.CurrentInstance = new Online.Models.MsGpInstanceModel(source.ConnectorInstance);
            this.MapId = source.Map.Id;
            this.DynamicsDb = source.CurrentDynamicsDB;
        }
    }

    [DataContract(Namespace = "")]
    public class ExtenderBulkDataSourceModel : lanleRa.PelroTec.Engine.Online.BulkDataSourceBaseModel
    {
        public string DynamicsDb { get; set; }
        public string ExtenderType { get; set; }
        public string ExtenderId { get; set; }

        public ExtenderBulkDataSourceModel(ExtenderBulkDataSource source) : base(source)
        {
            this.CurrentInstance = new Online.Models.MsGpInstanceModel(source.ConnectorInstance);
            this.MapId = source.Map.Id;
            this.DynamicsDb = source.CurrentDynamicsDB;
            // The extender type is sent as text from its ToString result. The change and real-time
            // extender models carry it as an int instead.
            this.ExtenderType = source.ExtenderType.ToString();
            this.ExtenderId = source.ExtenderId;
        }
    }

    [DataContract(Namespace = "")]
    public class SmartListDataSourceModel : lanleRa.PelroTec.Engine.Online.BulkDataSourceBaseModel
    {
        public int SmartListNumber { get; set; }
        public string SmartListName { get; set; }
        public string SmartListFavoriteName { get; set; }

        public SmartListDataSourceModel(SmartListDataSource source) : base(source)
        {
            this.CurrentInstance = new Online.Models.MsGpInstanceModel(source.ConnectorInstance);
            this.MapId = source.Map.Id;

            // SmartList sources carry no Dynamics database name. The list is identified by its
            // number, name and favorite name.
            this.SmartListNumber = source.SmartListNumber;
            this.SmartListName = source.SmartListName;
            this.SmartListFavoriteName = source.SmartListFavoriteName;
        }
    }

    [DataContract(Namespace = "")]
    public class SmartViewDataSourceModel : lanleRa.PelroTec.Engine.Online.BulkDataSourceBaseModel
    {
        public string SmartListId { get; set; }
        public string GroupName { get; set; }
        public bool RefreshAfterRun { get; set; }
        public int DisplayIcon { get; set; }
        public bool LargeIcon { get; set; }

        /// <summary>
        /// SmartView sources are identified by SmartListId as a string rather than by a numeric
        /// SmartListNumber. They also carry display settings: group, icon, icon size and refresh
        /// after run.
        /// </summary>
        public SmartViewDataSourceModel(SmartViewDataSource source)
            : base(source)
        {
            this.CurrentInstance = new Online.Models.MsGpInstanceModel(source.ConnectorInstance);
            this.MapId = source.Map.Id;

            this.SmartListId = source.SmartListId;
            this.GroupName = source.GroupName;
            this.RefreshAfterRun = source.RefreshAfterRun;
            this.DisplayIcon = source.DisplayIcon;
            this.LargeIcon = source.LargeIcon;
        }
    }
}
