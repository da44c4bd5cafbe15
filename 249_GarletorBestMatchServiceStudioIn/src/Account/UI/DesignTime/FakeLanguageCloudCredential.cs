using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Garletor.BestMatchService.Common.Identity;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Model;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.DesignTime
{
    /// <summary>
    /// The attribute tells coverage tools to skip this class, because it only serves the designer.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class FakeLanguageCloudCredential : ILanguageCloudCredential
    {
        public string LastName => throw new NotImplementedException();

        public string FirstName => throw new NotImplementedException();

        public string RefreshToken => throw new NotImplementedException();

        public string IdToken => throw new NotImplementedException();

        public string AccessToken => throw new NotImplementedException();

        /// <summary>
        /// This is the only member a design-time view can read without an exception.
        /// </summary>
        public string UserName => "Design Time Fake User Name";

        public IAccount SelectedAccount => throw new NotImplementedException();

        public bool Persist => throw new NotImplementedException();

        /// <summary>
        /// Both the getter and the setter throw, so even assigning a list here fails.
        /// </summary>
        public IList<IAccount> Accounts { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public bool IsLoggedIn => throw new NotImplementedException();

        public DateTime? AccessExpirationDateTime => throw new NotImplementedException();

        /// <summary>
        /// This is a field-like event, so subscribing to it works, but nothing in this class ever
        /// raises it.
        /// </summary>
        public event EventHandler CredentialLoginStatusChanged;

        public List<IAccount> GetFullyLoggedAccounts()
        {
            throw new NotImplementedException();
        }

        public bool HasValidConnection()
        {
            throw new NotImplementedException();
        }

        public bool IsMfaValidationRequiredForSelectedAccount()
        {
            throw new NotImplementedException();
        }

        public bool IsValid()
        {
            throw new NotImplementedException();
        }

        public void LoadFromFile()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Login, token refresh and account selection all throw, so this fake cannot stand in for a
        /// credential at run time.
        /// </summary>
        public bool Login()
        {
            throw new NotImplementedException();
        }

        public bool LoginWithAccessToken(AccessTokenResponse accessToken)
        {
            throw new NotImplementedException();
        }

        public bool Logout()
        {
            throw new NotImplementedException();
        }

        public void SetWorkingAccount(IAccount account, CancellationToken cancellationToken)
        {
            throw new NotImplementedException();
        }

        public bool UpdateRefreshToken()
        {
            throw new NotImplementedException();
        }
    }
}
