namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// Provider that holds several termbases, one of them the default.
	/// </summary>
	public interface IMultipleTerminologyProvider : ITerminologyProvider
	{
		/// <summary>
		/// The Name for the Default Termbase of the provider.
		/// </summary>
		string DefaultTermbaseName { get; }
	}
}
