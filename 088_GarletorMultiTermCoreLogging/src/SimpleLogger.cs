/*
 * Sends plain messages at five log4net levels through one shared logger named after this class, so
 * entries carry no caller name. Creating that logger first runs GenericLogger's static setup,
 * which loads the executable's .config file if present.
 */
using System.Reflection;
using log4net;

namespace Garletor.MultiTerm.Core.Logging
{
	public static class SimpleLogger
	{
		/// <summary>
		/// DeclaringType is this class here, never null, so GetLogger returns a real logger.
		/// </summary>
		private static readonly ILog _Logger = GenericLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public static void LogDebugMessage(string logMessage)
		{
			if (_Logger.IsDebugEnabled)
			{
				_Logger.Debug(logMessage);
			}
		}

		public static void LogWarnMessage(string logMessage)
		{
			if (_Logger.IsWarnEnabled)
			{
				_Logger.Warn(logMessage);
			}
		}

		public static void LogInfoMessage(string logMessage)
		{
			if (_Logger.IsInfoEnabled)
			{
				_Logger.Info(logMessage);
			}
		}

		public static void LogErrorMessage(string logMessage)
		{
			if (_Logger.IsErrorEnabled)
			{
				_Logger.Error(logMessage);
			}
		}

		/// <summary>
		/// Each method checks its level before writing.
		/// </summary>
		public static void LogFatalMessage(string logMessage)
		{
			if (_Logger.IsFatalEnabled)
			{
				_Logger.Fatal(logMessage);
			}
		}
	}
}
