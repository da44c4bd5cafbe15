using Garletor.Core.Globalization;
using Garletor.ProjectApi.TermbaseApi;
using System;
using System.Collections.Generic;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// provides support for retrieving and serializing settings from
    /// the cascade item
    /// </summary>
    public interface IProjectConfigurationRepository
    {
        /// <summary>
        /// gets and sets the language resource bundle path
        /// </summary>
        string LanguageResourceFilePath { get; set; }
        /// <summary>
        /// gets and sets the settings bundle guid
        /// </summary>
        Guid SettingsBundleGuid { get; set; }
        /// <summary>
        /// gets and sets the setting bundles list
        /// </summary>
        ISettingsBundlesList SettingsBundles { get; set; }


        /// <summary>
        /// gets the language directions in the repository
        /// </summary>
        List<ILanguageDirection> GetLanguageDirections(IProjectConfiguration projectConfig);
        /// <summary>
        /// gets the language direction settings bundle guid for the supplied lng direction
        /// </summary>
        Guid GetLanguageDirectionSettingsBundleGuid(ILanguageDirection languageDirection);
        /// <summary>
        /// removes the supplied lng direction from the repository
        /// </summary>
        void RemoveLanguageDirection(ILanguageDirection languageDirection);
        /// <summary>
        /// adds a lng direction for the supplied languages to the repository
        /// </summary>
        ILanguageDirection AddLanguageDirection(IProjectConfiguration projectConfig, Language sourceLanguage, Language targetLanguage);
        /// <summary>
        /// retrieves the initial complex task template from the repository
        /// </summary>
        IComplexTaskTemplate GetInitialComplexTaskTemplate(IWorkflow workflow);
        /// <summary>
        /// sets the initial complex task template in the repository
        /// </summary>
        void SetInitialComplexTaskTemplate(IComplexTaskTemplate complexTaskTemplate);
        /// <summary>
        /// retrieves the termbase configuration from the repository
        /// </summary>
        IProjectTermbaseConfiguration GetTermbaseConfiguration(IRelativePathManager pathManager);
        /// <summary>
        /// sets the termbase configuration to the repository
        /// </summary>
        void SetTermbaseConfiguration(IProjectTermbaseConfiguration termbaseConfiguration, IRelativePathManager pathManager);
        /// <summary>
        /// retrieves the analysis bands from the repository
        /// </summary>
        IAnalysisBand[] GetAnalysisBands();
        /// <summary>
        /// sets the analysis bands to the repository
        /// </summary>
        void SetAnalysisBands(int[] minimumMatchValues);

        /// <summary>
        /// validates the language resources used for the current project
        /// </summary>       
        void ValidateLanguageResources(IServerEvents serverEvents);
        /// <summary>
        /// creates a manual task template for this project
        /// </summary>
        /// <param name="id">the id for the task template</param>
        IManualTaskTemplate CreateManualTaskTemplate(string id);
        /// <summary>
        /// adds a series of users to the users registry for a project
        /// </summary>
        void AddUsers(IUser[] users);
        /// <summary>
        /// adds a user to the users registry for a project
        /// </summary>
        void AddUser(IUser user);
        /// <summary>
        /// gets a user by its id
        /// </summary>
        IUser GetUserById(string userId);
        /// <summary>
        /// gets the cascade item from the configuration
        /// </summary>
        /// <param name="pathManager">path manager for the project</param>
        ProjectCascadeItem GetCascadeItem(IRelativePathManager pathManager);
        /// <summary>
        /// sets the cascade item in the configuration
        /// </summary>
        /// <param name="pathManager">path manager for the project</param>
        /// <param name="cascadeItem">cascade item</param>
        void SetCascadeItem(IRelativePathManager pathManager, ProjectCascadeItem cascadeItem);
        /// <summary>
        /// discards object level data
        /// </summary>
        void DiscardData();
        /// <summary>
        /// deletes all data in the repository - used when reusing the object
        /// (i.e. reusing the project configuration object on open project)
        /// </summary>
        void Reset();
    }
}
