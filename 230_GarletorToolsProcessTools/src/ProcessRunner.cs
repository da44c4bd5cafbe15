/*
 * Launches the executable named by the first argument, waits for it to exit and returns its exit
 * code, or the exception's HResult if starting or waiting fails. A second argument holds
 * comma-separated codes that are turned into zero, and any third argument turns on console and
 * file logging before the run. With no arguments, or when the file does not exist, zero is
 * returned.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Garletor.Tools.ProcessTools
{
	public class ProcessRunner
	{

		public int Run(string[] args)
		{
			var log = LogManager.GetLogger(typeof(ProcessRunner));
			// Only the argument count matters here; the third argument's value is never read.
			if(args.Length > 2) ConfigureLogging();
			log.Debug("Run:");
			var returncode = 0;
			if(args.Length!=0)
			{
				log.Debug($"Run:args.Length = {args.Length}");
				var processlocation = args[0];
				log.Debug($"Run:Processlocation = {processlocation}");
				if(File.Exists(processlocation))
				{
					log.Debug($"Run:{processlocation} exists.");
					Process proccall = new Process();
					try
					{
						proccall = Process.Start(processlocation);
						log.Debug($"Run:{processlocation} Started waiting for it to exit.");
						proccall.WaitForExit();
						returncode = proccall.ExitCode;
						log.Debug($"Run:{processlocation} returned {returncode}.");
					}
					catch(Exception ex)
					{
						log.Error($"Run:{processlocation} returned an exception.", ex);
						// The HResult becomes the exit code, so the ignore list below can match it
						// too.
						returncode = ex.HResult;
					}
					if(args.Length>1)
					{
						var ignorelist = args[1];
						log.Debug($"Run:Processing an ingore list- {ignorelist}.");
						// Entries are trimmed and compared as text: with "1, 3010" and exit code
						// 3010, the second entry matches and 0 is returned.
						if(ignorelist.Split(',').Any(x=>x.Trim()==returncode.ToString()))
						{
							returncode = 0;
						}
					}
				}
			}

			log.Debug($"Run:Done, returning- {returncode}.");
			return returncode;
		}

		public void ConfigureLogging()
		{
			var hierarchy = (Hierarchy)LogManager.GetRepository();
			var logFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\GARLETOR\Chainer\Logs";
			if(!Directory.Exists(logFolder))
			{
				Directory.CreateDirectory(logFolder);
			}
			// The sortable timestamp has its colons removed so it can be part of a Windows file
			// name, giving one log file per run.
			var frLogFileName = $@"{logFolder}\ProcessRun-{DateTime.Now.ToString("s").Replace(":","")}.log";
			var patternLayout = new PatternLayout("%date{ISO8601} %-5level : %message %newline");
			patternLayout.ActivateOptions();
			var colorConsoleAppender = new ColoredConsoleAppender();
			colorConsoleAppender.AddMapping(new ColoredConsoleAppender.LevelColors
			{
				Level = Level.Error,
				BackColor = ColoredConsoleAppender.Colors.Red,
				ForeColor = ColoredConsoleAppender.Colors.White
			});
			colorConsoleAppender.Layout = patternLayout;
			var rollingAppender = new RollingFileAppender
			{
				File = frLogFileName,
				Layout = patternLayout
			};
			rollingAppender.ActivateOptions();
			hierarchy.Root.AddAppender(colorConsoleAppender);
			hierarchy.Root.AddAppender(rollingAppender);
			hierarchy.Root.Level = Level.All;
			hierarchy.Configured = true;
			BasicConfigurator.Configure(hierarchy);
		}

	}
}
