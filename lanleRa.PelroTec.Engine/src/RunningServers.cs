/*
 * Keeps one record per machine and server type, holding the IP address and current version, so
 * each running component can register itself. CreateUpdateServerRecord looks up the record by
 * machine name and type, then either inserts a new one or refreshes the version.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace lanleRa.PelroTec.Engine
{
    public class RunningServers : EntityBase
    {
        public Guid Id { get; set; }
        public string ServerName { get; set; }
        public ServerTypes ServerType { get; set; }
        public string IpAddress { get; set; }
        public string CurrentVersion { get; set; }

        public override void HandleDerivedSetup()
        {
            ServerName = string.Empty;
            ServerType = ServerTypes.UserInterface;
            CurrentVersion = string.Empty;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Single quotes in the name are doubled for the query text, and a null name is searched as
        /// empty. The type is written as its enum name, for example WindowsService.
        /// </summary>
        public static RunningServers Get(string serverName, ServerTypes type)
        {
            return GetFirstByQuery<RunningServers>(string.Format("from RunningServers where ServerName = '{0}' and ServerType = '{1}'", (serverName ?? string.Empty).Replace("'", "''"), type));
        }

        public static string GetServerName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the first IPv4 address of this host. Returns an empty string when the host has
        /// none or the DNS lookup fails.
        /// </summary>
        public static string GetIpAddress()
        {
            try
            {
                IPHostEntry host;
                host = Dns.GetHostEntry(Dns.GetHostName());
                if (host.AddressList.Any(x => x.AddressFamily == AddressFamily.InterNetwork))
                {
                    return host.AddressList.First(x => x.AddressFamily == AddressFamily.InterNetwork).ToString();
                }

            }
            catch
            {

                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// An existing record only gets its version refreshed; its IP address stays as it was first
        /// recorded.
        /// </summary>
        public static void CreateUpdateServerRecord(ServerTypes type)
        {
            var server = Get(Environment.MachineName, type);

            if (server == null)
            {
                server = new RunningServers
                {
                    ServerName = Environment.MachineName,
                    ServerType = type,
                    CurrentVersion = Setup.Instance.ScUpgradeVersion,
                    IpAddress = GetIpAddress()
                };
                server.Save();
            }
            else
            {
                server.CurrentVersion = Setup.Instance.ScUpgradeVersion;
                server.Save();
            }
        }


        public enum ServerTypes
        {
            UserInterface,
            WindowsService,
            WebService,
            WcfRestService,
            ScService,
            RealTimeService
        }
    }
}
