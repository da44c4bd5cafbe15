using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi.Settings;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.NumberAndCurrency
{
	/// <summary>
	/// The number and currency separators a language pair's translation memories substitute: the separator pairs the
	/// project's translation resources recognize for the target language and the language's own, one picked for numbers
	/// and one for currencies. The language's own pair is kept as no setting (the translation memory then uses the
	/// language's); a stored pair no resource recognizes is listed with a warning.
	/// </summary>
	public class TranslationMemoryNumbersAndCurrencySettingsPageModel : ValidationViewModelBase
	{
		private TranslationMemorySettings _settings;
		private SeparatorCombination _languageDefault;
		private List<SeparatorCombination> _combinations;

		public bool IsInProgress
		{
			get { return Get<bool>(nameof(IsInProgress)); }
			set { Set(nameof(IsInProgress), value); }
		}

		/// <summary>False when the language pair has no translation resources: only the language's own pair is offered.</summary>
		public bool HasLanguageResources
		{
			get { return Get<bool>(nameof(HasLanguageResources)); }
			set { Set(nameof(HasLanguageResources), value); }
		}

		public List<SeparatorInformations> NumberSeparators
		{
			get { return Get<List<SeparatorInformations>>(nameof(NumberSeparators)); }
			set { Set(nameof(NumberSeparators), value); }
		}

		public List<SeparatorInformations> CurrencySeparators
		{
			get { return Get<List<SeparatorInformations>>(nameof(CurrencySeparators)); }
			set { Set(nameof(CurrencySeparators), value); }
		}

		public void SetData(TranslationMemorySettings settings, CultureInfo culture, IEnumerable<List<SeparatorCombination>> recognizers,
			List<SeparatorCombination> defaultSeparators, bool hasLanguageResources)
		{
			_settings = settings;
			_languageDefault = defaultSeparators.FirstOrDefault();
			_combinations = recognizers.SelectMany(list => list).Concat(defaultSeparators)
				.GroupBy(s => new { s.GroupSeparators, s.DecimalSeparators }).Select(g => g.First()).ToList();
			HasLanguageResources = hasLanguageResources;
			Load();
		}

		/// <summary>Puts the four separators back to no setting (the language's own) and selects that pair.</summary>
		public void Reset()
		{
			_settings.NumberGroupSeparator.Reset();
			_settings.NumberDecimalSeparator.Reset();
			_settings.CurrencyGroupSeparator.Reset();
			_settings.CurrencyDecimalSeparator.Reset();
			Load();
		}

		public void Save()
		{
			Save(NumberSeparators, _settings.NumberGroupSeparator, _settings.NumberDecimalSeparator);
			Save(CurrencySeparators, _settings.CurrencyGroupSeparator, _settings.CurrencyDecimalSeparator);
		}

		private void Load()
		{
			NumberSeparators = Build(_settings.NumberGroupSeparator.Value, _settings.NumberDecimalSeparator.Value);
			CurrencySeparators = Build(_settings.CurrencyGroupSeparator.Value, _settings.CurrencyDecimalSeparator.Value);
		}

		private List<SeparatorInformations> Build(string group, string decimalSeparator)
		{
			var items = _combinations.Select(s => Item(s.GroupSeparators, s.DecimalSeparators)).ToList();
			if (string.IsNullOrEmpty(group) && string.IsNullOrEmpty(decimalSeparator))
			{
				group = _languageDefault?.GroupSeparators;
				decimalSeparator = _languageDefault?.DecimalSeparators;
			}
			var selected = items.FirstOrDefault(item => item.GroupSeparator == group && item.DecimalSeparator == decimalSeparator);
			if (selected == null && (group != null || decimalSeparator != null))
			{
				selected = Item(group, decimalSeparator);
				selected.ValidationType = ValidationType.Warning;
				selected.ValidationMessage = StringResources.TranslationMemoryNumbersAndCurrency_NotRecognized;
				items.Insert(0, selected);
			}
			if (selected != null)
			{
				selected.IsSelected = true;
			}
			return items;
		}

		private static SeparatorInformations Item(string group, string decimalSeparator)
		{
			var g = string.IsNullOrEmpty(group) ? string.Empty : group.Substring(0, 1);
			var d = string.IsNullOrEmpty(decimalSeparator) ? string.Empty : decimalSeparator.Substring(0, 1);
			return new SeparatorInformations
			{
				GroupSeparator = group,
				DecimalSeparator = decimalSeparator,
				ExampleValue = "1" + g + "234" + g + "567" + d + "89",
				ValidationType = ValidationType.OK
			};
		}

		private void Save(List<SeparatorInformations> items, Setting<string> group, Setting<string> decimalSeparator)
		{
			var selected = items?.FirstOrDefault(item => item.IsSelected);
			if (selected == null)
			{
				return;
			}
			if (_languageDefault != null && selected.GroupSeparator == _languageDefault.GroupSeparators && selected.DecimalSeparator == _languageDefault.DecimalSeparators)
			{
				group.Reset();
				decimalSeparator.Reset();
				return;
			}
			group.Value = selected.GroupSeparator;
			decimalSeparator.Value = selected.DecimalSeparator;
		}
	}
}
