/*
 * Lists five payment providers, numbered from zero in declaration order.
 */
namespace Garletor.LanguageCloud.Contracts.Payment
{
    public enum PaymentProviderEnum
    {
        Paypoint,
        SignupBonus,
        Refund,
        Sandbox,
        PurchaseOrder
    }
}
