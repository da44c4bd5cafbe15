/*
 * Turns raw token strings into the CloudAccessToken and CloudIdToken wrappers, using a new
 * JwtSecurityTokenHandler on each call. ReadToken only decodes the token; nothing here validates
 * it. If the result is not a JwtSecurityToken, the wrapper gets null and returns its defaults.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
{
    internal class CloudIdToken
    {
        private readonly JwtSecurityToken? _jwt;

        public CloudIdToken(JwtSecurityToken? jwt)
        {
            _jwt = jwt;
        }

        public string UserName
        {
            get
            {
                if (_jwt == null) return string.Empty;
                // The first email claim becomes the user name, and an empty string is returned
                // when it is absent.
                var claim = _jwt.Claims.FirstOrDefault(claim => claim.Type.Equals("email"));

                if (claim != null)
                {
                    return claim.Value;
                }

                return string.Empty;
            }
        }
    }
    internal static class JwtConverter
    {
        public static CloudAccessToken ToCloudJwt(string token)
        {
            var handler = new JwtSecurityTokenHandler();
            // Malformed text makes ReadToken throw, and the exception reaches the caller.
            return new CloudAccessToken(handler.ReadToken(token) as JwtSecurityToken);
        }

        internal static CloudIdToken ToIdToken(string token)
        {
            var handler = new JwtSecurityTokenHandler();
            return new CloudIdToken(handler.ReadToken(token) as JwtSecurityToken);
        }
    }
}
