using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// An entry of a project cascade: the language direction of one of the project's translation
    /// providers, with the penalty of its cascade entry and where in the project's cascade it
    /// comes from.
    /// </summary>
    public class ProjectCascadeEntry : CascadeEntry, IProjectCascadeEntry
    {
        public ProjectCascadeEntry(ITranslationProviderLanguageDirection translationProviderLanguageDirection, int penalty,
            ProjectCascadeEntryData projectCascadeEntryData)
            : base(translationProviderLanguageDirection, penalty)
        {
            ProjectCascadeEntryData = projectCascadeEntryData;
        }

        public ProjectCascadeEntryData ProjectCascadeEntryData { get; private set; }

        IProjectCascadeEntryData IProjectCascadeEntry.ProjectCascadeEntryData
        {
            get { return ProjectCascadeEntryData; }
        }
    }
}
