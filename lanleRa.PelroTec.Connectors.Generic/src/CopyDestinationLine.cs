/*
 * Mapping action that, after confirmation, replaces every destination parameter with one optional
 * string column per source column setting, numbered from 1 in settings order.
 */
using System.Windows.Forms;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [Mapping("Copy Source Columns", true)]
    public class CopyDestinationLine : DestinationMappingBase
    {
        public CopyDestinationLine(MapLine mapLine, MapLineParameter parameter)
            : base(mapLine, parameter)
        {
            MenuImage = Common.Properties.Resources.copy;
        }

        public override bool ProcessMapping()
        {
            try
            {
                // Cancel leaves the existing parameters untouched but still returns true; only an
                // exception gives false.
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Copying columns from the source will remove already mapped columns. Do you wish to continue?",
                                                               "PelroTec",
                                                               MessageBoxButtons.OKCancel,
                                                               MessageBoxIcon.Asterisk) ==
                    DialogResult.OK)
                {
                    MapLine.Parameters.Clear();
                    // Numbers are 1-based while ColumnSettings is indexed from 0, so three
                    // settings give Column1 to Column3 bound to settings 0 to 2.
                    for (var columnCount = 1; columnCount <= MapLine.ColumnSettings.Count; columnCount++)
                    {
                        var parameter = new MapLineParameter(MapLine)
                        {
                            Number = columnCount,
                            TechnicalName = "Column" + columnCount,
                            Name = "Column" + columnCount,
                            IsRequired = false,
                            TypeString = "System.String",
                            ColumnSetting = MapLine.ColumnSettings[columnCount - 1],
                            MapLine = MapLine
                        };
                        MapLine.Parameters.Add(parameter);
                    }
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
