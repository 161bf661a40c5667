/*
 * Starts the upload tool. It sets up file logging under the user's documents folder, then shows
 * the main window, either as is or after copying command-line options onto it. Any exception from
 * building or running the window is logged, and the log is flushed before exit.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;

internal static class Program
{
	[STAThread]
	private static void Main(string[] args)
	{
		// The file name includes the current local time, so each start with a new timestamp writes
		// a separate log file under the company and product folders.
		string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.CompanyName, Application.ProductName, StringDecoder.GetString(-1154509780), DateTime.Now.ToString(StringDecoder.GetString(-1154509785)) + StringDecoder.GetString(-1154509746));
		FileTarget fileTarget = new FileTarget
		{
			FileName = fileName,
			Name = StringDecoder.GetString(-1154509703),
			Layout = StringDecoder.GetString(-1154509708)
		};
		LoggingConfiguration loggingConfiguration = new LoggingConfiguration();
		loggingConfiguration.AddTarget(StringDecoder.GetString(-1154509703), fileTarget);
		// One rule sends every level from Trace upward to the file target. Assigning
		// LogManager.Configuration on the next line makes it take effect.
		loggingConfiguration.LoggingRules.Add(new LoggingRule(StringDecoder.GetString(-1154509363), LogLevel.Trace, fileTarget));
		LogManager.Configuration = loggingConfiguration;
		NLog.Logger logger = LogManager.GetCurrentClassLogger();
		logger.Info(Application.ProductName + StringDecoder.GetString(-1154509371) + Application.ProductVersion);
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(defaultValue: false);
		try
		{
			if (args.Length == 0)
			{
				Application.Run(new telmeren.Updater.UpLoadTool.Main());
			}
			else if (args.Length != 0)
			{
				telmeren.Updater.UpLoadTool.Main main = new telmeren.Updater.UpLoadTool.Main();
				// Every argument is tested against each option, so a later argument of the same
				// kind overwrites an earlier one. Option values drop their first three characters
				// and any surrounding double quotes.
				for (int i = 0; i < args.Length; i++)
				{
					string arg = args[i];
					if (arg == StringDecoder.GetString(-1154508406))
					{
						main.ExitOnSucces = true;
					}
					if (arg.StartsWith(StringDecoder.GetString(-1154508413)))
					{
						main.ManifestFile = arg.Substring(3).Trim('"');
					}
					if (arg.StartsWith(StringDecoder.GetString(-1154508356)))
					{
						main.PackageFile = arg.Substring(3).Trim('"');
					}
					if (arg.StartsWith(StringDecoder.GetString(-1154508362)))
					{
						main.PackageName = arg.Substring(3).Trim('"');
					}
					if (arg.StartsWith(StringDecoder.GetString(-1154508384)))
					{
						Console.Write(StringDecoder.GetString(-1154508326));
						// This option writes console text and leaves Main at once, so no window
						// opens and later arguments are not read.
						return;
					}
				}
				Application.Run(main);
			}
			else
			{
				MessageBox.Show(StringDecoder.GetString(-1154508340), StringDecoder.GetString(-1154508308), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		catch (Exception exception)
		{
			logger.Error(exception);
		}
		LogManager.Flush();
	}
}
