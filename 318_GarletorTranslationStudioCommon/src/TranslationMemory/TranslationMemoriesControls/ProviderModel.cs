/*
 * View model for one provider row: display image, name and tooltip, language flags, and
 * per-provider settings for lookup, penalty, concordance search and update. A row with a
 * MainProvider is a secondary of that provider. A row without one is a main provider. Most
 * properties go through ViewModelBase Get/Set. Uri, MainProvider, IsFirstSecondary,
 * HideLanguageFlags and UnderlyingProviderItem are plain auto-properties.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls
{
	public class ProviderModel : ViewModelBase
	{
		#region Public Interface

		public Image ProviderImage
		{
			get => Get(() => ProviderImage);
			set => Set(() => ProviderImage, value);
		}

		public string ProviderName
		{
			get => Get(() => ProviderName);
			set => Set(() => ProviderName, value);
		}

		public string ProviderToolTip
		{
			get => Get(() => ProviderToolTip);
			set => Set(() => ProviderToolTip, value);
		}

		public FlagPairsModel LanguagePairFlagsImage
		{
			get => Get(() => LanguagePairFlagsImage);
			set => Set(() => LanguagePairFlagsImage, value);
		}

		public bool ProviderEnabled
		{
			get => Get(() => ProviderEnabled);
			set => Set(() => ProviderEnabled, value);
		}

		public bool PerformLookup
		{
			get => Get(() => PerformLookup);
			set => Set(() => PerformLookup, value);
		}
		public int Penalty
		{
			get => Get(() => Penalty);
			set => Set(() => Penalty, value);
		}
		public bool PerformConcordanceSearch
		{
			get => Get(() => PerformConcordanceSearch);
			set => Set(() => PerformConcordanceSearch, value);
		}
		public bool PerformUpdate
		{
			get => Get(() => PerformUpdate);
			set => Set(() => PerformUpdate, value);
		}

		public bool IsSelected
		{
			get => Get(() => IsSelected);
			set => Set(() => IsSelected, value);
		}
		public Uri Uri { get; set; }

		public ProviderModel MainProvider { get; set; }
		/// <summary>
		/// Derived on each read, so setting MainProvider switches both IsMain and IsSecondary.
		/// </summary>
		public bool IsMain => MainProvider == null;
		public bool IsSecondary => !IsMain;
		public bool IsFirstSecondary { get; set; }
		public bool IsRelatedToSelected
		{
			get => Get(() => IsRelatedToSelected);
			set => Set(() => IsRelatedToSelected, value);
		}
		public bool HideLanguageFlags { get; set; }
		/// <summary>
		/// Each of the four Enabled properties returns ProviderEnabled. DependsUpon names
		/// ProviderEnabled as their source, so disabling a provider greys out all four settings
		/// together.
		/// </summary>
		[DependsUpon(nameof(ProviderEnabled))]
		public bool PerformLookupEnabled => ProviderEnabled;
		[DependsUpon(nameof(ProviderEnabled))]
		public bool PenaltyEnabled => ProviderEnabled;
		[DependsUpon(nameof(ProviderEnabled))]
		public bool PerformConcordanceSearchEnabled => ProviderEnabled;
		[DependsUpon(nameof(ProviderEnabled))]
		public bool PerformUpdateEnabled => ProviderEnabled;
		public bool IsMachineTranslation
		{
			get => Get(() => IsMachineTranslation);
			set => Set(() => IsMachineTranslation, value);
		}
		public bool HasOverriddenLanguageSettings
		{
			get => Get(() => HasOverriddenLanguageSettings);
			set => Set(() => HasOverriddenLanguageSettings, value);
		}
		/// <summary>
		/// Keeps the project-level provider item that this row was built from.
		/// </summary>
		public ITranslationProviderItem UnderlyingProviderItem { get; set; }
		#endregion
	}
}
