/*
 * Holds a Newtonsoft JSON object in a private field with no shown accessor.
 */
using Newtonsoft.Json.Linq;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class DynamicRestNode
    {
        private JObject _json;
    }
}
