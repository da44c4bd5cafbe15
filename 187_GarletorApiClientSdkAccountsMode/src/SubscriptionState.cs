/*
 * Lists the states a subscription can be in. Each member carries an EnumMember string that a
 * serializer honoring that attribute, such as Newtonsoft's StringEnumConverter, reads and writes
 * in place of the member name.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    /// <summary>
    /// The members are numbered 0 to 14. That number is what gets stored when no string converter
    /// applies, so renumbering or reordering members changes the serialized form.
    /// </summary>
    public enum SubscriptionState
    {
        /// <summary>
        /// Each EnumMember string equals its member name exactly, so the wire text matches the
        /// identifier. A string outside this list maps to no member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"ENABLED")]
        ENABLED = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"ADMIN_DELETED")]
        ADMIN_DELETED = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"PAYMENT_OF_MT_USAGE_FAILED")]
        PAYMENT_OF_MT_USAGE_FAILED = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"PAYMENT_OF_BILLING_AMOUNT_FAILED")]
        PAYMENT_OF_BILLING_AMOUNT_FAILED = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"PENDING_SUBSCRIPTION_SETUP_PAYMENT")]
        PENDING_SUBSCRIPTION_SETUP_PAYMENT = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"SANDBOX_DEACTIVATED")]
        SANDBOX_DEACTIVATED = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"TRIAL_PERIOD_ENDED")]
        TRIAL_PERIOD_ENDED = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"MANUALLY_CANCELLED")]
        MANUALLY_CANCELLED = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"TRIAL_QUOTA_REACHED")]
        TRIAL_QUOTA_REACHED = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"QUOTA_REACHED")]
        QUOTA_REACHED = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"SELF_LIMIT_REACHED")]
        SELF_LIMIT_REACHED = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"SANDBOX_QUOTA_REACHED")]
        SANDBOX_QUOTA_REACHED = 11,
        [System.Runtime.Serialization.EnumMember(Value = @"DISABLED_BY_LINKED_ACCOUNT")]
        DISABLED_BY_LINKED_ACCOUNT = 12,
        [System.Runtime.Serialization.EnumMember(Value = @"AUTO_RECURRING_DISABLED")]
        AUTO_RECURRING_DISABLED = 13,
        /// <summary>
        /// A cast can still hold an integer outside 0 to 14 without matching any named member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = @"EXTERNALLY_CANCELLED")]
        EXTERNALLY_CANCELLED = 14,
    }
}
