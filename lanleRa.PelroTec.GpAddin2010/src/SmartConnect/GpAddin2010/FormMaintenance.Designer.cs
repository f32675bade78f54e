using System.Windows.Forms;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Shell;
using System.Data.SqlClient;
using System.ComponentModel;

using Microsoft.Win32;

namespace lanleRa.PelroTec.GpAddin2010
{
    public partial class FormMaintenance : DexUIForm
    {
        private BackgroundWorker _maintenanceWorker;
        private BackgroundWorker _updateWindowWorker;
        private bool _run = false;
        private bool _buildingCache = false;
    }
}
