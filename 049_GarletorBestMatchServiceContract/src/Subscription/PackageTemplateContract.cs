using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.BestMatchService.Contracts.Subscription
{
    /// <summary>
    /// Member names are the values written when serialized by name, so renaming one changes the
    /// wire format.
    /// </summary>
    public enum PackageType
    {
        PUBLIC,
        PRIVATE,
        CUSTOM
    }

    public enum BillingPeriod
    {
        Month,
        Threemonths,
        /// <summary>
        /// Only this member carries an explicit serialized name; the others use their plain names.
        /// </summary>
        [EnumMember(Value = "six_months")]
        Sixmonths,
        Year,
        Infinite
    }

    public enum SubscriptionCurrency
    {
        EUR,
        USD,
        GBP,
        CAD,
        JPY
    }

    /// <summary>
    /// Package offered to subscribers; BenefitTemplates and ExternalApps may be null when absent
    /// from the payload.
    /// </summary>
    public class PackageTemplateContract
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public double SetupFee { get; set; }
        public double BillingAmount { get; set; }
        public BillingPeriod BillingPeriod { get; set; }
        public double BillingFloor { get; set; }
        public IList<BenefitTemplateContract> BenefitTemplates { get; set; }
        /// <summary>
        /// Non-generic list, so element types are not checked on deserialization.
        /// </summary>
        public IList ExternalApps { get; set; }
        public PackageType Type { get; set; }
        public SubscriptionCurrency Currency { get; set; }
        public int TrialDays { get; set; }
        public bool RecurringPeriod { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long SubscribersCount { get; set; }
        public string AccountId { get; set; }
        public bool Active { get; set; }
        public bool Sandbox { get; set; }
    }
}
