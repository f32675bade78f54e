/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.NAV.Odata")]
[assembly: ConnectorSettings("PelroTec NAV OData Connector", true, "lanleRa.PelroTec.Connectors.NAV.Odata.Entities", "")]
[assembly: Guid("c04d325c-12a4-4b79-9dc8-5eb769839aed")]
