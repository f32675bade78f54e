/*
 * Holds one error-processing list row with typed values (a Guid id, long run number, DateTime run
 * date and int error count) plus map, connection, user and run type text.
 */
using System;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class ErrorProcessingListModel
    {
        public Guid Id { get; set; }
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public long RunNumber { get; set; }
        public string ConnectionName { get; set; }
        public DateTime RunDate { get; set; }
        public string UserName { get; set; }
        public int ErrorCount { get; set; }
        public string RunType { get; set; }
    }
}
