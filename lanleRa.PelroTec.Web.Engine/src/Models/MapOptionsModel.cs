/*
 * Carries a map's editable options as plain fields with no logic: identity, owner and group, the
 * two no-data outcome flags, the logging switches and a script option flag. IntegrationGroups
 * holds key/value pairs beside the single IntegrationGroup string.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapOptionsModel
    {
        public string MapId;
        public string MapDescription;
        public bool AllowAnyone;
        public string Owner;
        public string IntegrationGroup;

        public bool NoDataFail;
        public bool NoDataSuccess;

        public bool LogErrors;
        public bool LogErrorSource;
        public bool LogSuccess;
        public bool LogXml;
        public bool ScriptOptionVB;
        
        public bool LogScheduled;
        public bool LogWebService;

        public List<KeyValuePair<string, string>> IntegrationGroups;
    }
}
