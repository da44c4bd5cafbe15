/*
 * Lists four billing periods from shortest to longest, numbered 0 to 3.
 */
namespace Garletor.LanguageCloud.Contracts.Subscription
{
    public enum BillingPeriod
    {
        MONTH, THREEMONTHS, SIXMONTHS, YEAR
    }
}
