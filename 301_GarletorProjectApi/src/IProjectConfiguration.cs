using System;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// The configuration that projects and project templates share: language directions, the
    /// translation provider cascade, termbases, file types and settings.
    /// </summary>
    public interface IProjectConfiguration : IObjectWithSettings
    {
        /// <summary>
        /// Raised after a language direction was added to the configuration.
        /// </summary>
        event EventHandler<LanguageDirectionEventArgs> LanguageDirectionAdded;

        /// <summary>
        /// Raised after a language direction was removed from the configuration.
        /// </summary>
        event EventHandler<LanguageDirectionEventArgs> LanguageDirectionRemoved;

        /// <summary>
        /// The language directions of the configuration.
        /// </summary>
        ILanguageDirection[] LanguageDirections { get; }

        /// <summary>
        /// The language direction of the configuration from the source to the target language; null when it has none.
        /// </summary>
        ILanguageDirection GetLanguageDirection(Language sourceLanguage, Language targetLanguage);

        /// <summary>
        /// The translation provider cascade that applies to all language directions unless a
        /// language direction overrides it.
        /// </summary>
        ProjectCascadeItem CascadeItem { get; }

        /// <summary>
        /// The termbases of the configuration.
        /// </summary>
        IProjectTermbaseConfiguration TermbaseConfiguration { get; set; }

        /// <summary>
        /// The file types of the configuration.
        /// </summary>
        IFileTypeConfiguration FileTypeConfiguration { get; }

        /// <summary>
        /// The translation providers opened for this configuration.
        /// </summary>
        ITranslationProviderCache TranslationProviderCache { get; }

        /// <summary>
        /// The provider that holds this configuration.
        /// </summary>
        IProjectsProvider ProjectsProvider { get; }

        /// <summary>
        /// The task template run when a project is started.
        /// </summary>
        IComplexTaskTemplate StartTaskTemplate { get; }

        /// <summary>
        /// Checks that the translation memories and termbases the configuration refers to can be
        /// reached.
        /// </summary>
        void VerifyExternalResources();

        /// <summary>
        /// Checks that the translation memories and termbases the configuration refers to can be
        /// reached, reporting through the given server events.
        /// </summary>
        void VerifyExternalResources(IServerEvents serverEvents);
    }
}
