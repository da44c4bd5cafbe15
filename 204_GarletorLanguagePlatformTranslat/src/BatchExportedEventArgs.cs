using System.ComponentModel;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Raised after each batch of an export; setting Cancel stops the export.
	/// </summary>
	public class BatchExportedEventArgs : CancelEventArgs
	{
		/// <summary>How many units the export has written so far.</summary>
		public int TotalExported { get; set; }

		/// <summary>How many units of the memory the export has gone through so far, those the filter left out too.</summary>
		public int TotalProcessed { get; set; }
	}
}
