using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.TranslationResourcesApi.TM;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// The data the new project wizard works on: the project it creates and what it is created from.
    /// </summary>
    public interface IProjectWizardData : IWizardData
    {
        event EventHandler ProjectChanged;

        event EventHandler ProjectNameChanged;

        event EventHandler ProjectTemplateChanged;

        event EventHandler ReferenceProjectChanged;

        IProjectManagementService ProjectManagementService { get; }

        IProjectServer ProjectServer { get; }

        IProjectsProvider ProjectsProvider { get; }

        /// <summary>
        /// The project being created; null until the wizard has made it.
        /// </summary>
        IProject Project { get; set; }

        string ProjectName { get; set; }

        string ProjectLocation { get; }

        /// <summary>
        /// The path of the project template the project is created from.
        /// </summary>
        string SelectedProjectTemplate { get; set; }

        /// <summary>
        /// The path of the project whose settings the project takes.
        /// </summary>
        string SelectedReferenceProject { get; set; }

        /// <summary>
        /// The task sequence that prepares the project's files; the project's start sequence when none is set.
        /// </summary>
        IComplexTaskTemplate TaskTemplate { get; set; }

        /// <summary>
        /// Files dropped on the studio that start the wizard.
        /// </summary>
        List<string> DropFiles { get; }

        List<string> AddFiles { get; }

        List<string> AddFolders { get; }

        ITranslationProviderCache TranslationProviderCache { get; }

        ITranslationProviderCredentialStore TranslationProviderCredentialStore { get; }

        IEnumerable<IMultiTmLanguageDirectionFactory> MultiTmLanguageDirectionFactories { get; }
    }
}
