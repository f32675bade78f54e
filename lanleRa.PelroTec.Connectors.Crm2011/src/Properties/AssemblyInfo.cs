/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.Crm2011")]
[assembly: ConnectorSettings("PelroTec Dynamics CRM 2011 Connector", true, "lanleRa.PelroTec.Connectors.Crm2011.Entities", "")]
[assembly: Guid("5b0e9a57-3f4c-4d0e-9a61-2c7e8f1d4b23")]
