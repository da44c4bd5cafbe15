namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Where one translation provider of a project cascade comes from: the cascade, the entry and
    /// its index, whether it is the entry's main provider or one of its project providers (with
    /// that provider's index), and the provider item itself.
    /// </summary>
    public class ProjectCascadeEntryData : IProjectCascadeEntryData
    {
        public ProjectCascadeEntryData(ProjectCascadeItem projectCascadeItem, ProjectCascadeEntryItem projectCascadeEntryItem,
            int projectCascadeEntryItemIndex, ProjectCascadeEntryType projectCascadeEntryType,
            int? projectTranslationProviderItemIndex, ITranslationProviderItem translationProviderItem)
        {
            ProjectCascadeItem = projectCascadeItem;
            ProjectCascadeEntryItem = projectCascadeEntryItem;
            ProjectCascadeEntryItemIndex = projectCascadeEntryItemIndex;
            ProjectCascadeEntryType = projectCascadeEntryType;
            ProjectTranslationProviderItemIndex = projectTranslationProviderItemIndex;
            TranslationProviderItem = translationProviderItem;
        }

        public ProjectCascadeItem ProjectCascadeItem { get; private set; }

        public ProjectCascadeEntryItem ProjectCascadeEntryItem { get; private set; }

        public int ProjectCascadeEntryItemIndex { get; private set; }

        public ProjectCascadeEntryType ProjectCascadeEntryType { get; private set; }

        /// <summary>
        /// Null for the entry's main translation provider.
        /// </summary>
        public int? ProjectTranslationProviderItemIndex { get; private set; }

        public ITranslationProviderItem TranslationProviderItem { get; private set; }
    }
}
