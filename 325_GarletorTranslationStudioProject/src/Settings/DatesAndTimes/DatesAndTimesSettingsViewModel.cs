/*
 * Offers, for each of the four date and time patterns, the patterns that the target culture and
 * the translation memories' language resources recognize, and keeps the one chosen in the
 * translation memory settings. SetData must run first: it computes the recognized patterns once
 * and loads the stored values. Reset and Save then work on the same settings object, and Load
 * refreshes the lists, selections and warning that the view binds to.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.DatesAndTimes
{
	/// <summary>
	/// The date and time patterns a language pair's translation memories write substituted dates and times in: for each
	/// of the long and short date and time patterns, those the target language and its translation memories' language
	/// resources recognize, one picked. None picked is no setting (the translation memory then uses the language's own);
	/// a stored pattern no resource recognizes is still offered, and named in <see cref="Warning"/>.
	/// </summary>
	internal class DatesAndTimesSettingsViewModel : ValidationViewModelBase
	{
		private readonly IDateTimePatternComputer _dateTimePatternComputer;
		private TranslationMemorySettings _settings;
		private Dictionary<LanguageResourceType, List<string>> _recognized;

		public DatesAndTimesSettingsViewModel(IDateTimePatternComputer dateTimePatternComputer)
		{
			_dateTimePatternComputer = dateTimePatternComputer;
		}

		public bool IsInProgress
		{
			get { return Get<bool>(nameof(IsInProgress)); }
			set { Set(nameof(IsInProgress), value); }
		}

		public bool HasLanguageResources
		{
			get { return Get<bool>(nameof(HasLanguageResources)); }
			set { Set(nameof(HasLanguageResources), value); }
		}

		public List<string> LongDatePatterns { get; private set; }
		public List<string> ShortDatePatterns { get; private set; }
		public List<string> LongTimePatterns { get; private set; }
		public List<string> ShortTimePatterns { get; private set; }

		public string SelectedLongDatePattern { get; set; }
		public string SelectedShortDatePattern { get; set; }
		public string SelectedLongTimePattern { get; set; }
		public string SelectedShortTimePattern { get; set; }

		/// <summary>The stored patterns that no resource recognizes, or null.</summary>
		public string Warning { get; private set; }

		public void SetData(TranslationMemorySettings settings, CultureInfo culture, List<LanguageResourceBundle> tmRecognizers, bool hasResources)
		{
			_settings = settings;
			HasLanguageResources = hasResources;
			// The four format lists of every bundle are flattened into one distinct list of custom
			// patterns, skipping lists that are null.
			var customPatterns = tmRecognizers.SelectMany(bundle => new[] { bundle.LongDateFormats, bundle.ShortDateFormats, bundle.LongTimeFormats, bundle.ShortTimeFormats })
				.Where(list => list != null).SelectMany(list => list).Distinct().ToList();
			// Keyed by each computed resource's time resource type, so Patterns can look up the
			// long and short date and time lists by that type.
			_recognized = _dateTimePatternComputer.GetDateTimeLanguageResources(culture, null, customPatterns, false)
				.ToDictionary(resource => resource.timeResourceType, resource => resource.dateTimeExpResource.Patterns);
			Load();
		}

		/// <summary>Puts the four patterns back to no setting (the language's own).</summary>
		public void Reset()
		{
			// Needs SetData to have run, as _settings is set only there; Load then shows the
			// cleared values.
			_settings.LongDatePattern.Reset();
			_settings.ShortDatePattern.Reset();
			_settings.LongTimePattern.Reset();
			_settings.ShortTimePattern.Reset();
			Load();
		}

		public void Save()
		{
			Save(_settings.LongDatePattern, SelectedLongDatePattern);
			Save(_settings.ShortDatePattern, SelectedShortDatePattern);
			Save(_settings.LongTimePattern, SelectedLongTimePattern);
			Save(_settings.ShortTimePattern, SelectedShortTimePattern);
		}

		private void Load()
		{
			// Patterns fills this list for all four types before Warning is built from it, which
			// is why the lists are loaded first.
			var unrecognized = new List<string>();
			LongDatePatterns = Patterns(LanguageResourceType.LongDateFormats, _settings.LongDatePattern.Value, unrecognized);
			ShortDatePatterns = Patterns(LanguageResourceType.ShortDateFormats, _settings.ShortDatePattern.Value, unrecognized);
			LongTimePatterns = Patterns(LanguageResourceType.LongTimeFormatsFST, _settings.LongTimePattern.Value, unrecognized);
			ShortTimePatterns = Patterns(LanguageResourceType.ShortTimeFormatsFST, _settings.ShortTimePattern.Value, unrecognized);
			SelectedLongDatePattern = Stored(_settings.LongDatePattern.Value);
			SelectedShortDatePattern = Stored(_settings.ShortDatePattern.Value);
			SelectedLongTimePattern = Stored(_settings.LongTimePattern.Value);
			SelectedShortTimePattern = Stored(_settings.ShortTimePattern.Value);
			Warning = unrecognized.Count == 0 ? null : string.Format(StringResources.DatesAndTimes_NotRecognized, string.Join(", ", unrecognized));
			// The lists and selections are plain properties, so the view learns of new values only
			// through these notifications.
			foreach (var name in new[] { nameof(LongDatePatterns), nameof(ShortDatePatterns), nameof(LongTimePatterns), nameof(ShortTimePatterns),
				nameof(SelectedLongDatePattern), nameof(SelectedShortDatePattern), nameof(SelectedLongTimePattern), nameof(SelectedShortTimePattern), nameof(Warning) })
			{
				RaisePropertyChanged(name);
			}
		}

		private List<string> Patterns(LanguageResourceType type, string stored, List<string> unrecognized)
		{
			// Copies the recognized list, so inserting a stored pattern never alters _recognized.
			// A stored pattern that is not recognized goes first and is recorded: recognized
			// dd.MM.yyyy with stored yyyy/MM/dd gives yyyy/MM/dd, dd.MM.yyyy, and the warning
			// names yyyy/MM/dd.
			var patterns = _recognized.TryGetValue(type, out var recognized) ? new List<string>(recognized) : new List<string>();
			if (!string.IsNullOrWhiteSpace(stored) && !patterns.Contains(stored))
			{
				patterns.Insert(0, stored);
				unrecognized.Add(stored);
			}
			return patterns;
		}

		private static string Stored(string value)
		{
			// A blank stored value means no selection rather than an empty entry.
			return string.IsNullOrWhiteSpace(value) ? null : value;
		}

		private static void Save(Setting<string> setting, string selected)
		{
			// A blank selection clears the setting instead of storing an empty pattern.
			if (string.IsNullOrWhiteSpace(selected))
			{
				setting.Reset();
			}
			else
			{
				setting.Value = selected;
			}
		}
	}
}
