using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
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
		/// the language column).</param>
		/// <param name="languageFlagService">Gives the language's flag.</param>
		public LanguageResourceBundleViewModel(LanguageResourceBundle languageResourceBundle,
			Func<int, LanguageResourceType?> getLanguageResourceType, ILanguageFlagService languageFlagService)
		{
			LanguageResourceBundle = languageResourceBundle;
			LanguageFlag = languageFlagService?.GetLanguageFlag(LanguageCode);
			_getLanguageResourceType = getLanguageResourceType;
			EditCommand = new RelayCommand<int>(Edit, CanEdit);
		}

		private readonly Func<int, LanguageResourceType?> _getLanguageResourceType;

		/// <summary>
		/// Opens the editor of the resource in the grid column of the display index given, on the row's bundle.
		/// </summary>
		public ICommand EditCommand { get; }

		/// <summary>
		/// The resources that have an editor: the word lists, the date and time patterns, the number separators, the
		/// measurement units, the currency formats and the segmentation rules.
		/// </summary>
		private static readonly LanguageResourceType[] EditableTypes =
		{
			LanguageResourceType.Variables, LanguageResourceType.Abbreviations, LanguageResourceType.OrdinalFollowers,
			LanguageResourceType.ShortDateFormats, LanguageResourceType.LongDateFormats, LanguageResourceType.ShortTimeFormats,
			LanguageResourceType.LongTimeFormats, LanguageResourceType.NumbersSeparators, LanguageResourceType.MeasurementUnits,
			LanguageResourceType.CurrencyFormats, LanguageResourceType.SegmentationRules
		};

		private bool CanEdit(int displayIndex)
		{
			return !IsPlaceholder && !IsReadOnly && _getLanguageResourceType(displayIndex) is LanguageResourceType type
				&& EditableTypes.Contains(type);
		}

		private void Edit(int displayIndex)
		{
			LanguageResourceType type = _getLanguageResourceType(displayIndex).Value;
			new LanguageResourceEditorFactory().CreateLanguageResourceEditor(type, LanguageResourceBundle)
				.Edit(new LanguageResourceEntry(type, LanguageResourceBundle));
		}

		public LanguageResourceBundle LanguageResourceBundle { get; }

		public string LanguageCode => LanguageResourceBundle.LanguageCode;

		/// <summary>
		/// The language's name as the grid shows it (and sorts the rows by).
		/// </summary>
		public string LanguageDisplayName => new Language(LanguageCode).DisplayName ?? LanguageCode;

		public Image LanguageFlag { get; }

		/// <summary>
		/// The row's resources hold no invalid entries: the word list editors keep only valid lists.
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
