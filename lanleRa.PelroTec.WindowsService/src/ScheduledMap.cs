/*
 * Holds one scheduled map's id, the thread running it, and its start time.
 */
using System;
using System.Threading;

namespace lanleRa.PelroTec.WindowsService
{
    public class ScheduledMap
    {
        public String MapId { get; set; }
        public Thread Thread { get; set; }

        public DateTime StartDateTime { get; set; }
    }
}
