/*
 * Contract for sharing tokens: list them, activate one for a tenant, or generate one for a
 * termbase under the active tenant.
 */
using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration
{
	public interface ISharingServiceClient
	{
		ListSharingTokensResponse GetSharingTokens();
		SharingActivationResponse ActivateSharingToken(string token, string tenant);
		string GenerateSharingToken(string termbaseId, string activeTenantId);
	}
}
