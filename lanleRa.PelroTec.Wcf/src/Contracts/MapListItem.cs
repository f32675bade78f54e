/*
 * Identifies a map by id and description for WCF lists. DataContractSerializer fills these
 * properties without running the constructor.
 */
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [DataContract]
    public class MapListItem
    {
        [DataMember]
        public string MapId { get; set; }
        [DataMember]
        public string MapDescription { get; set; }

        public MapListItem(string id, string desc)
        {
            this.MapId = id;
            this.MapDescription = desc;
        }
    }
}
