/*
 * Mirrors seven auto-localization switches of TranslationMemorySettings (dates, times,
 * alphanumeric strings, numbers, measurements, variables and acronyms) as checkbox properties. The
 * constructor loads the stored values into the checkboxes. Save copies them back, and Reset
 * returns the settings to their defaults before reloading the checkboxes. The Default properties
 * work out each switch's default value without resetting anything.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryAutoLocalization
{
	public class TranslationMemoryAutoLocalizationSettingsPageViewModel : ViewModelBase
	{
		private readonly TranslationMemorySettings _tmSettings;

		public TranslationMemoryAutoLocalizationSettingsPageViewModel(TranslationMemorySettings tmSettings)
		{
			_tmSettings = tmSettings;
			LoadData();
		}

		/// <summary>
		/// Because each switch is a bool, its default is the current value while the setting is
		/// still at its default, and the opposite value otherwise: a switch stored as true that is
		/// not at its default yields false.
		/// </summary>
		public bool DefaultDatesAutolocalizationEnabled => !_tmSettings.IsDefaultValue(_tmSettings.DatesAutoLocalizationEnabled.Id) ?
			!(bool)_tmSettings.DatesAutoLocalizationEnabled : (bool)_tmSettings.DatesAutoLocalizationEnabled;

		public bool DefaultTimesAutolocalizationEnabled => !_tmSettings.IsDefaultValue(_tmSettings.TimesAutoLocalizationEnabled.Id) ?
			!(bool)_tmSettings.TimesAutoLocalizationEnabled : (bool)_tmSettings.TimesAutoLocalizationEnabled;

		public bool DefaultAlphanumericStringsAutolocalizationEnabled => !_tmSettings.IsDefaultValue(_tmSettings.AlphaNumericAutoLocalizationEnabled.Id) ?
			!(bool)_tmSettings.AlphaNumericAutoLocalizationEnabled : (bool)_tmSettings.AlphaNumericAutoLocalizationEnabled;

		public bool DefaultNumbersAutolocalizationEnabled => !_tmSettings.IsDefaultValue(_tmSettings.NumbersAutoLocalizationEnabled.Id) ?
			!(bool)_tmSettings.NumbersAutoLocalizationEnabled : (bool)_tmSettings.NumbersAutoLocalizationEnabled;

		public bool DefaultMeasurementsAutolocalizationEnabled => !_tmSettings.IsDefaultValue(_tmSettings.MeasurementsAutoLocalizationEnabled.Id) ?
			!(bool)_tmSettings.MeasurementsAutoLocalizationEnabled : (bool)_tmSettings.MeasurementsAutoLocalizationEnabled;

		public bool DefaultVariablesAutolocalizationEnabled => !_tmSettings.IsDefaultValue(_tmSettings.VariablesAutoLocalizationEnabled.Id) ?
			!(bool)_tmSettings.VariablesAutoLocalizationEnabled : (bool)_tmSettings.VariablesAutoLocalizationEnabled;

		public bool DefaultAcronymsAutolocalizationEnabled => !_tmSettings.IsDefaultValue(_tmSettings.AcronymsAutoLocalizationEnabled.Id) ?
			!(bool)_tmSettings.AcronymsAutoLocalizationEnabled : (bool)_tmSettings.AcronymsAutoLocalizationEnabled;

		/// <summary>
		/// Backed by the base class's property store, keyed by the property named in the
		/// expression; the seven Checked properties hold the edited state until Save.
		/// </summary>
		public bool DatesChecked
		{
			get { return Get<bool>(() => DatesChecked); }
			set { Set(() => DatesChecked, value); }
		}

		public bool TimesChecked
		{
			get { return Get<bool>(() => TimesChecked); }
			set { Set(() => TimesChecked, value); }
		}

		public bool AlphanumericStringsChecked
		{
			get { return Get<bool>(() => AlphanumericStringsChecked); }
			set { Set(() => AlphanumericStringsChecked, value); }
		}

		public bool NumbersChecked
		{
			get { return Get<bool>(() => NumbersChecked); }
			set { Set(() => NumbersChecked, value); }
		}

		public bool MeasurementsChecked
		{
			get { return Get<bool>(() => MeasurementsChecked); }
			set { Set(() => MeasurementsChecked, value); }
		}

		public bool VariablesChecked
		{
			get { return Get<bool>(() => VariablesChecked); }
			set { Set(() => VariablesChecked, value); }
		}

		public bool AcronymsChecked
		{
			get { return Get<bool>(() => AcronymsChecked); }
			set { Set(() => AcronymsChecked, value); }
		}

		/// <summary>
		/// Each setting converts implicitly to bool here, so the checkbox receives the setting's
		/// current value, whether stored or default.
		/// </summary>
		private void LoadData()
		{
			DatesChecked = _tmSettings.DatesAutoLocalizationEnabled;
			TimesChecked = _tmSettings.TimesAutoLocalizationEnabled;
			AlphanumericStringsChecked = _tmSettings.AlphaNumericAutoLocalizationEnabled;
			NumbersChecked = _tmSettings.NumbersAutoLocalizationEnabled;
			MeasurementsChecked = _tmSettings.MeasurementsAutoLocalizationEnabled;
			VariablesChecked = _tmSettings.VariablesAutoLocalizationEnabled;
			AcronymsChecked = _tmSettings.AcronymsAutoLocalizationEnabled;
		}

		/// <summary>
		/// Resets the stored settings themselves, not just the checkboxes, and only then reloads so
		/// the checkboxes show the defaults.
		/// </summary>
		internal void Reset()
		{
			_tmSettings.DatesAutoLocalizationEnabled.Reset();
			_tmSettings.TimesAutoLocalizationEnabled.Reset();
			_tmSettings.AlphaNumericAutoLocalizationEnabled.Reset();
			_tmSettings.NumbersAutoLocalizationEnabled.Reset();
			_tmSettings.MeasurementsAutoLocalizationEnabled.Reset();
			_tmSettings.VariablesAutoLocalizationEnabled.Reset();
			_tmSettings.AcronymsAutoLocalizationEnabled.Reset();
			LoadData();
		}

		/// <summary>
		/// Writes every checkbox back into its setting; changes made in the view reach the settings
		/// only here.
		/// </summary>
		internal void Save()
		{
			_tmSettings.DatesAutoLocalizationEnabled.Value = DatesChecked;
			_tmSettings.TimesAutoLocalizationEnabled.Value = TimesChecked;
			_tmSettings.AlphaNumericAutoLocalizationEnabled.Value = AlphanumericStringsChecked;
			_tmSettings.NumbersAutoLocalizationEnabled.Value = NumbersChecked;
			_tmSettings.MeasurementsAutoLocalizationEnabled.Value = MeasurementsChecked;
			_tmSettings.VariablesAutoLocalizationEnabled.Value = VariablesChecked;
			_tmSettings.AcronymsAutoLocalizationEnabled.Value = AcronymsChecked;
		}
	}
}
