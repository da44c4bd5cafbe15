/*
 * Gives the rest of the provider access to sharing tokens through ISharingServiceClient.
 * ActivateSharingTokens walks the shared termbases in the project settings and activates each
 * stored token under that termbase's tenant, while listing and generation simply forward to the
 * client and return its result unchanged.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Service
{
    using Microsoft.Extensions.Logging;
    using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
    using Garletor.LanguageCloud.TerminologyProvider.Integration;
    using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;

    public class SharingService
    {
        private readonly ILogger<SharingService> _logger;
        private readonly IProjectSettings _projectSettings;
        private readonly ISharingServiceClient _sharingServiceClient;

        public SharingService(IProjectSettings projectSettings, ILogger<SharingService> logger, ISharingServiceClient sharingServiceClient)
        {
            _logger = logger;
            _projectSettings = projectSettings;
            _sharingServiceClient = sharingServiceClient;
        }

        public void ActivateSharingTokens()
        {
            foreach (var sharedTermbase in _projectSettings.SharedTermbases)
            {
                try
                {
                    _sharingServiceClient.ActivateSharingToken(sharedTermbase.SharingToken, sharedTermbase.Tenant);
                }
                catch (LanguageCloudException ex)
                {
                    _logger.LogWarning(ex, "Sharing activation failed");
                }
            }
        }

        public ListSharingTokensResponse GetSharingTokens()
        {
            return _sharingServiceClient.GetSharingTokens();
        }

        public string GenerateSharingToken(string termbaseId, string activeTenantId)
        {
            return _sharingServiceClient.GenerateSharingToken(termbaseId, activeTenantId);
        }
    }
}
