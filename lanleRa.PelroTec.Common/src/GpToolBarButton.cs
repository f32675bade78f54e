/*
 * Written for the build from its callers: a flat toolbar button in the Dynamics GP look (the
 * designers set its image, flat style and colours themselves).
 */
namespace lanleRa.PelroTec.Common
{
    public class GpToolBarButton : System.Windows.Forms.Button
    {
    }
}
