/*
 * Written for the build from its callers (the SalesForce real-time log screen): a data grid in the
 * Dynamics GP look (the designers set its colours and styles themselves).
 */
namespace lanleRa.PelroTec.Common
{
    public class GpDataGridView : System.Windows.Forms.DataGridView
    {
    }
}
