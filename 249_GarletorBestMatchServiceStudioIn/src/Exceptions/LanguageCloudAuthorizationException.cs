/*
 * Another AuthenticationException kind for the cloud service, told apart by type; catch blocks for
 * AuthenticationException also catch it.
 */
using System.Security.Authentication;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions
{
    public class LanguageCloudAuthorizationException : AuthenticationException
    {
        public LanguageCloudAuthorizationException()
        {
        }

        public LanguageCloudAuthorizationException(string message) : base(message)
        {
        }
    }
}
