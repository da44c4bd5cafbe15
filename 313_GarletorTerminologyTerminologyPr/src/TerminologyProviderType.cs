namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// What kind of terminology provider a termbase comes from.
	/// </summary>
	public enum TerminologyProviderType
	{
		/// <summary>
		/// A provider a plug-in brings.
		/// </summary>
		Custom,

		/// <summary>
		/// An online terminology service.
		/// </summary>
		RemoteTerminologyOnlineService
	}
}
