/*
 * Locates one project cascade entry: the cascade item, the entry item with its index and type, and
 * the translation provider item.
 */
namespace Garletor.ProjectApi
{
    public interface IProjectCascadeEntryData
    {
        ProjectCascadeEntryItem ProjectCascadeEntryItem { get; }

        int ProjectCascadeEntryItemIndex { get; }

        ProjectCascadeEntryType ProjectCascadeEntryType { get; }

        ProjectCascadeItem ProjectCascadeItem { get; }

        /// <summary>
        /// Nullable, so the provider index can be absent.
        /// </summary>
        int? ProjectTranslationProviderItemIndex { get; }

        ITranslationProviderItem TranslationProviderItem { get; }
    }
}
