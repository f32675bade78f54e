/*
 * Applies the DevExpress skin named by Setup.SkinName after enabling form skins and registering
 * the bonus skins, so that a bonus skin name can be resolved.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;

namespace lanleRa.PelroTec.Engine
{
    public static class ScLookAndFeelHelper
    {
        public static void SetLookAndFeel()
        {
            SkinManager.EnableFormSkins();
            BonusSkins.Register();
            UserLookAndFeel.Default.SetSkinStyle(Setup.SkinName);
        }
    }
}
