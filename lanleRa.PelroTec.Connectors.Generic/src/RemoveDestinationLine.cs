/*
 * A mapping action that deletes the selected destination parameter from its map line and closes
 * the gap it leaves in the numbering.
 */
using lanleRa.PelroTec.Common.Properties;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [MappingAttribute("Remove Destination Column", true)]
    public class RemoveDestinationLine : DestinationMappingBase
    {
        public RemoveDestinationLine(MapLine mapLine, MapLineParameter parameter) : base(mapLine, parameter)
        { 
            this.MenuImage = Resources.remove;
        }
        
        public override bool ProcessMapping()
        {
            try
            {
                // A parameter with no name is left in place, and the action still reports success.
                if (string.IsNullOrEmpty(base.MapLineParameter.Name))
                {
                    return true;
                }

                var selectedQueryParameterNumber = base.MapLineParameter.Number;
                base.MapLine.Parameters.Remove(base.MapLineParameter);

                // Parameters numbered at or below the removed one keep their numbers, and each
                // higher one moves down by one. For example, removing Column2 from
                // Column1..Column4 turns Column3 into Column2 and Column4 into Column3.
                foreach (var queryParameter in base.MapLine.Parameters)
                {
                    if (queryParameter.Number <= selectedQueryParameterNumber)
                    {
                        continue;
                    }

                    // Both names are built from Number - 1 before Number itself is decremented;
                    // reversing the order would shift the names down by two.
                    queryParameter.TechnicalName = "Column" + (queryParameter.Number - 1);
                    queryParameter.Name = "Column" + (queryParameter.Number - 1);
                    queryParameter.Number = (queryParameter.Number - 1);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
