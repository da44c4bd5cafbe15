/*
 * Mirrors an ExclusionsSettings object as bindable properties for the segment exclusion view.
 * SetControlValues copies each setting into a property, and SaveValues copies them back. On the
 * way in the two string lists become multi-line text, and on the way out they are split back into
 * lists. RestControlValues resets the settings object to defaults and then reloads the properties
 * from it, while the owning page decides when these run and when the settings reach storage.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.SegmentExclusion
{
	class SegmentExclusionViewModel : ValidationViewModelBase
	{
		/// <summary>
		/// Shared with the owning page, which loads it from and saves it to the bundle; this class
		/// only reads and writes its properties.
		/// </summary>
		private readonly ExclusionsSettings _settings;

		public bool ExcludePerfectMatch
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public bool ExcludeExactMatches
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ExcludeFuzzyMatches
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		/// <summary>
		/// Copied to and from ExcludeFuzzyMatchValue; no range is enforced here.
		/// </summary>
		public int FuzzyMatchValue
		{
			get { return Get<int>(); }
			set { Set(value); }
		}
		public bool ExcludeNewTranslations
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ExcludeRepetition
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ExcludeConfirmed
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ExcludeLocked
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ExcludeIdentical
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ElementContextExclusion
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		/// <summary>
		/// One entry per line; converted to and from ElementContextExclusionValue.
		/// </summary>
		public string ElementContextExclusionStrings
		{
			get { return Get<string>(); }
			set { Set(value); }
		}
		/// <summary>
		/// One entry per line, mapped to ExclusionStringValue.
		/// </summary>
		public string ExcludedStrings
		{
			get { return Get<string>(); }
			set { Set(value); }
		}
		public bool ApplyExclusionToUntranslated
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ApplyExclusionListToIdentical
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ExclusionIgnoreCase
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ExclusionRegEx
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool ReportAllNonExcluded
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public int ReportAllNonExcludedSeverity
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		/// <summary>
		/// Read from Helper on each access.
		/// </summary>
		public List<SeverityItem> SeverityItems => Helper.SeverityItemsWithValues;


		public SegmentExclusionViewModel(ExclusionsSettings exclusionsSettings, IVerificationSettingsPageStrategy verificationStrategy, IProject project)
		{
			_settings = exclusionsSettings;
			IsEnabled = verificationStrategy.IsPageEnabledFor(project);
			DisabledHeaderMessage = IsEnabled
				? string.Empty
				: verificationStrategy.GetDisabledMessageFor(project);
		}

		public string DisabledHeaderMessage { get; }

		public bool IsEnabled
		{
			get => Get<bool>();
			set => Set(value);
		}

		/// <summary>
		/// Resets the shared settings object first, then refreshes every property from it, so the
		/// view shows the defaults.
		/// </summary>
		internal void RestControlValues()
		{
			_settings.ResetToDefaults();
			SetControlValues();
		}

		internal void SetControlValues()
		{
			ExcludePerfectMatch = _settings.ExcludePerfectMatchSegments;
			ExcludeExactMatches = _settings.ExcludeExactMatches;
			ExcludeFuzzyMatches = _settings.ExcludeFuzzyMatches;
			FuzzyMatchValue = _settings.ExcludeFuzzyMatchValue;
			ExcludeNewTranslations = _settings.ExcludeNewTrans;
			ExcludeRepetition = _settings.ExcludeRepetition;
			ExcludeConfirmed = _settings.ExcludeConfirmed;
			ExcludeLocked = _settings.ExcludeLocked;
			ExcludeIdentical = _settings.ExcludeIdentical;

			ElementContextExclusion = _settings.ElementContextExclusion;
			ElementContextExclusionStrings = ConvertFromSettingsListToString(_settings.ElementContextExclusionValue);

			ExcludedStrings = ConvertFromSettingsListToString(_settings.ExclusionStringValue);
			ApplyExclusionToUntranslated = _settings.ExclusionStringUntranslated;
			ApplyExclusionListToIdentical = _settings.ExclusionStringIdentical;
			ExclusionIgnoreCase = _settings.ExclusionStringIgnoreCase;
			ExclusionRegEx = _settings.ExclusionStringRegEx;

			ReportAllNonExcluded = _settings.ReportAllNonExcluded;
			ReportAllNonExcludedSeverity = _settings.ReportAllNonExcludedSeverity;
		}

		/// <summary>
		/// Writes each value followed by CRLF, so ["a", "b"] becomes "a\r\nb\r\n" with a trailing
		/// line break, and an empty list gives an empty string.
		/// </summary>
		private string ConvertFromSettingsListToString(Garletor.FileTypeSupport.Framework.Core.Settings.ObservableList<string> values)
		{
			var builder = new StringBuilder();
			foreach (var value in values)
			{
				builder.Append(value);
				builder.Append("\r\n");
			}
			return builder.ToString();
		}


		/// <summary>
		/// Writes every property back into the shared settings object, replacing both string lists
		/// with new lists built from the text.
		/// </summary>
		internal void SaveValues()
		{
			_settings.ExcludePerfectMatchSegments = ExcludePerfectMatch;
			_settings.ExcludeExactMatches = ExcludeExactMatches;
			_settings.ExcludeFuzzyMatches = ExcludeFuzzyMatches;
			_settings.ExcludeFuzzyMatchValue = FuzzyMatchValue;
			_settings.ExcludeNewTrans = ExcludeNewTranslations;
			_settings.ExcludeRepetition = ExcludeRepetition;
			_settings.ExcludeConfirmed = ExcludeConfirmed;
			_settings.ExcludeLocked = ExcludeLocked;
			_settings.ExcludeIdentical = ExcludeIdentical;

			_settings.ElementContextExclusion = ElementContextExclusion;
			_settings.ElementContextExclusionValue = ConvertStringToSettingsList(ElementContextExclusionStrings);

			_settings.ExclusionStringValue = ConvertStringToSettingsList(ExcludedStrings);
			_settings.ExclusionStringUntranslated = ApplyExclusionToUntranslated;
			_settings.ExclusionStringIdentical = ApplyExclusionListToIdentical;
			_settings.ExclusionStringIgnoreCase = ExclusionIgnoreCase;
			_settings.ExclusionStringRegEx = ExclusionRegEx;

			_settings.ReportAllNonExcluded = ReportAllNonExcluded;
			_settings.ReportAllNonExcludedSeverity = ReportAllNonExcludedSeverity;
		}

		/// <summary>
		/// Splits on CRLF and drops empty pieces, then trims each piece, so "a\r\n\r\n b \r\n"
		/// becomes ["a", "b"]. Because trimming comes after the split, a line holding only spaces
		/// is kept as an empty entry. A bare LF is not a separator.
		/// </summary>
		private Garletor.FileTypeSupport.Framework.Core.Settings.ObservableList<string> ConvertStringToSettingsList(string values)
		{
			var list = new Garletor.FileTypeSupport.Framework.Core.Settings.ObservableList<string>();
			var valueList = new Garletor.FileTypeSupport.Framework.Core.Settings.ObservableList<string>(values.Split(new[] {"\r\n"}, System.StringSplitOptions.RemoveEmptyEntries));
			foreach (var value in valueList)
			{
				list.Add(value.Trim());
			}

			return list;
		}
	}
}
