/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.Xero")]
[assembly: ConnectorSettings("PelroTec Xero Connector", true, "lanleRa.PelroTec.Connectors.Xero.Entities", "")]
[assembly: Guid("95bc6fd2-258e-4388-abff-aee92c03a0ed")]
