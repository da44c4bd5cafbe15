/*
 * Defines two exceptions for account states. Only the subscription one carries a detail code
 * through its base class.
 */
using System;

namespace Garletor.LanguageCloud.TerminologyProvider.Authentication.Exceptions
{
    public class LanguageCloudSubscriptionInactiveException : LanguageCloudException
    {
        /// <summary>
        /// Chains to the two-string constructor with empty strings, so both messages are empty, not
        /// null.
        /// </summary>
        public LanguageCloudSubscriptionInactiveException() : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Always passes the SubscriptionInactive code and false to the base, whatever messages are
        /// given.
        /// </summary>
        public LanguageCloudSubscriptionInactiveException(string errorMessage, string message) : base(LanguageCloudDetailCodes.SubscriptionInactive, errorMessage, message, false)
        {
        }
    }

    /// <summary>
    /// Derives straight from Exception, so it carries no detail code.
    /// </summary>
    public class QuotaReachedException : Exception
    {
        public QuotaReachedException()
            : base()
        {
        }
    }
}
