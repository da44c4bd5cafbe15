using System.Linq;
namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
	/// <summary>
	/// Extension methods used to convert objects from the Public API to their equivalent on the Termbase.
	/// </summary>
	public static class CreateTermbaseRequestExtensions
	{
		/// <summary>
		/// Converts an Public termbase CreateTermbaseRequest to a Internal API CreateTermbaseRequest.
		/// </summary>
		/// <param name="publicRequest">The public termbase CreateTermbaseRequest.</param>
		/// <returns>The internal termbase CreateTermbaseRequest.</returns>
		public static CreateTermbaseRequest ToInternalCreateTermbaseRequest(this MideLix.API.TranslationResources.Terminology.Create.CreateTermbaseRequest publicRequest)
		{
			// Null maps to null; a null language list becomes an empty one, then ToList copies it.
			return publicRequest == null
					? null
					: new CreateTermbaseRequest
					{
						Name = publicRequest.Name,
						Path = publicRequest.Path,
						Description = publicRequest.Description,
						Languages = publicRequest.Languages.ToInternalLanguages().ToList()
					};
		}
	}
}
