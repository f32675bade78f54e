/*
 * Runs one stored map, named by the first command-line argument, for a scheduler. Main clears the
 * console colour and checks that an id was given. It then calls CreateSession, which reads the
 * setup config beside the executable, opens the database session and sets the shared _initialized
 * flag. RunMap runs only when that flag is true. Every failure is written to the event log as an
 * Error entry and never thrown, so the process always ends quietly.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.RunMapConsole
{
	// ReSharper disable once ClassNeverInstantiated.Global
	internal class Program
	{
		/// <summary>
		/// Holds the loaded map only while RunMap runs; its finally block clears it.
		/// </summary>
		private static Map _map;
		private static string _mapIdParameter = string.Empty;
		/// <summary>
		/// Written only by CreateSession, and true only after every check passed and
		/// Setup.CreateSession returned.
		/// </summary>
		private static bool _initialized;

		[DllImport("kernel32.dll")]
		public static extern bool SetConsoleTextAttribute(
			IntPtr hConsoleOutput,
			int wAttributes);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GetStdHandle(
		uint nStdHandle);

		[STAThread]
		private static void Main(string[] cmdLine)
		{
			// GetStdHandle takes an unsigned value, so the signed -11 is cast unchecked to uint.
			const uint STD_OUTPUT_HANDLE = unchecked((uint)-11);
			const int FOREGROUND_BLACK = 0;
			// kernel32 exists only on Windows.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				SetConsoleTextAttribute(GetStdHandle(STD_OUTPUT_HANDLE), FOREGROUND_BLACK);

			_mapIdParameter = cmdLine.Length > 0 ? cmdLine[0] : string.Empty;

			try
			{
				Convert.ToBoolean(cmdLine[1]);
			}
			catch (Exception) { }

			// Empty when no arguments were given, so no session is attempted.
			if (_mapIdParameter == string.Empty)
			{
				EventLogHelper.Entry("PelroTec RunMapConsole : The map id was not passed in.", EventLogEntryType.Error);
				return;
			}

			CreateSession();
			if (_initialized)
			{
				RunMap();
			}
		}

		private static void RunMap()
		{
			try
			{
				_map = Map.Get(_mapIdParameter, Map.SecurityCheck.Silent, false, Map.MapRunType.Scheduler);
				// A null result means no map has this id, which is logged as an error.
				if (_map == null)
				{
					EventLogHelper.Entry("PelroTec RunMapConsole : Map " + _mapIdParameter + " does not exist.", EventLogEntryType.Error);
					return;
				}

				// A map that may not be scheduled is skipped without a log entry.
				if (_map.IsSchedulable())
				{
					_map.Run();
				}
			}
			catch (Exception exception)
			{
				EventLogHelper.Entry("PelroTec RunMapConsole : Could not run map " + _mapIdParameter + " " + exception.Message, EventLogEntryType.Error);
			}
			finally
			{
				_map = null;
			}

		}

		private static void CreateSession()
		{
			try
			{
				var location = Assembly.GetExecutingAssembly().Location;
				// For "C:\X\lanleRa.PelroTec.RunMapConsole.exe", IndexOf returns 5, and the
				// minus 1 drops the backslash, leaving "C:\X". If the file name is not found,
				// Substring gets -2 and throws, and the outer catch logs it.
				var pelroTecFolder = location.Substring(0, location.IndexOf("lanleRa.PelroTec.RunMapConsole.exe", StringComparison.Ordinal) - 1);
				var setupLocation = pelroTecFolder + "\\lanleRa.PelroTec.Setup.config";
				var appConfigHelper = new AppConfigHelper(setupLocation);
				try
				{
					appConfigHelper.SetSetupStaticValues();
				}
				catch
				{
					// Any error while loading the settings is replaced by this message, so its own
					// detail is not logged.
					throw new Exception("Invalid configuration settings. Please run the configuration tool.");
				}

				// Compares without case, so the config must have been written for this same
				// install folder.
				if (Setup.SetupInstallPath.ToLower() != pelroTecFolder.ToLower())
				{
					throw new Exception("Please run the PelroTec configuration tool for this instance before logging in.");
				}

				var sqlServer = appConfigHelper.GetEncryptedValue("SqlServer");
				var databaseName = appConfigHelper.GetEncryptedValue("ScDatabaseName");
				var username = appConfigHelper.GetEncryptedValue("ScUserName");
				var password = appConfigHelper.GetEncryptedValue("ScUserPassword");
				var connectionString = string.Format("data source={0};initial catalog={1};User={2};Password={3};packet size=4096", sqlServer, databaseName, username, password);
				if (string.IsNullOrEmpty(Setup.SetupInstallPath))
				{
					EventLogHelper.Entry("PelroTec RunMapConsole : The installation path is missing.", EventLogEntryType.Error);
					_initialized = false;
					return;
				}

				if (string.IsNullOrEmpty(sqlServer) || string.IsNullOrEmpty(databaseName) || string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
				{
					EventLogHelper.Entry("PelroTec RunMapConsole : The PelroTec SQL server, database name, username or password is missing in the configuration file.", EventLogEntryType.Error);
					_initialized = false;
					return;
				}

				if (string.IsNullOrEmpty(Setup.SetupConnectorPath))
				{
					EventLogHelper.Entry("PelroTec RunMapConsole : Please enter a connector path.", EventLogEntryType.Error);
					_initialized = false;
					return;
				}

				Setup.CreateSession(Setup.SetupConnectorPath, connectionString);
			}
			catch (Exception exception)
			{
				EventLogHelper.Entry("PelroTec could not be loaded: " + Environment.NewLine + exception.Message, EventLogEntryType.Error);
				_initialized = false;
				return;
			}
			// Reached only when no step returned early or threw.
			_initialized = true;
		}
	}
}
