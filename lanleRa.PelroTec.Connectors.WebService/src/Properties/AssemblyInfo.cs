/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.WebService")]
[assembly: ConnectorSettings("PelroTec Web Service Connector", true, "lanleRa.PelroTec.Connectors.WebService.Entities", "")]
[assembly: Guid("5455e6b9-caf7-4191-a897-200978a4eb12")]
