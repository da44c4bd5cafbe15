/*
 * Lists five payment statuses; only appending new members keeps the existing numbers.
 */
namespace Garletor.LanguageCloud.Contracts.Payment
{
    public enum PaymentStatus
    {
        Pending, Processed, Confirmed, Canceled, Refund
    }
}
