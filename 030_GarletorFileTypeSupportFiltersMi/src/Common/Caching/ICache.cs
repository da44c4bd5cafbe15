/*
 * Key-value store contract; what Get returns for an absent key is up to implementers.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Caching
{
    internal interface ICache<in TKey, TValue>
    {
        void Add(TKey key, TValue val);
        TValue Get(TKey key);
    }
}
