/*
 * Appends one timestamped line to a text file in the Logs folder under the install path, choosing
 * the file from the log type. Service management and memory messages go to fixed files; the other
 * types get one file per hour, and map run file names also include the optional value. Any failure
 * to open or write the file is swallowed, so logging never throws to the caller.
 */
using System;
using System.IO;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Helper class to handle logging of messages to the debug logs
    /// </summary>
	public static class WriteToDebugLogHelper
	{
		public enum DebugLogType
		{
			Service,
			MapRun,
			WebService,
			ServiceManagement,
            ServiceMemory,
            Saas
		}

		/// <summary>
		/// Writes a message to the debug logs
		/// </summary>
		/// <param name="message">The message to write</param>
		/// <param name="logType">The type of log the message is destined for</param>
        /// <param name="optional">Additional value that might be required for message stamping e.g. a run number (recorded in message)</param>
		public static void Write(string message, DebugLogType logType, string optional = "")
		{
			string filePath;

			switch (logType)
			{
				case DebugLogType.ServiceManagement:
                    filePath = string.Format("{0}\\Logs\\Config_ServiceManagement.txt", Setup.SetupInstallPath);
					break;
                case DebugLogType.ServiceMemory:
                    filePath = string.Format("{0}\\Logs\\Config_Memory.txt", Setup.SetupInstallPath);
				    break;
				case DebugLogType.MapRun:
					// Example: logType MapRun with optional 42 writes to
					// Logs\Log_MapRun_42_yyyyMMdd_HH.txt, filled in with the current date and
					// hour, so a new file starts every hour.
					filePath = string.Format("{0}\\Logs\\Log_{1}_{2}_{3}.txt", Setup.SetupInstallPath, logType, optional, DateTime.Now.ToString("yyyyMMdd_HH"));
				    break;
				default:
					filePath = string.Format("{0}\\Logs\\Log_{1}_{2}.txt", Setup.SetupInstallPath, logType, DateTime.Now.ToString("yyyyMMdd_HH"));
				    break;
			}


            StreamWriter streamWriter = null;

			// The Logs folder is not created here; if it is missing, opening the file fails and
			// the catch below drops the message.
			try
			{
			    //is it created?
			    streamWriter = !File.Exists(filePath)
			        ? File.CreateText(filePath)
			        : File.AppendText(filePath);

			    using (streamWriter)
			    {
			        SetupInstance setup;
			        if ((setup = SessionFactory.GetSetup())!=null && !string.IsNullOrEmpty(setup.Culture))
			        {
                        // The en-US culture puts the month first and any other culture puts the
                        // day first; without a setup or a culture, the month-first form is used.
                        streamWriter.WriteLine("{0} : {1}", DateTime.Now.ToString(setup.Culture == "en-US" ? "MMM dd yyyy H:mm:ss zzz" : "dd MMM yyyy H:mm:ss zzz"), message);
			        }
			        else
			        {
                        streamWriter.WriteLine("{0} : {1}", DateTime.Now.ToString("MMM dd yyyy H:mm:ss zzz"), message);
			        }
			    }
			}
			catch (Exception)
			{
			}
            finally
            {
                try
                {
                    if (streamWriter != null) streamWriter.Close();
                }
                catch { }
            }

		}
	}
}
