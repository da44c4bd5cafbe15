/*
 * Whether a transaction created an item or modified it.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public enum TransactionType {
        Origination = 0,
        Modification = 1
    }
}
