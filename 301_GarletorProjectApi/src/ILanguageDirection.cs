using System;
using Garletor.ProjectApi.Settings;
using Garletor.Core.Globalization;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents a language direction, implements ISettings
    /// </summary>
    public interface ILanguageDirection : IObjectWithSettings, IDisposable
    {
        /// <summary>
        /// dispatched when the source language changes
        /// </summary>
        event EventHandler<LanguageDirectionChangeEventArgs> SourceLanguageChanged;
        /// <summary>
        /// dispatched when the target language changes
        /// </summary>
        event EventHandler<LanguageDirectionChangeEventArgs> TargetLanguageChanged;
        /// <summary>
        /// dispatched when the TM cascade for the language direction changes
        /// </summary>
        event EventHandler TranslationMemoryProviderCascadeChanged;
        /// <summary>
        /// gets the language direction guid
        /// </summary>
        Guid Guid { get; }
        /// <summary>
        /// gets the guid of the bundle belonging to this lng direction
        /// </summary>
        Guid SettingsBundleGuid { get; }
        /// <summary>
        /// gets and sets the source language of the language direction
        /// </summary>
        Language SourceLanguage { get; set; }
        /// <summary>
        /// gets and sets the target language of the language direction 
        /// </summary>
        Language TargetLanguage { get; set; }
        /// <summary>
        /// get the parent project configuration
        /// </summary>
        IProjectConfiguration Configuration { get; }
        /// <summary>
        /// enforce that local TMs and MTs are valid
        /// </summary>
        void ValidateLocalTranslationMemoryPaths(IServerEvents serverEvents);
        /// <summary>
        /// don't raise events
        /// </summary>
        void SuspendEvents();
        /// <summary>
        /// restore raising events
        /// </summary>
        /// <param name="raiseEvents">true if events should be raised during this call</param>
        /// <returns>true if events were suspended, false otherwise</returns>
        bool ResumeEvents(bool raiseEvents);
        /// <summary>
        /// whther the current language direction has events suspended or not
        /// </summary>
        bool EventsSuspended { get; }
        /// <summary>
        /// gets a reference to the AutoSuggestDictionaries object
        /// </summary>
        IAutoSuggestDictionaries AutoSuggestDictionaries { get; }
        /// <summary>
        /// gets the cascade item that drives this language direction
        /// </summary>
        ProjectCascadeItem CascadeItem { get; }
    }
}
