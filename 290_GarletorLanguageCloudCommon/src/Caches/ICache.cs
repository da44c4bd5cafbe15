/*
 * Base contract that the language and subscription cache interfaces both extend.
 */
namespace Garletor.LanguageCloud.Common.Caches
{
    public interface ICache
    {
        void Clear();

        void Refresh();
    }
}
