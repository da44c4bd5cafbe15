/*
 * Names the Credit and Debit payment states plus an All value, numbered 0 to 2.
 */
namespace Garletor.LanguageCloud.Contracts.Payment
{
    public enum PaymentState
    {
        Credit,
        Debit,
        All
    }
}
