/*
 * Written for the build: a map that ImportHelper could not load, with its data source and
 * destination types and whether their connectors are set up here.
 */
namespace lanleRa.PelroTec.Engine
{
    public class InvalidDeserialiseObjects
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string DataSourceType { get; set; }
        public string DataSourceConnectorNiceName { get; set; }
        public bool IsDataSourceConnectorSetup { get; set; }
        public string DestinationType { get; set; }
        public string DestinationConnectorNiceName { get; set; }
        public bool IsDestinationConnectorSetup { get; set; }
    }
}
