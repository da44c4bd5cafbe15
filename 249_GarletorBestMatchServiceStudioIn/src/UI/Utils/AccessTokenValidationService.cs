/*
 * Checks an access-token login by passing the token to the language cloud credential. A successful
 * login returns true straight away. A failed login or an AuthenticationException stores the
 * generic login-failed message, and any other exception stores its own message. The result then
 * depends on whether ErrorMessage is empty.
 */
using System;
using System.Security.Authentication;
using Garletor.BestMatchService.Common.Identity;

namespace Garletor.BestMatchServiceStudioIntegration.Common.UI.Utils
{
    public class AccessTokenValidationService : LoginValidationService<AccessTokenResponse>
    {
        private readonly ILanguageCloudService _languageCloudService;

        public AccessTokenValidationService(ILanguageCloudService languageCloudService)
        {
            _languageCloudService = languageCloudService;
        }

        public override bool Validate(AccessTokenResponse accessToken)
        {
            try
            {
                // The credential is read from the service on every call, so the credential current
                // at that moment is used.
                var connect = _languageCloudService.LanguageCloudCredential.LoginWithAccessToken(accessToken);
                if (connect)
                {
                    // This path returns without touching ErrorMessage, so any message from an
                    // earlier failed call stays in place.
                    return connect;
                }

                ErrorMessage = StringResources.MessageContent_ApiKeyLoginFailedMessage;
            }
            catch (AuthenticationException)
            {
                ErrorMessage = StringResources.MessageContent_ApiKeyLoginFailedMessage;
            }
            catch (Exception exception)
            {
                ErrorMessage = exception.Message;
            }

            // Reached only after a failed login or a caught exception, so this returns false
            // whenever a non-empty message was stored.
            return string.IsNullOrEmpty(ErrorMessage);
        }
    }
}
