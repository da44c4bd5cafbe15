using System.Diagnostics;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// The translation memory implementation's log: warnings and errors go to the trace listeners.
	/// </summary>
	internal static class LogManager
	{
		internal sealed class TraceLogger
		{
			public void LogInfo(string message)
			{
				Trace.TraceInformation(message);
			}

			public void LogWarn(string message)
			{
				Trace.TraceWarning(message);
			}

			public void LogError(string message)
			{
				Trace.TraceError(message);
			}

			public void LogError(string message, System.Exception ex)
			{
				Trace.TraceError(message + ": " + ex);
			}

			public void Log(System.Exception ex)
			{
				Trace.TraceError(ex.ToString());
			}
		}

		public static TraceLogger Logger { get; } = new TraceLogger();
	}
}
