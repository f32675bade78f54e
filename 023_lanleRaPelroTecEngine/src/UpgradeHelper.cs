/*
 * Exposes a map upgrade entry point that returns true for any companyId.
 */
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Std;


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
