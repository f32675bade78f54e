/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.REST")]
[assembly: ConnectorSettings("PelroTec REST Connector", true, "lanleRa.PelroTec.Connectors.REST.Entities", "")]
[assembly: Guid("3c1f6d2a-8e47-4b9a-9d15-7a2e5c0b4f83")]
