using System;
using System.Collections.Specialized;
using System.Configuration;

namespace Garletor.Desktop.Platform.Interfaces
{
	/// <summary>
	/// IConfigurationManager over the application's configuration file.
	/// </summary>
	public class ConfigurationManagerWrapper : IConfigurationManager
	{
		public const string MaxBatchTaskThreadCountKey = "MaxBatchTaskThreadCount";

		public NameValueCollection AppSettings => ConfigurationManager.AppSettings;

		/// <summary>
		/// The "MaxBatchTaskThreadCount" setting when it is a positive number, else the number
		/// of processors.
		/// </summary>
		public int GetMaxBatchTaskThreadCount()
		{
			return int.TryParse(AppSettings[MaxBatchTaskThreadCountKey], out var count) && count > 0
				? count
				: Environment.ProcessorCount;
		}
	}
}
