/*
 * Mapping action that inserts a new optional string destination column at the selected parameter's
 * position, moving that parameter and every later one up by one number and renaming them to match.
 */
using System;
using System.Windows.Forms;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [Mapping("Insert Destination Column", true)]
    public class InsertDestinationLine : DestinationMappingBase
    {
        public InsertDestinationLine(MapLine mapLine, MapLineParameter parameter)
            : base(mapLine, parameter)
        {
            MenuImage = Common.Properties.Resources.insert;
        }

        #region ProccessMapping

        public override bool ProcessMapping()
        {
            try
            {
                // Parameter numbers are 1-based and are expected to match list position, since the
                // new entry is inserted at index number - 1.
                var number = MapLineParameter.Number;
                foreach (MapLineParameter mapLineParameter in MapLine.Parameters)
                {
                    // With Column1 to Column3 and number 2, Column2 becomes Column3 and Column3
                    // becomes Column4 before the new Column2 goes in at index 1.
                    if (mapLineParameter.Number >= number)
                    {
                        mapLineParameter.TechnicalName = "Column" + (mapLineParameter.Number + 1);
                        mapLineParameter.Name = "Column" + (mapLineParameter.Number + 1);
                        mapLineParameter.Number++;
                    }
                }
                MapLine.Parameters.Insert(Convert.ToInt32(number - 1), new MapLineParameter
                {
                    IsRequired = false,
                    MapLine = MapLine,
                    Number = number,
                    Name = "Column" + number,
                    TechnicalName = "Column" + number,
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
