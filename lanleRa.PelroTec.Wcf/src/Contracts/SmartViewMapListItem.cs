/*
 * Adds display settings to a map list entry: group name, icon index, a large-icon flag and whether
 * to refresh after a run. The constructor passes the id and description to the base class, and the
 * serialized form includes those inherited members.
 */
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [DataContract]
    public class SmartViewMapListItem : MapListItem
    {
        [DataMember]
        public string GroupName { get; set; }
        [DataMember]
        public int IconIndex { get; set; }
        [DataMember]
        public bool LargeIcon { get; set; }
        [DataMember]
        public bool RefreshAfterRun { get; set; }

        public SmartViewMapListItem(string id, string desc, string group, int index, bool large, bool refresh)
            : base(id, desc)
        {
            GroupName = group;
            IconIndex = index;
            LargeIcon = large;
            RefreshAfterRun = refresh;
        }
    }
}
