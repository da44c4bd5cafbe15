/*
 * Separates an ordinary Payment from a CreditDeposit, numbered 0 and 1.
 */
namespace Garletor.LanguageCloud.Contracts.Payment
{
    public enum PaymentType
    {
        Payment, CreditDeposit
    }
}
