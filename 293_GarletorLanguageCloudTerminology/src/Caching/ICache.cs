/*
 * Generic cache contract that stores data under a key and reads it back.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Caching;

public interface ICache<in TKey, TData>
{
	void Set(TKey key, TData data);
	TData Get(TKey key);
}
