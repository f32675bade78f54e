/*
 * Two public string fields, both null until set, with no validation or behavior.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class MsCrm2011MessageKeyName
    {
        public string KeyName;
        public string KeyType;
    }
}
