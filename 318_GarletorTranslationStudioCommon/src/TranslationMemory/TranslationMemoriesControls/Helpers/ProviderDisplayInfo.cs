/*
 * Works out how a translation provider item is presented: its tooltip, whether it is machine
 * translation, and which project language directions the memory behind it supports. Providers come
 * from the project's provider cache with the service's credential store, and disabled items are
 * loaded only when a caller asks for them. Load failures go to the project's server events when
 * those exist and are otherwise rethrown. A missing file triggers a check of external resources
 * and at most one reload with the cache refreshed. The tooltip joins display info from the first
 * matching UI factory with an upgrade or reindex notice for the memory.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Helpers
{
	public class ProviderDisplayInfo
	{
		/// <summary>
		/// Supplies the provider service, provider cache, language-direction filter, server events
		/// and project configuration for the lookups below.
		/// </summary>
		private readonly IProjectProvidersObject _projectProvidersObject;
		/// <summary>
		/// Used only to log failures while reading display info.
		/// </summary>
		private readonly ILogger _log;

		public ProviderDisplayInfo(
			IProjectProvidersObject projectProvidersObject,
			ILogger log)
		{
			_projectProvidersObject = projectProvidersObject;
			_log = log;
		}

		/// <summary>
		/// The text is built in order from the provider's own tooltip, then at most one upgrade or
		/// reindex notice. If both give nothing, a generic unknown-provider message is returned
		/// instead.
		/// </summary>
		public string GetTooltipText(ITranslationProviderItem translationProviderItem)
		{
			var tooltipText = string.Empty;
			var tpDisplayInfo = GetTranslationProviderDisplayInfo(translationProviderItem);
			
			if (tpDisplayInfo != null)
			{
				tooltipText = tpDisplayInfo.TooltipText;
			}

			// Enabled items load normally. A disabled item yields a memory only when it is
			// file-based, so for any other disabled item the checks below receive null.
			var tmArtefact = GetTranslationProvider(translationProviderItem) ?? GetDisabledFileBasedTranslationMemoryProvider(translationProviderItem);

			// still need to check these separately as they are about client and server-based TMs, not provider info.
			if (TranslationMemoryUpgradeUtil.TranslationMemoryRequiresUpgradeOrFGASupportRecommended(tmArtefact as ITranslationMemory))
			{
				bool fileBasedTmWithAsianLanguageNeedsUpgrade = TranslationMemoryUpgradeUtil.TranslationMemoryWithAsianLanguageRequiresUpgrade(tmArtefact as ITranslationMemory);
				// The blank line made of two CRLF pairs is added only when text already exists, so
				// a notice on its own has no leading break. Asian-language memories that need an
				// upgrade get the select-and-upgrade resource; others get the generic one.
				tooltipText += (!string.IsNullOrEmpty(tooltipText) ? "\r\n\r\n" : string.Empty) +
							   (fileBasedTmWithAsianLanguageNeedsUpgrade
								   ? StringResources.TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM_SelectAndUpgrade
								   : StringResources.TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM_GenericTooltip);
			}
			else if (TranslationMemoryUpgradeUtil.TranslationMemoryRequiresReindex(tmArtefact as ITranslationMemory))
			{
				tooltipText += (!string.IsNullOrEmpty(tooltipText) ? "\r\n\r\n" : string.Empty) + StringResources.TranslationMemoriesControl_MaintainRequired;
			}

			if (!string.IsNullOrEmpty(tooltipText))
			{
				return tooltipText;
			}

			return StringResources.TranslationMemoriesControl_UnknownTPMessage;
		}

		/// <summary>
		/// Returns a memory only for a non-null, disabled, file-based item, loaded without
		/// refreshing the cache. Any other item, or a provider that is not a translation memory,
		/// yields null.
		/// </summary>
		internal ITranslationProvider GetDisabledFileBasedTranslationMemoryProvider(ITranslationProviderItem translationProviderItem)
		{
			ITranslationProvider provider = null;

			if (translationProviderItem != null && !translationProviderItem.Enabled && translationProviderItem.IsFileBasedTranslationMemory())
			{
				provider = GetTranslationProvider(translationProviderItem, true, false);
			}

			return provider as ITranslationMemory;
		}

		/// <summary>
		/// getDisabledProvider lets disabled items through, and refreshCache is passed to the cache
		/// lookup and also marks the single retry after a missing file. Returns null for a null
		/// item, for a disabled item when not asked for, and after any failure handed to server
		/// events.
		/// </summary>
		internal ITranslationProvider GetTranslationProvider(
			ITranslationProviderItem translationProviderItem,
			bool getDisabledProvider,
			bool refreshCache)
		{
			if (translationProviderItem == null)
			{
				return null;
			}

			if (!translationProviderItem.Enabled && !getDisabledProvider)
			{
				// return null if not active. 
				return null;
			}

			try
			{
				var credentialStore = _projectProvidersObject.TranslationProviderService.TranslationProviderCredentialStore;
				var provider = _projectProvidersObject.TranslationProviderCache.GetTranslationProvider(translationProviderItem.Uri, translationProviderItem.State, credentialStore, false, refreshCache);

				if (_projectProvidersObject.LanguageDirectionsFilter != null && _projectProvidersObject.LanguageDirectionsFilter.Any())
				{
					provider.SupportsLanguageDirection(_projectProvidersObject.LanguageDirectionsFilter.First());
				}

				return provider;
			}
			catch (TranslationProviderAuthenticationException ex)
			{
				// With server events present, the authentication failure is reported to them and
				// the method returns null; without them the exception goes to the caller.
				if (_projectProvidersObject.ServerEvents != null)
				{
					_projectProvidersObject.ServerEvents.HandleTranslationProviderAuthenticationException(translationProviderItem, ex, false);
				}
				else
				{
					throw;
				}
			}
			catch (FileNotFoundException)
			{
				// External resources are verified in both branches, reporting through server
				// events when they exist.
				if (_projectProvidersObject.ServerEvents != null)
				{
					_projectProvidersObject.ProjectConfiguration.VerifyExternalResources(_projectProvidersObject.ServerEvents);
				}
				else
				{
					_projectProvidersObject.ProjectConfiguration.VerifyExternalResources();
				}

				// A file-based memory whose file is gone returns null. Anything else is loaded
				// again once with refreshCache set to true.
				if (refreshCache ||
				    (FileBasedTranslationMemory.IsFileBasedTranslationMemory(translationProviderItem.Uri) &&
				    !FileBasedTranslationMemoryUtils.DoesTranslationMemoryExist(translationProviderItem.Uri)))
				{
					return null;
				}

				// Example: a first call with refreshCache false on a server-based item throws
				// FileNotFoundException and is reloaded with true. If that throws again, the
				// refreshCache test returns null, so recursion stops after one level.
				// getDisabledProvider is carried through unchanged.
				return GetTranslationProvider(translationProviderItem, getDisabledProvider, true);
			}
			catch (Exception ex)
			{
				// Comes after the specific catches, so authentication and missing-file failures
				// never reach it.
				if (_projectProvidersObject.ServerEvents != null)
				{
					_projectProvidersObject.ServerEvents.HandleTranslationProviderException(translationProviderItem, ex);
				}
				else
				{
					throw;
				}
			}

			// Reached only when a caught exception was handed to server events instead of being
			// rethrown.
			return null;
		}

		/// <summary>
		/// Enabled items only, taken from the cache without a refresh.
		/// </summary>
		internal ITranslationProvider GetTranslationProvider(ITranslationProviderItem translationProviderItem)
		{
			return GetTranslationProvider(translationProviderItem, false, false);
		}

		/// <summary>
		/// Loads the provider even when it is disabled, and returns null unless it is a translation
		/// memory. The Where is deferred, so the memory is asked about support again each time the
		/// result is enumerated.
		/// </summary>
		internal System.Collections.Generic.IEnumerable<ILanguageDirection> GetLanguageDirections(ITranslationProviderItem item)
		{
			var provider = GetTranslationProvider(item, true, false);

			var translationMemory = provider as ITranslationMemory;
			if (translationMemory == null)
			{
				return null;
			}

			return _projectProvidersObject.ProjectConfiguration.LanguageDirections.Where(delegate(ILanguageDirection direction)
			{
				var languagePair = GetLanguagePair(direction);
				return translationMemory.SupportsLanguageDirection(languagePair);
			});
		}

		/// <summary>
		/// Pairs the source and target cultures of a project direction for the memory's support
		/// check.
		/// </summary>
		private LanguagePair GetLanguagePair(ILanguageDirection languageDirection)
		{
			return new LanguagePair(
				languageDirection.SourceLanguage.CultureInfo,
				languageDirection.TargetLanguage.CultureInfo);
		}

		public bool IsMachineTranslation(ITranslationProviderItem translationProviderItem)
		{
			// A null item counts as not machine translation.
			if (translationProviderItem == null)
			{
				return false;
			}

			return translationProviderItem.GetTranslationMethod() == TranslationMethod.MachineTranslation;
		} 

		/// <summary>
		/// The first non-null UI factory that accepts the item's URI supplies the info. No match
		/// returns null, and any exception, including one thrown by a factory, is logged and also
		/// returns null.
		/// </summary>
		public TranslationProviderDisplayInfo GetTranslationProviderDisplayInfo(ITranslationProviderItem translationProviderItem)
		{
			try
			{
				foreach (var translationProviderFactory in _projectProvidersObject.TranslationProviderService.TranslationProviderFactoriesUI)
				{
					if (translationProviderFactory != null && translationProviderFactory.SupportsTranslationProviderUri(translationProviderItem.Uri))
					{
						return translationProviderFactory.GetDisplayInfo(translationProviderItem.Uri, translationProviderItem.State);
					}
				}
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error getting provider display info");
			}

			return null;
		}
	}
}
