namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// Whether a terminology provider is connected, and the error that keeps it from being connected.
	/// </summary>
	public class TerminologyProviderStatus : ITerminologyProviderStatus
	{
		public TerminologyProviderStatus(bool isConnected, string errorMessage)
		{
			IsConnected = isConnected;
			ErrorMessage = errorMessage;
		}

		public bool IsConnected { get; }

		public string ErrorMessage { get; }
	}
}
