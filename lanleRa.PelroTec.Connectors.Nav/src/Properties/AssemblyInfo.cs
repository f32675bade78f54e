/*
 * Written for the build: the assembly attributes Connector.Get reads to load this part as a
 * connector (friendly name, shown in the UI, entity namespace, image) and its connector id.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

[assembly: AssemblyTitle("lanleRa.PelroTec.Connectors.Nav")]
[assembly: ConnectorSettings("PelroTec Microsoft Dynamics NAV Connector", true, "lanleRa.PelroTec.Connectors.Nav.Entities", "")]
[assembly: Guid("35a3fa2a-bb0d-44f8-a46d-887ce545125b")]
