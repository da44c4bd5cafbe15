namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Whether a translation provider can be used, with a message saying why (not).
	/// </summary>
	public class ProviderStatusInfo
	{
		public ProviderStatusInfo(bool available, string statusMessage)
		{
			Available = available;
			StatusMessage = statusMessage;
		}

		public bool Available { get; }

		public string StatusMessage { get; }
	}
}
