using System.Collections.Specialized;

namespace Garletor.Desktop.Platform.Interfaces
{
	/// <summary>
	/// Exposes app settings as name-value pairs and a maximum batch task thread count.
	/// </summary>
	public interface IConfigurationManager
	{
		NameValueCollection AppSettings { get; }

		int GetMaxBatchTaskThreadCount();
	}
}
