/*
 * Records that a map uses a web-service destination, along with its position among that service's
 * links. WebDestinationDataSource creates these on save, matching MapId to the map's Id. It
 * renumbers Sequence when a link is removed, so the numbers run from 0 to count minus one.
 */
using lanleRa.PelroTec.Engine;
namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// .NET Class for keeping track of the maps that use a particular WsService.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class WebDestinationDataSourceMapLink : EntityBase
    {
        #region Variable Declarations

        private System.Guid _id;
        private string _mapId;
        private int _sequence;
        /// <summary>
        /// Back-reference to the service whose ChildMaps list holds this link.
        /// </summary>
        private WsService _wsService;

        #endregion

        #region Objects/Enums

        [System.Runtime.Serialization.DataMember]
        public System.Guid Id { get { return _id; } set { _id = value; } }
        [System.Runtime.Serialization.DataMember]
        public string MapId { get { return _mapId; } set { _mapId = value; } }
        [System.Runtime.Serialization.DataMember]
        public int Sequence { get { return _sequence; } set { _sequence = value; } }
        [System.Runtime.Serialization.DataMember]
        public WsService WsService { get { return _wsService; } set { _wsService = value; } }

        #endregion

        #region Overrides

        /// <summary>
        /// New links start with an empty map id and sequence 0.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _mapId = string.Empty;
            _sequence = 0;
        }

        /// <summary>
        /// Check if the required fields are setup to save the object.
        /// </summary>
        /// <returns>True or False if ready to save.</returns>
        public override bool CheckRequired()
        {
            // Always ready to save; no field is checked.
            return true;
        }

        #endregion
    }
}
