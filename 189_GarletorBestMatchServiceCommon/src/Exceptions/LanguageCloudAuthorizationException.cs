/*
 * Authorization failure that still derives from AuthenticationException, so a catch for that base
 * type also catches it.
 */
using System.Security.Authentication;

namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudAuthorizationException : AuthenticationException
    {
        public LanguageCloudAuthorizationException(string message) : base(message)
        {
        }

        public LanguageCloudAuthorizationException() : base()
        {
        }
    }
}
