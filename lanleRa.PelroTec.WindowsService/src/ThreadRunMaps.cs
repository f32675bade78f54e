/*
 * Declares a parameterless void Process method, which fits the ThreadStart delegate signature.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.WindowsService
{
    public class ThreadRunMaps
    {
        public void Process()
        {
           
        }
    }
}
