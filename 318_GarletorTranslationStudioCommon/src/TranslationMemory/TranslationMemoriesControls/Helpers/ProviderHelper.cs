/*
 * Resolves translation provider items into live provider objects and builds the display state of
 * provider rows. ProviderHelper looks providers up through a cache that it creates on first use
 * and stores on the shared provider object. When a file is missing, it verifies external resources
 * and retries once. It also applies the multi-language direction filter. ProvidersDisplayService
 * works through a ProviderDisplayInfo: it refreshes providers after plug-in edits, sets row names
 * and tooltips, and starts background maintenance checks, tracking their URIs in a concurrent
 * dictionary so only one check per URI runs at a time.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Helpers
{
	/// <summary>
	/// All state lives on the shared provider object, including the cache built on first use, so
	/// helpers created over the same object share one cache.
	/// </summary>
	public class ProviderHelper : IProviderHelper
	{
		private readonly IProjectProvidersObject _projectProvidersObject;

		public ProviderHelper(IProjectProvidersObject projectProvidersObject)
		{
			_projectProvidersObject = projectProvidersObject;
		}

        /// <summary>
        /// Public entry point; it always starts with the retry flag off, which allows exactly one
        /// missing-file recovery.
        /// </summary>
        public ITranslationProvider GetTranslationProvider(ITranslationProviderItem translationProviderItem, bool getDisabledProvider, bool refreshCache)
        {
            return GetTranslationProvider(translationProviderItem, getDisabledProvider, refreshCache, false);
        }

        /// <summary>
        /// Returns null in four cases: for a null item; for a disabled item unless
        /// getDisabledProvider is set; for a file-based TM whose file is really gone; and on a
        /// second missing-file failure. Authentication failures and any other failures are passed
        /// to ServerEvents when it exists and then yield null. Without ServerEvents they are
        /// rethrown to the caller.
        /// </summary>
        private ITranslationProvider GetTranslationProvider(ITranslationProviderItem translationProviderItem, bool getDisabledProvider, bool refreshCache, bool retryingAfterMissingFile)
        {
            if (translationProviderItem == null)
            {
                return null;
            }

            if (!translationProviderItem.Enabled && !getDisabledProvider)
            {
                // The provider isn't enabled so we shouldn't be returning whatever
                // we can find. Alle provider items are saved in the cache also if not
                // selected and if not removed from the cache once in a while memory will
                // quickly run out. 
                return null;
            }

            try
            {
                // The service's credential store is handed to the cache so it can open the
                // provider with stored credentials.
                ITranslationProviderCredentialStore credentialStore = _projectProvidersObject.TranslationProviderService.TranslationProviderCredentialStore;
                // refreshCache is passed through from the caller; the recovery retry after a
                // missing file always passes false here.
                var provider = GetTranslationProviderCache().GetTranslationProvider(
                    translationProviderItem.Uri, translationProviderItem.State, credentialStore, false, refreshCache);
                if (_projectProvidersObject.LanguageDirectionsFilter != null && _projectProvidersObject.LanguageDirectionsFilter.Any())
                {
                    provider.SupportsLanguageDirection(_projectProvidersObject.LanguageDirectionsFilter.First());
                }
                return provider;
            }
            catch (TranslationProviderAuthenticationException e)
            {
                // When ServerEvents exists, the authentication problem goes to it and control
                // falls through to return null; otherwise the original exception propagates.
                if (_projectProvidersObject.ServerEvents != null)
                {
                    _projectProvidersObject.ServerEvents.HandleTranslationProviderAuthenticationException(translationProviderItem, e, false);
                }
                else
                {
                    throw;
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // A second missing-file failure in the same call chain gives up instead of
                // recursing again, so recovery is attempted at most once.
                if (retryingAfterMissingFile)
                {
                    return null;
                }
                // Verify that the external resource actually still exist. Things like term bases and
                // fuzzy indexes can go missing.
                if (_projectProvidersObject.ServerEvents != null)
                {
                    // Re-checks the project's external resources, handing over ServerEvents only
                    // when it exists.
                    _projectProvidersObject.ProjectConfiguration.VerifyExternalResources(_projectProvidersObject.ServerEvents);
                }
                else
                {
                    _projectProvidersObject.ProjectConfiguration.VerifyExternalResources();
                }

                // Check if it is really the provider that is missing
                if (FileBasedTranslationMemory.IsFileBasedTranslationMemory(translationProviderItem.Uri) &&
                    !FileBasedTranslationMemoryUtils.DoesTranslationMemoryExist(translationProviderItem.Uri))
                {
                    return null;
                }
                // The external resource issue has been resolved. Try again.
                return GetTranslationProvider(translationProviderItem, getDisabledProvider, false, true);
            }
            catch (Exception e)
            {
                // Any other exception is reported through ServerEvents and yields null, or is
                // rethrown when there is no ServerEvents.
                if (_projectProvidersObject.ServerEvents != null)
                {
                    _projectProvidersObject.ServerEvents.HandleTranslationProviderException(translationProviderItem, e);
                }
                else
                {
                    throw;
                }
            }
            // Reached only after an authentication or general exception has been handed to
            // ServerEvents.
            return null;
        }
        /// <summary>
        /// Returns the first item whose URI matches, or null. It searches the main provider item of
        /// every cascade entry first, and only then the additional project items of every entry. A
        /// missing cascade is treated as an empty list.
        /// </summary>
        public ITranslationProviderItem GetTranslationProviderItem(Uri uri)
        {
            var cascadeEntryItems = _projectProvidersObject.ProjectConfiguration.CascadeItem?.CascadeEntryItems ?? new System.Collections.Generic.List<ProjectCascadeEntryItem>();
            ITranslationProviderItem translationProviderItem = cascadeEntryItems
                   .Select(c => c.MainTranslationProviderItem)
                   .FirstOrDefault(i => i?.Uri == uri);
            return translationProviderItem ?? cascadeEntryItems
                    .SelectMany(c => c.ProjectTranslationProviderItems)
                    .FirstOrDefault(i => i?.Uri == uri);
        }

		/// <summary>
		/// True only for file-based or server-based TMs. The lookup forces a cache refresh, and a
		/// disabled item counts as unsupported because the lookup returns null for it.
		/// </summary>
		public bool SupportsTm(ITranslationProviderItem item)
		{
			var provider = GetTranslationProvider(item, false, true);
			return provider is FileBasedTranslationMemory || provider is ServerBasedTranslationMemory;
		}

		/// <summary>
		/// Returns true only in multi-language mode with a direction filter, when the provider
		/// resolves but supports none of the filtered directions. A null item, single-language
		/// mode, a null filter or an unresolvable provider all mean not filtered. Example: with
		/// filters en-US→de-DE and en-US→fr-FR and a TM supporting only en-US→fr-FR, the second
		/// pass of the loop returns false. An empty, non-null filter list filters every resolvable
		/// provider, because the loop never runs.
		/// </summary>
		public bool CheckIsFiltered(ITranslationProviderItem translationProviderItem)
		{
			if (translationProviderItem == null)
			{
				return false;
			}
			if (!_projectProvidersObject.MultiLanguage)
			{
				return false;
			}
			if (_projectProvidersObject.LanguageDirectionsFilter == null)
			{
				return false;
			}

			// There are language filters. Check if the provider supports any of them
			var translationProvider = GetTranslationProvider(translationProviderItem, false, false);
			if (translationProvider == null)
			{
				// The provider is missing so don't filter it
				return false;
			}
			foreach (var languageDirectionFilter in _projectProvidersObject.LanguageDirectionsFilter)
			{
				if (translationProvider.SupportsLanguageDirection(languageDirectionFilter))
				{
					// The provider supports one language. Don't filter it
					return false;
				}
			}

			// The provider supports no languages. Filter it
			return true;
		}



		/// <summary>
		/// On the first call, builds an interactive cache tied to the active window and seeds it
		/// with the service's already cached providers. Later calls return that same instance,
		/// stored on the shared object.
		/// </summary>
		private ITranslationProviderCache GetTranslationProviderCache()
		{
			if (_projectProvidersObject.TranslationProviderCache == null)
			{
				_projectProvidersObject.TranslationProviderCache = new TranslationMemoriesControlUtils.FastInteractiveTranslationProviderCache(StudioPlatform.Studio.ActiveWindow);
				_projectProvidersObject.TranslationProviderCache.AddTranslationProviders(_projectProvidersObject.TranslationProviderService.TranslationProviderCache);
			}
			return _projectProvidersObject.TranslationProviderCache;
		}
	}

	/// <summary>
	/// Turns provider items and cascade entries into row data: display name, tooltip and
	/// maintenance flag. Provider lookups are delegated to the injected ProviderDisplayInfo.
	/// </summary>
	public class ProvidersDisplayService
	{
		private readonly IProjectProvidersObject _projectProvidersObject;
		private readonly ILogger _log;
		private readonly ProviderDisplayInfo _providerDisplayInfo;
		/// <summary>
		/// Used as a set of URIs whose maintenance check is in progress; the int values are
		/// placeholders and are never read.
		/// </summary>
		private readonly System.Collections.Concurrent.ConcurrentDictionary<Uri, int> _runningHealthChecks = new System.Collections.Concurrent.ConcurrentDictionary<Uri, int>(); // No concurrent hashset in .NET framework (only on .NET 5 and up)

		public ProvidersDisplayService(IProjectProvidersObject projectProvidersObject, ILogger log, ProviderDisplayInfo providerDisplayInfo)
		{
			_projectProvidersObject = projectProvidersObject;
			_log = log;
			_providerDisplayInfo = providerDisplayInfo;
		}

		/// <summary>
		/// A null entry gives null; otherwise the lookup uses the entry's main provider item.
		/// </summary>
		internal ITranslationProvider GetDisabledFileBasedTranslationMemoryProvider(ProjectCascadeEntryItem cascadeEntryItem)
		{
			if (cascadeEntryItem == null)
			{
				return null;
			}

			return _providerDisplayInfo.GetDisabledFileBasedTranslationMemoryProvider(cascadeEntryItem.MainTranslationProviderItem);
		}

		/// <summary>
		/// Loads the entry's provider, even when it is disabled, without refreshing the cache, then
		/// opens the plug-in's edit UI with the configured language pairs. It returns quietly if
		/// the provider or its UI factory cannot be found, or if the edit reports false.
		/// </summary>
		internal void EditPlugInProvider(ProviderModel providerModel, ProjectCascadeEntryItem entry)
		{
			var translationProvider = _providerDisplayInfo.GetTranslationProvider(entry.MainTranslationProviderItem, true, refreshCache: false);
			if (translationProvider == null)
			{
				return;
			}

			var winFormsProvider = _projectProvidersObject.TranslationProviderService.GetTranslationProviderFactoryUI(translationProvider);

			if (winFormsProvider == null)
			{
				return;
			}

			var languagePairs = GetConfiguredLanguagePairs();
			// Open provider
			var result = winFormsProvider.Edit(StudioPlatform.Studio.DefaultOwnerWindow, translationProvider, languagePairs.ToArray(), _projectProvidersObject.TranslationProviderService.TranslationProviderCredentialStore);

			// Check the result of edit, if result is "failed" then leave provider as is
			if (!result)
			{
				return;
			}

			// Copying the URI and serialized state back keeps the saved entry in step with
			// whatever the edit changed; the row model's URI is updated as well so lookups by URI
			// still match.
			entry.MainTranslationProviderItem.Uri = translationProvider.Uri;
			entry.MainTranslationProviderItem.State = translationProvider.SerializeState();
			providerModel.Uri = translationProvider.Uri;

			RefreshSelectedTranslationMemory(providerModel, entry);
		}

		/// <summary>
		/// Multi-language mode gives one pair per project direction, and none if the project has
		/// none. In single-language mode exactly one pair is returned: a full pair when both
		/// languages are set, a pair with an empty target culture code when only the source is set,
		/// or a default LanguagePair when there is no source.
		/// </summary>
		internal System.Collections.Generic.List<LanguagePair> GetConfiguredLanguagePairs()
		{
			var configuredLanguages = new System.Collections.Generic.List<LanguagePair>();

			if (_projectProvidersObject.MultiLanguage)
			{
				foreach (var languageDirection in _projectProvidersObject.ProjectConfiguration.LanguageDirections)
				{
					configuredLanguages.Add(new LanguagePair(
						languageDirection.SourceLanguage.IsoAbbreviation,
						languageDirection.TargetLanguage.IsoAbbreviation));
				}
			}
			else
			{
				if (_projectProvidersObject.SourceLanguage != null && _projectProvidersObject.TargetLanguage != null)
				{
					configuredLanguages.Add(new LanguagePair(_projectProvidersObject.SourceLanguage.IsoAbbreviation,
						_projectProvidersObject.TargetLanguage.IsoAbbreviation));
				}
				else if (_projectProvidersObject.SourceLanguage != null)
				{
					configuredLanguages.Add(new LanguagePair((Core.Globalization.CultureCode)_projectProvidersObject.SourceLanguage.IsoAbbreviation, new Core.Globalization.CultureCode("")));
				}
				else
				{
					configuredLanguages.Add(new LanguagePair());
				}
			}
			return configuredLanguages;
		}

		/// <summary>
		/// Clears the project's whole provider cache before reloading the entry's provider with a
		/// refresh and updating its row. Any entry that is not a ProjectCascadeEntryItem is handled
		/// as a TranslationProviderItem.
		/// </summary>
		internal void RefreshSelectedTranslationMemory(ProviderModel providerModel, object entry)
		{
			// The provider object might have a lot of settings saved in memory so removing it will reduce memory usage
			_projectProvidersObject.ProjectConfiguration.TranslationProviderCache.Clear();

			if (entry is ProjectCascadeEntryItem)
			{
				_providerDisplayInfo.GetTranslationProvider((entry as ProjectCascadeEntryItem).MainTranslationProviderItem, false, refreshCache: true);
				UpdateRowAvailability(providerModel, entry as ProjectCascadeEntryItem);
			}
			else
			{
				_providerDisplayInfo.GetTranslationProvider(entry as TranslationProviderItem, false, refreshCache: true);
				UpdateRowAvailability(providerModel, entry as TranslationProviderItem);
			}

			UpdateUi();
		}

		internal void UpdateUi()
		{

		}

        /// <summary>
        /// Falls back to the disabled file-based TM provider when no active provider is found, and
        /// leaves the row untouched if neither exists. Otherwise it starts a maintenance check
        /// unless one is already running for the same URI. An enabled provider that is not reported
        /// available gets the failure icon and has its status message used as the tooltip.
        /// </summary>
        internal void UpdateRowAvailability(ProviderModel providerModel, TranslationProviderItem translationProviderItem)
        {
            Image image = null;
            var translationProvider = _providerDisplayInfo.GetTranslationProvider(translationProviderItem) ?? _providerDisplayInfo.GetDisabledFileBasedTranslationMemoryProvider(translationProviderItem);
            if (translationProvider == null)
            {
                return;
            }

            string toolTipText = _providerDisplayInfo.GetTooltipText(translationProviderItem);
            // Don't start checking TM maintainance status if a previous check for a TM is already running
            if (!_runningHealthChecks.ContainsKey(translationProvider.Uri))
            {
                _runningHealthChecks.TryAdd(translationProvider.Uri, 0);
                // The check runs on a worker thread and writes NeedsMaintainance there. The
                // continuation runs on the caller's synchronization context and removes the URI
                // whether the check succeeded or faulted, so a later update can start a new check.
                Task.Factory.StartNew(() =>
                {
                    bool needsMaintenance = CheckIfProviderNeedsMaintenance(translationProvider);
                    translationProviderItem.NeedsMaintainance = needsMaintenance;
                    return needsMaintenance;
                })
                .ContinueWith(t =>
                {
                    try
                    {
                        _runningHealthChecks.TryRemove(translationProvider.Uri, out _);
                    }
                    // No matter what the outcome the removing of the uri from set should still occur 
                    catch(Exception e)
                    {
                        _log.LogError(e, "Error when setting TM maintainance status");
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            if (translationProviderItem.Enabled)
            {
                // Any availability other than true marks the row as failed and replaces the
                // tooltip with the provider's status message.
                if (translationProvider?.StatusInfo.Available != true)
                {
                    if(image != null)
                    {
                        // When an earlier image exists, the failure icon is drawn beside it rather
                        // than replacing it.
                        image = CreateCombinedImage(image, ImageResources.task_failed);
                    }
                    else
                    {
                        image = ImageResources.task_failed;
                    }
                    if (translationProvider != null)
                    {
                        toolTipText = translationProvider.StatusInfo.StatusMessage;
                    }
                }
                
            }
            // The display name from ProviderDisplayInfo wins, and the provider's own name is the
            // fallback.
            providerModel.ProviderName = _providerDisplayInfo.GetTranslationProviderDisplayInfo(translationProviderItem)?.Name ?? translationProvider.Name;
            providerModel.ProviderToolTip = toolTipText;
        }

        /// <summary>
        /// Uses the same lookup and background check as the provider-item overload, but writes the
        /// result to the cascade entry and changes nothing else on the row. The continuation
        /// removes the URI first and reads the result only when the task did not fault; errors
        /// there are logged as warnings.
        /// </summary>
        internal void UpdateRowAvailability(ProviderModel providerModel, ProjectCascadeEntryItem entry)
        {
            var translationProvider = _providerDisplayInfo.GetTranslationProvider(entry.MainTranslationProviderItem) ?? GetDisabledFileBasedTranslationMemoryProvider(entry);
            if (translationProvider == null)
            {
                return;
            }
            // Don't start checking TM maintainance status if a previous check for a TM is already running
            if (!_runningHealthChecks.ContainsKey(translationProvider.Uri))
            {
                _runningHealthChecks.TryAdd(translationProvider.Uri, 0);
                Task.Factory.StartNew(() =>
                {
                    bool needsMaintenance = CheckIfProviderNeedsMaintenance(translationProvider);
                    entry.NeedsMaintainance = needsMaintenance;
                    return needsMaintenance;
                })
                .ContinueWith(t =>
                {
                    try
                    {
                        _runningHealthChecks.TryRemove(translationProvider.Uri, out _);
                        if(!t.IsFaulted)
                        {
                            _ = t.Result;
                        }
                    }
                    catch(Exception e)
                    {
                        _log.LogWarning(e, "Error when setting TM maintainance status");
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
        /// <summary>
        /// True if any of the four upgrade checks reports work to do. All four checks always run,
        /// because |= on bool does not short-circuit.
        /// </summary>
        private static bool CheckIfProviderNeedsMaintenance(ITranslationProvider translationProvider)
        {
            bool needsMaintenance = TranslationMemoryUpgradeUtil.TranslationMemoryRequiresUpgradeOrFGASupportRecommended(translationProvider);
            needsMaintenance |= TranslationMemoryUpgradeUtil.TranslationMemoryRequiresReindex(translationProvider);
            needsMaintenance |= TranslationMemoryUpgradeUtil.TranslationMemoryRequiresModelRebuild(translationProvider);
            needsMaintenance |= TranslationMemoryUpgradeUtil.TranslationMemoryRequiresAlignment(translationProvider);
            return needsMaintenance;
        }
        /// <summary>
        /// Draws the first image at x=0 and the second at x=17 on a 33×16 canvas, so two icons up
        /// to 16 pixels wide sit side by side with a one-pixel gap. The caller owns the returned
        /// bitmap.
        /// </summary>
        private Image CreateCombinedImage(Image image1, Image image2)
        {
            Bitmap combinedImage = new Bitmap(33, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(combinedImage))
            {
                g.DrawImage(image1, 0, 0);
                g.DrawImage(image2, 17, 0);
            }
            return combinedImage;
        }
    }
}
