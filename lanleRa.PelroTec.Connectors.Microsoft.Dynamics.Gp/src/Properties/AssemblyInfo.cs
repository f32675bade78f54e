/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp")]
[assembly: ConnectorSettings("PelroTec Dynamics GP Connector", true, "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities", "")]
[assembly: Guid("0d2a0f33-d786-4fe6-a647-c713997e8c2e")]
