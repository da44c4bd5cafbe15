namespace Garletor.TranslationResourcesApi.TB.Behaviours
{
	/// <summary>
	/// An optional operation of a terminology provider's UI (create, edit), found through
	/// <see cref="ITerminologyProviderWinFormsUI.GetBehaviour{T}"/>.
	/// </summary>
	public interface ITerminologyProviderBehaviour
	{
	}
}
