/*
 * Mapping action that appends one more optional string destination column to the map line,
 * numbered and named after the current parameter count.
 */
using System;
using System.Windows.Forms;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [Mapping("Add Destination Column", true)]
    public class AddDestinationLine : DestinationMappingBase
    {
        public AddDestinationLine(MapLine mapLine, MapLineParameter parameter)
            : base(mapLine, parameter)
        {
            MenuImage = Common.Properties.Resources.add;
        }

        #region ProccessMapping

        public override bool ProcessMapping()
        {
            try
            {
                // Count is read before Add, so all three uses agree: with three parameters the new
                // one is Number 4 named "Column4".
                MapLine.Parameters.Add(new MapLineParameter
                {
                    IsRequired = false,
                    MapLine = MapLine,
                    Number = MapLine.Parameters.Count + 1,
                    Name = "Column" + (MapLine.Parameters.Count + 1),
                    TechnicalName = "Column" + (MapLine.Parameters.Count + 1),
                    TypeString = "System.String"
                });
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
