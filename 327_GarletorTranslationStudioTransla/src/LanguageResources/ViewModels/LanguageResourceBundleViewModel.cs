using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
	/// <summary>
	/// A row of the language resource bundles grid: one language's bundle of the group, with the language's flag and
	/// name. The placeholder row is where a new language is picked.
	/// </summary>
	public class LanguageResourceBundleViewModel : ViewModelBase
	{
		/// <param name="languageResourceBundle">The bundle the row shows.</param>
		/// <param name="getLanguageResourceType">The resource type of a grid column, by its display index (null for
		/// the language column); the resource cells it serves wait with the language resource editors.</param>
		/// <param name="languageFlagService">Gives the language's flag.</param>
		public LanguageResourceBundleViewModel(LanguageResourceBundle languageResourceBundle,
			Func<int, LanguageResourceType?> getLanguageResourceType, ILanguageFlagService languageFlagService)
		{
			LanguageResourceBundle = languageResourceBundle;
			LanguageFlag = languageFlagService?.GetLanguageFlag(LanguageCode);
		}

		public LanguageResourceBundle LanguageResourceBundle { get; }

		public string LanguageCode => LanguageResourceBundle.LanguageCode;

		/// <summary>
		/// The language's name as the grid shows it (and sorts the rows by).
		/// </summary>
		public string LanguageDisplayName => new Language(LanguageCode).DisplayName ?? LanguageCode;

		public Image LanguageFlag { get; }

		/// <summary>
		/// The row's resources hold no invalid entries: the bundle keeps none of its own yet (they wait with the
		/// language resource editors), so the row has no errors.
		/// </summary>
		public bool HasErrors => false;

		public List<LanguageResourceType> AvailableTypes
		{
			get => Get(() => AvailableTypes);
			set => Set(() => AvailableTypes, value);
		}

		public bool IsPlaceholder
		{
			get => Get(() => IsPlaceholder);
			set => Set(() => IsPlaceholder, value);
		}

		public bool IsReadOnly
		{
			get => Get(() => IsReadOnly);
			set => Set(() => IsReadOnly, value);
		}

		public bool IsDeleteAllowed
		{
			get => Get(() => IsDeleteAllowed);
			set => Set(() => IsDeleteAllowed, value);
		}
	}
}
