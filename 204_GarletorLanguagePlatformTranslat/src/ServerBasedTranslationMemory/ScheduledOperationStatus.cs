namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory
{
	/// <summary>
	/// Where an operation queued on the translation memory server stands, as the server reports it.
	/// </summary>
	public enum ScheduledOperationStatus
	{
		NotSet = 0,

		Queued = 1,

		InProgress = 16,

		Done = 256,

		Cancelled = 1024,

		Error = 4096
	}
}
