/*
 * Gives setup helpers: one opens a SmartConnect form only to run a field's validate script and
 * then closes it.
 */
using Microsoft.Dexterity.Applications;

namespace lanleRa.PelroTec.GpAddin2010 {
    public class GpInstaller {
        public GpInstaller() {
        }

        /// <summary>
        /// Ignores its arguments and always returns true.
        /// </summary>
        public bool CreateExtenderView(short extenderType, string extenderID, string sqlBody)
        {
            return true;
        }

        public void BuildResourceCache() {
            var form = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScTriggerObject;
            var win = form.Dummy;
            form.Open();
            win.LocalLoadTempTables.RunValidate();
            win.Close();
            form.Close();
            form.Dispose();
        }
    }
}
