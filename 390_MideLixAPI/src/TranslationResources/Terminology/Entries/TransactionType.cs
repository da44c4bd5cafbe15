/*
 * The kind of EntryTransaction: a change to, or the creation of, an entry or term.
 */
namespace MideLix.API.TranslationResources.Terminology.Entries
{
    public enum TransactionType
    {
        Modification,
        Origination
    }
}
