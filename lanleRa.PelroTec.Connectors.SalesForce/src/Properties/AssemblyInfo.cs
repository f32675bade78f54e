/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.SalesForce")]
[assembly: ConnectorSettings("PelroTec SalesForce Connector", true, "lanleRa.PelroTec.Connectors.SalesForce.Entities", "")]
[assembly: Guid("7d4b2e91-3a6c-4f08-b5d2-1e9c8a7f6b34")]
