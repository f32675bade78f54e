/*
 * Written for the build: the SignalR hub that RunMapHelper relays a map run's events through
 * (onRunStart, onRunProgress, onEndRun, ... are called on the client whose connection id the page
 * posts as HubClientId). The client methods are dynamic, so the hub declares no members.
 */
using Microsoft.AspNet.SignalR;

namespace lanleRa.PelroTec.Web.Hubs
{
    public class RunMapHub : Hub
    {
    }
}
