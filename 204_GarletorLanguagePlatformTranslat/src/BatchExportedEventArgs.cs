using System.ComponentModel;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Raised after each batch of an export; setting Cancel stops the export.
	/// </summary>
	public class BatchExportedEventArgs : CancelEventArgs
	{
	}
}
