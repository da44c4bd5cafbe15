/*
 * Wraps a parsed JWT, which may be null, and reads three claims from it: expiry, whether the scope
 * includes mfa, and a custom connection claim. Each property scans the claims on every read. When
 * the token or claim is missing or unusable, it falls back to DateTime.MinValue, false or an empty
 * string.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
{
    internal class CloudAccessToken
    {
        private readonly JwtSecurityToken? _jwt;

        public CloudAccessToken(JwtSecurityToken? jwtToken)
        {
            _jwt = jwtToken;
        }

        public DateTime ExpirationDate
        {
            get
            {
                if (_jwt == null) return DateTime.MinValue;
                // Uses the first exp claim, whose value is Unix seconds as text. For example, "60"
                // gives one minute after the epoch in local time, while "abc" gives MinValue.
                var claimExp = _jwt.Claims.FirstOrDefault(c => c.Type.Equals("exp"));
                if (claimExp == null) return DateTime.MinValue;
                var unixTimeExp = 0L;
                if (!long.TryParse(claimExp.Value, out unixTimeExp)) return DateTime.MinValue;
                return UnixTimeConverter.ConvertDateTimeFromUnixTime(unixTimeExp);
            }
        }

        public bool HasMfa
        {
            get
            {
                if (_jwt == null) return false;
                var claimScopes = _jwt.Claims.FirstOrDefault(c => c.Type.Equals("scope"));
                if (claimScopes == null) return false;
                if (string.IsNullOrWhiteSpace(claimScopes.Value)) return false;
                // Splits on single spaces and compares exactly and case-sensitively. So "openid
                // mfa" gives true, while "openid MFA" or "openid mfa2" gives false.
                var scopes = claimScopes.Value.Split(new[] { ' ' });
                var scopeMfa = scopes.FirstOrDefault(s => s.Equals("mfa"));
                return scopeMfa is not null;
            }
        }

        /// <summary>
        /// Gets the connection identifier from the JWT token claims.
        /// </summary>
        /// <returns>The connection ID if found, string.Empty otherwise</returns>
        public string ConnectionId
        {
            get
            {
                if (_jwt == null) return string.Empty;
                // The claim type must equal the constant exactly, and only the first match is
                // used.
                var connection = _jwt.Claims.FirstOrDefault(c => c.Type.Equals(ClaimConnection));

                if (connection != null)
                {
                    return connection.Value;
                }

                return string.Empty;
            }
        }

        // Custom connection claim for the application.
        private const string ClaimConnection = "https://daldavel.com/connection";
    }
}
