/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.Generic")]
[assembly: ConnectorSettings("PelroTec Generic Connector", true, "lanleRa.PelroTec.Connectors.Generic.Entities", "")]
[assembly: Guid("6ef0520c-ec5d-4d3b-a8d4-10beaec40802")]
