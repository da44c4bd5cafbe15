namespace Garletor.LanguagePlatform
{
	/// <summary>
	/// Whether a translation provider can be used, with a message saying why (not). It stands in the
	/// language platform's namespace, where both the translation memory's own provider (this part) and
	/// the translation memory API's providers (204) and their plug-ins find it.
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
