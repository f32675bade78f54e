/*
 * Runs the folder-watcher maps when started as a thread entry point.
 */
namespace lanleRa.PelroTec.Engine
{
    public class ThreadFolderRealTime 
    {
        public void Process()
        {
            LanleraFileWatcher.RunMaps();
        }
    }
}
