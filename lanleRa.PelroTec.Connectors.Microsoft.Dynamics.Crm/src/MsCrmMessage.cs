/*
 * Plain data carrier with no logic. It bundles a DynamicEntity, a FilterExpression, update and
 * delete flags, an update key and a number. Its two lists start empty, so callers can add to them
 * without a null check.
 */
using System.Collections.Generic;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class MsCrmMessage
    {
        public FilterExpression Filter;
        public DynamicEntity Entity;
        public bool UpdateIfExists;
        public bool ForDelete;
        public string UpdateKey;
        public int Number;
        public List<MsCrmEntityLookupColumn> LateBoundLookups = new List<MsCrmEntityLookupColumn>();
        public List<MsCrmMessageKeyName> KeyNames = new List<MsCrmMessageKeyName>();
    }

    public class MsCrmMessageKeyName
    {
        public string KeyName;
        public string KeyType;
    }
}
