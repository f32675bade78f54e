/*
 * Wraps a single Guid id, with no other data or logic.
 */
using System;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapDestinationModel
    {
        public Guid id { get; set; }
    }
}
