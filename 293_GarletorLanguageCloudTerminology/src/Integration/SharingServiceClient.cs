/*
 * Calls the translation resources BFF service to activate, list and generate sharing tokens,
 * blocking on each returned task. Activation uses a per-tenant service taken from the builder,
 * while listing and generation use the service bound to the authenticated user. Failures are
 * handled differently per call: activation logs and throws a mapped exception, listing returns an
 * empty response, and generation returns null.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Integration
{
    using System;
    using System.Security.Authentication;

    using Microsoft.Extensions.Logging;

    using Garletor.ApiClientSdk.StudioTranslationBFF;
    using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels;
    using Garletor.BestMatchServiceStudioIntegration.Common;
    using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
    using Garletor.LanguageCloud.TerminologyProvider.Helpers;
    using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;

    public class SharingServiceClient : ISharingServiceClient
    {
        private readonly ILogger<SharingServiceClient> _logger;
        private readonly ITranslationBFFService _translationResourcesBFFServiceForAuthenticatedUser;
        private readonly ITranslationResourcesBFFServiceBuilder _studioBffServiceBuilder;
        private readonly ICloudExceptionParser _cloudExceptionParser;

        public SharingServiceClient(ILogger<SharingServiceClient> logger, ITranslationBFFService translationResourcesBFFServiceForAuthenticatedUser,
                                    ITranslationResourcesBFFServiceBuilder studioBffServiceBuilder, ICloudExceptionParser cloudExceptionParser)
        {
            _logger = logger;
            _translationResourcesBFFServiceForAuthenticatedUser = translationResourcesBFFServiceForAuthenticatedUser;
            _studioBffServiceBuilder = studioBffServiceBuilder;
            _cloudExceptionParser = cloudExceptionParser;
        }

        public SharingActivationResponse ActivateSharingToken(string token, string tenant)
        {
            try
            {
                // If the builder returns null for a blank tenant or a failed creation, the next
                // line throws and the exception reaches the catch below.
                var sharingBffService = _studioBffServiceBuilder.GetTranslationResourcesBFFService(tenant);
                // Task.Result blocks until the call finishes, and a failed task surfaces as an
                // AggregateException, which is what ErrorHandler receives.
                var response = sharingBffService.ActivateSharingToken(token).Result;
                return SharingConverter.ConvertToSharingActivationResponse(response);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Activate sharing token error!");
                // Callers see AuthenticationException, LanguageCloudException or the caught
                // exception itself, depending on what the parser recognises.
                throw ErrorHandler(ex);
            }
        }

        public ListSharingTokensResponse GetSharingTokens()
        {
            try
            {
                var sharingTokens = _translationResourcesBFFServiceForAuthenticatedUser.SharingTokens();
                var result = sharingTokens.Result;
                return SharingConverter.ConvertToListSharingTokensResponse(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Get sharing tokens error!");
                // Any failure gives an empty response whose token list is null, so callers cannot
                // tell an error from having no tokens.
                return new ListSharingTokensResponse();
            }
        }

        public string GenerateSharingToken(string termbaseId, string activeTenantId)
        {
            try
            {
                // The request grants read access to one termbase within the given account.
                var generateSharingTokenRequest = new GenerateSharingTokenRequest
                                                  {
                                                      ResourceId = termbaseId,
                                                      ResourceType = "TERMBASE",
                                                      ResourceAccountId = activeTenantId,
                                                      Permissions = new System.Collections.Generic.List<string>
                                                                              {
                                                                                  Sharing.TermbasePermission.TERMINOLOGY_TERMBASE_READ.ToString()
                                                                              }
                                                  };

                // The expiry is one year from local now, stored as UTC; for example, 10:00 local
                // time at UTC+2 becomes 08:00 UTC on the same date a year later.
                var expirationDateTime = DateTime.Now;
                expirationDateTime = expirationDateTime.AddYears(1);
                generateSharingTokenRequest.ExpirationDate = expirationDateTime.ToUniversalTime();

                var sharingToken = _translationResourcesBFFServiceForAuthenticatedUser.GenerateSharingToken(generateSharingTokenRequest);
                return sharingToken.Result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Generate Sharing Token error!");
                // A null token means generation failed; the cause is only in the log.
                return null;
            }
        }

        /// <summary>
        /// Maps a caught exception through the cloud exception parser. The codes
        /// "ErrorCodeUnauthorized" and "ErrorCodeForbidden" become an AuthenticationException, any
        /// other parsed code becomes a LanguageCloudException with the message passed twice, and an
        /// unparsed exception is returned unchanged.
        /// </summary>
        private Exception ErrorHandler(Exception ex)
        {
            var error = _cloudExceptionParser.GetError(ex);
            if (error != null)
            {
                if (error.Code == "ErrorCodeUnauthorized" || error.Code == "ErrorCodeForbidden")
                {
                    return new AuthenticationException(error.Message);
                }

                return new LanguageCloudException(error.Code, error.Message, error.Message);
            }

            return ex;
        }
    }
}
