/*
 * Starts the process as a Windows service that hosts a single PelroTecService instance.
 */
using System.ServiceProcess;

namespace lanleRa.PelroTec.WindowsService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new PelroTecService() 
            };
            // Run blocks until the service stops, so Main returns only after shutdown.
            ServiceBase.Run(ServicesToRun);

        }
    }
}
