/*
 * Mirrors a SegmentVerificationSettings object as bindable properties for the segment verification
 * view: checks for untranslated, identical, shorter or longer targets and for forbidden
 * characters, each with a severity. SetControlValues copies the settings into the properties, and
 * SaveValues copies them back; the caller decides when each runs and when the settings are stored.
 * IsEnabled and DisabledHeaderMessage are set from the strategy at construction.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.SegmentVerification
{
	public class SegmentVerificationViewModel : ValidationViewModelBase
	{
		/// <summary>
		/// Shared with the caller; this class reads and writes its properties but does not load or
		/// store it.
		/// </summary>
		private readonly SegmentVerificationSettings _settings;

		public SegmentVerificationViewModel(SegmentVerificationSettings settings, IVerificationSettingsPageStrategy verificationStrategy, IProject project)
		{
			_settings = settings;
			// The message is fetched only for a disabled page; an enabled one gets an empty
			// string.
			IsEnabled = verificationStrategy.IsPageEnabledFor(project);
			DisabledHeaderMessage = IsEnabled
				? string.Empty
				: verificationStrategy.GetDisabledMessageFor(project);
		}

		public bool CheckUntranslatedSegments
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public bool CheckIdenticalSegments
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool IdenticalSegmentsIgnoreTags
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool IdenticalSegmentsIgnoreCase
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public bool CheckTargetShorter
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool CheckTargetLonger
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		/// <summary>
		/// Copied to and from MinimalWordCountValue; no limit is applied here.
		/// </summary>
		public int MinimalWordCountValue
		{
			get { return Get<int>(); }
			set { Set(value); }
		}
		/// <summary>
		/// Paired with DiffUnitChar below; only this flag has a setting of its own.
		/// </summary>
		public bool DiffUnitWord
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool DiffUnitChar
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public bool CheckForbiddenCharacters
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}
		public string ForbiddenCharacters
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public int ShorterByValue
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		public int LongerByValue
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		public string DisabledHeaderMessage { get; }

		/// <summary>
		/// Read from Helper on each access.
		/// </summary>
		public List<SeverityItem> SeverityItems => Helper.SeverityItemsWithValues;

		/// <summary>
		/// Severity for the untranslated check, copied to and from CheckUntranslatedSeverity; the
		/// other SelectedSeverity properties pair with their own settings in the same way.
		/// </summary>
		public int SelectedSeverityUntranslatedSegments
		{
			get { return Get<int>(); }
			set { Set(value); }
		}
		public int SelectedSeverityIdenticalSegments
		{
			get { return Get<int>(); }
			set { Set(value); }
		}
		public int SelectedSeverityTargetShorter
		{
			get { return Get<int>(); }
			set { Set(value); }
		}
		public int SelectedSeverityTargetLonger
		{
			get { return Get<int>(); }
			set { Set(value); }
		}
		public int SelectedSeverityForbiddenCharacters
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		public bool IsEnabled
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		/// <summary>
		/// Overwrites every property from the settings; IsEnabled and DisabledHeaderMessage keep
		/// the values set in the constructor.
		/// </summary>
		internal void SetControlValues()
		{
			CheckUntranslatedSegments = _settings.CheckUntranslatedSegments;
			CheckIdenticalSegments = _settings.CheckIdenticalSegments;
			IdenticalSegmentsIgnoreTags = _settings.IdenticalSegmentsIgnoreTags;
			IdenticalSegmentsIgnoreCase = _settings.IdenticalSegmentsIgnoreCase;

			CheckTargetShorter = _settings.CheckTargetShorter;
			ShorterByValue = _settings.ShorterByValue;
			CheckTargetLonger = _settings.CheckTargetLonger;
			LongerByValue = _settings.LongerByValue;
			MinimalWordCountValue = _settings.MinimalWordCountValue;
			DiffUnitWord = _settings.DiffUnitWord;
			// DiffUnitChar is the inverse of the stored word flag, so exactly one of the two
			// starts out true.
			DiffUnitChar = !_settings.DiffUnitWord;

			CheckForbiddenCharacters = _settings.CheckForbiddenChar;
			ForbiddenCharacters = _settings.ForbiddenCharsValue;

			SelectedSeverityUntranslatedSegments = _settings.CheckUntranslatedSeverity;
			SelectedSeverityIdenticalSegments = _settings.CheckIdenticalSegmentsSeverity;
			SelectedSeverityTargetShorter = _settings.CheckTargetShorterSeverity;
			SelectedSeverityTargetLonger = _settings.CheckTargetLongerSeverity;
			SelectedSeverityForbiddenCharacters = _settings.ForbiddenCharsSeverity;
		}

		internal void SaveValues()
		{
			_settings.CheckUntranslatedSegments = CheckUntranslatedSegments;
			_settings.CheckIdenticalSegments = CheckIdenticalSegments;
			_settings.IdenticalSegmentsIgnoreTags = IdenticalSegmentsIgnoreTags;
			_settings.IdenticalSegmentsIgnoreCase = IdenticalSegmentsIgnoreCase;

			_settings.CheckTargetShorter = CheckTargetShorter;
			_settings.ShorterByValue = ShorterByValue;
			_settings.CheckTargetLonger = CheckTargetLonger;
			_settings.LongerByValue = LongerByValue;
			_settings.MinimalWordCountValue = MinimalWordCountValue;
			// DiffUnitChar is not written back, so only DiffUnitWord decides what is stored: with
			// both flags false the next load shows characters, and with both true it shows words.
			_settings.DiffUnitWord = DiffUnitWord;

			_settings.CheckForbiddenChar = CheckForbiddenCharacters;
			_settings.ForbiddenCharsValue = ForbiddenCharacters;

			_settings.CheckUntranslatedSeverity = SelectedSeverityUntranslatedSegments;
			_settings.CheckIdenticalSegmentsSeverity = SelectedSeverityIdenticalSegments;
			_settings.CheckTargetShorterSeverity = SelectedSeverityTargetShorter;
			_settings.CheckTargetLongerSeverity = SelectedSeverityTargetLonger;
			_settings.ForbiddenCharsSeverity = SelectedSeverityForbiddenCharacters;
		}
	}
}
