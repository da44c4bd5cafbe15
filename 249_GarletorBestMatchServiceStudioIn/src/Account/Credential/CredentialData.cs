/*
 * Holds the session's tokens, selected tenant id, user and account names and access expiry as a
 * mutable object that is serialized as JSON by the credential file. Each string property reads
 * back as empty instead of null, even though its backing field can hold null after a null is set.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.ResponseModels;
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential
{
    public class CredentialData
    {
        private string? _selectedTenantId;
        private string? _accessToken;
        private string? _idToken;
        private string? _refreshToken;
        private string? _userName;
        private string? _accountName;

        public DateTime? AccessExpirationDateTime { get; set; }

        /// <summary>
        /// The getter maps null to empty, and the setter stores whatever it is given, including
        /// null; the other string properties below behave the same way.
        /// </summary>
        public string SelectedTenantId
        {
            get { return _selectedTenantId ?? string.Empty; }
            set { _selectedTenantId = value; }
        }

        public string AccessToken
        {
            get { return _accessToken ?? string.Empty; }
            set { _accessToken = value; }
        }

        public string IdToken
        {
            get { return _idToken ?? string.Empty; }
            set { _idToken = value; }
        }

        public string RefreshToken
        {
            get { return _refreshToken ?? string.Empty; }
            set { _refreshToken = value; }
        }

        public string UserName
        {
            get { return _userName ?? string.Empty; }
            set { _userName = value; }
        }

        public string AccountName
        {
            get { return _accountName ?? string.Empty; }
            set { _accountName = value; }
        }

        private void ClearSelectedAccountId()
        {
            _selectedTenantId = string.Empty;
        }

        /// <summary>
        /// Empties every string field but leaves AccessExpirationDateTime unchanged.
        /// </summary>
        public void Clear()
        {
            ClearSelectedAccountId();
            _accessToken = string.Empty;
            _idToken = string.Empty;
            _refreshToken = string.Empty;
            _userName = string.Empty;
            _accountName = string.Empty;
        }

        /// <summary>
        /// Keeps user and account names as well as SelectedAccountId
        /// </summary>
        public void SetForAccessTokens(AccessTokenResponse accessToken)
        {
            // A null response leaves all three tokens as they were. User and account names are
            // never changed, and the tenant id is reset to empty on both paths.
            if (accessToken != null)
            {
                _accessToken = accessToken.AccessToken;
                _idToken = accessToken.IdToken;
                _refreshToken = accessToken.RefreshToken;
            }

            ClearSelectedAccountId();
        }
    }
}
