/*
 * Declares the asynchronous operations of the translation-profile API client: listing providers
 * and domains, a filtered listing of profiles, and getting, creating, updating, deleting and
 * copying a single profile. Each operation comes in a pair, one overload without a token and one
 * taking a CancellationToken. TranslationProfileService implements the token-less overload by
 * forwarding CancellationToken.None to the other one. Results come back as the model types in the
 * Models namespace.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.TranslationProfile.QueryParameters;

namespace Garletor.ApiClientSdk.TranslationProfile
{
	using Garletor.ApiClientSdk.TranslationProfile.Models;

	public interface ITranslationProfileService
	{
		Task<ProvidersOutput> TranslationProfilesProviders();
		Task<ProvidersOutput> TranslationProfilesProviders(CancellationToken cancellationToken);

		Task<DomainsOutput> TranslationProfilesDomains();
		Task<DomainsOutput> TranslationProfilesDomains(CancellationToken cancellationToken);

		Task<TranslationProfiles> TranslationProfiles(TranslationProfilesQueryParameters queryParameter);
		Task<TranslationProfiles> TranslationProfiles(TranslationProfilesQueryParameters queryParameter, CancellationToken cancellationToken);

		/// <summary>
		/// The token-less overload takes showPermissions before the profile id, while the overload
		/// below takes the id first, so positional callers must match the order of the overload
		/// they pick.
		/// </summary>
		Task<TranslationProfile> GetTranslationProfile(bool? showPermissions, string translationProfileId);
		Task<TranslationProfile> GetTranslationProfile(string translationProfileId, bool? showPermissions, CancellationToken cancellationToken);

		Task<TranslationProfile> CreateTranslationProfile(TranslationProfile body);
		Task<TranslationProfile> CreateTranslationProfile(TranslationProfile body, CancellationToken cancellationToken);

		Task<TranslationProfile> UpdateTranslationProfile(string translationProfileId, TranslationProfile body);
		Task<TranslationProfile> UpdateTranslationProfile(string translationProfileId, TranslationProfile body, CancellationToken cancellationToken);

		Task<GenericResponse> DeleteTranslationProfile(string translationProfileId);
		Task<GenericResponse> DeleteTranslationProfile(string translationProfileId, CancellationToken cancellationToken);

		Task<TranslationProfile> CopyTranslationProfile(string translationProfileId, CopyBody body);
		Task<TranslationProfile> CopyTranslationProfile(string translationProfileId, CopyBody body, CancellationToken cancellationToken);
	}
}
