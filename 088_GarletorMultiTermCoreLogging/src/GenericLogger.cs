using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Config;

namespace Garletor.MultiTerm.Core.Logging
{
	/// <summary>
	/// Configures log4net once, from the static constructor, the first time any member of this
	/// class is used.
	/// </summary>
	public static class GenericLogger
	{
		private const string EnterFunction = " - EnterFunction";
		private const string ExitFunction = " - ExitFunction";

		/// <summary>
		/// Class constructor, used to load the config file information for log4net
		/// </summary>
		static GenericLogger()
		{
			string exePath = null;

			// The entry assembly is null when started from unmanaged code, so the process main
			// module path is used instead.
			Assembly mainAssembly = Assembly.GetEntryAssembly();
			if (mainAssembly != null)
			{
				exePath = Assembly.GetEntryAssembly().Location;
			}
			else
			{
				if (Process.GetCurrentProcess().MainModule != null)
					exePath = Process.GetCurrentProcess().MainModule.FileName;
			}

			if (exePath != null)
			{
				// Expects the standard .NET config file next to the executable, such as App.exe
				// plus ".config"; with no file, log4net stays unconfigured.
				string config = exePath + ".config";

				// if there is a log4net config, then configure and have it watch for changes
				if (File.Exists(config))
				{
					XmlConfigurator.ConfigureAndWatch(new FileInfo(config));
				}
			}
		}

		/// <summary>
		/// Returns null for a null type; callers must allow for that.
		/// </summary>
		public static ILog GetLogger(Type type)
		{
			if (type == null)
			{
				return null;
			}

			return LogManager.GetLogger(type);
		}

		/// <summary>
		/// This method is used to log the entry into a method in debug
		/// mode, this information is useful for diagnosing exceptions
		/// </summary>
		/// <param name="logger"></param>
		public static void LogFunctionEntry(ILog logger)
		{
			if ((logger != null) && (logger.IsDebugEnabled))
			{
				var st = new StackTrace();
				// Frame 1 is the caller of this method, so the logged name is the method that
				// asked for entry logging.
				StackFrame sf = st.GetFrame(1);

				logger.Debug(sf.GetMethod().Name + EnterFunction);
			}
		}

		/// <summary>
		/// This method is used to log the exit from a method in debug
		/// mode, this information is useful for diagnosing exception
		/// </summary>
		/// <param name="logger"></param>
		public static void LogFunctionExit(ILog logger)
		{
			if ((logger != null) && (logger.IsDebugEnabled))
			{
				var st = new StackTrace();
				// Frame 1 is the calling method whose exit is being recorded.
				StackFrame sf = st.GetFrame(1);

				logger.Debug(sf.GetMethod().Name + ExitFunction);
			}
		}
	}
}
