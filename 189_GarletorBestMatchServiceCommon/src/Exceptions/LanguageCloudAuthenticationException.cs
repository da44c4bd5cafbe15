/*
 * Authentication failure built with or without a message; as an AuthenticationException, any catch
 * for that base type also catches it.
 */
using System.Security.Authentication;

namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudAuthenticationException : AuthenticationException
    {
        public LanguageCloudAuthenticationException(string message) : base(message)
        {
        }

        public LanguageCloudAuthenticationException() : base()
        {
        }
    }
}
