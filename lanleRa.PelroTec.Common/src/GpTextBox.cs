/*
 * Written for the build from its callers: a text box in the Dynamics GP look (the designers set
 * its colours and border themselves).
 */
namespace lanleRa.PelroTec.Common
{
    public class GpTextBox : System.Windows.Forms.TextBox
    {
    }
}
