/*
 * Exposes a map upgrade entry point that returns true for any companyId.
 */
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;


namespace lanleRa.PelroTec.Engine                            
{
    public class UpgradeHelper
    {
        public static bool StartUpgrade_Maps(string companyId)
        {
            return true;
        }
    }
}
