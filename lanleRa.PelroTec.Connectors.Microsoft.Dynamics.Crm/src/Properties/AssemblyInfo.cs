/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm")]
[assembly: ConnectorSettings("Microsoft Dynamics CRM 4 Connector", true, "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.Entities", "")]
[assembly: Guid("8d2b6f4e-1c73-4a95-b0e8-5f3a9c27d614")]
