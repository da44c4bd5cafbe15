/*
 * Holds the state a translation memory settings control works from: the project configuration or
 * language direction being edited, source and target languages, services and option flags. Source
 * and target languages can be set directly only while no language direction is assigned. Assigning
 * a project configuration that is a project also supplies the source language. Server events come
 * through whichever of the configuration or the direction is present, and the provider cache is
 * built on first read.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils;
using System.Collections.Generic;
using System.ComponentModel;
namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoriesSettings {
  public class ProjectProvidersObject : IProjectProvidersObject {
    private IProjectConfiguration _projectConfiguration = null;
    private Language _sourceLanguage;
    private Language _targetLanguage;
    private ITranslationProviderCache _translationProviderCache;
    public ITranslationMemoryManagementService TranslationMemoryManagementService {
      get;
      set;
    }

    [Browsable(false), DefaultValue(null)]
    public IProjectConfiguration ProjectConfiguration {
      get {
        return this._projectConfiguration;
      }
      set {
        this._projectConfiguration = value;
        // Assigning a project copies its source language; any other configuration, or null, leaves
        // the stored source language as it was.
        if (!(this._projectConfiguration is IProject project))
          return;
        this._sourceLanguage = project.SourceLanguage;
      }
    }

    public bool OnlyAllowFileBasedTMChanges {
      get;
      set;
    }

    public IEventAggregator EventAggregator {
      get;
      set;
    }

    public bool OpenDocument {
      get;
      set;
    }

    [Browsable(false)]
    public Language SourceLanguage {
      get {
        return this._sourceLanguage;
      }
      set {
        // Once a language direction is assigned the languages are fixed, so this throws
        // InvalidOperationException; the target setter follows the same rule.
        if (this.LanguageDirection != null)
          throw new System.InvalidOperationException(StringResources.ErrorSettingSourceLanguage);
        this._sourceLanguage = value;
      }
    }

    [Browsable(false)]
    public Language TargetLanguage {
      get {
        return this._targetLanguage;
      }
      set {
        if (this.LanguageDirection != null)
          throw new System.InvalidOperationException(StringResources.ErrorSettingTargetLanguage);
        this._targetLanguage = value;
      }
    }

    public bool CanChangeSourceLanguage {
      get;
      set;
    }

    public bool CanChangeTargetLanguage {
      get;
      set;
    }

    public IEnumerable<LanguagePair> LanguageDirectionsFilter {
      get;
      set;
    }

    public IServerEvents ServerEvents {
      get {
        // The project configuration wins when both are set; with neither set the result is null.
        if (this.ProjectConfiguration != null)
          return this.ProjectConfiguration.ProjectsProvider.Application.ServerEvents;
        return this.LanguageDirection != null ? this.LanguageDirection.Configuration.ProjectsProvider.Application.ServerEvents : null;
      }
    }

    public bool MultiLanguage {
      get;
      set;
    }

    [Browsable(false), DefaultValue(null)]
    public ILanguageDirection LanguageDirection {
      get;
      set;
    }

    public ITranslationProviderService TranslationProviderService {
      get;
      set;
    }

    public ITranslationProviderCache TranslationProviderCache {
      get {
        // Built lazily on first read for the active Studio window and seeded with the providers
        // from TranslationProviderService's cache, so that service must be set before the first
        // read; a value assigned through the setter is used as it is.
        if (this._translationProviderCache == null) {
          this._translationProviderCache = new FastInteractiveTranslationProviderCache(StudioPlatform.Studio.ActiveWindow);
          this._translationProviderCache.AddTranslationProviders(this.TranslationProviderService.TranslationProviderCache);
        }
        return this._translationProviderCache;
      }
      set {
        this._translationProviderCache = value;
      }
    }

    public bool AllowOverwrite { get; set; } = true;
  }
}
