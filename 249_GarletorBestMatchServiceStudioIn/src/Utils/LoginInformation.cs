using Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Utils
{
    /// <summary>
    /// How a sign-in is to be made: with which credential, whether the sign-in dialog may be shown,
    /// and which subscription, quota and licence checks go with it.
    /// </summary>
    public class LoginInformation
    {
        /// <summary>
        /// The credential to sign in with; when null the stored one is used.
        /// </summary>
        public CredentialData Credential { get; set; }

        /// <summary>
        /// Whether the sign-in dialog is shown when no valid sign-in exists.
        /// </summary>
        public bool ShowLoginDialog { get; set; }

        /// <summary>
        /// Whether the sign-in dialog checks the licence once the user has signed in.
        /// </summary>
        public bool TriggerLicenseCheck { get; set; }

        public bool SkipSubscriptionCheck { get; set; }

        public bool ShowSubscriptionDialog { get; set; }

        public bool SkipQuotaCheck { get; set; }
    }
}
