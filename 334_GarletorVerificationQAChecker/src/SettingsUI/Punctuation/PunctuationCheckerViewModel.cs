/*
 * Holds the editable state of the punctuation page. Most checks have an on/off flag and an integer
 * severity, both stored through the base class's Get and Set. SetControlValues copies a
 * PunctuationSettings object into these properties, and SaveValues copies them back; the page
 * calls the first after loading or refreshing, and the second before writing to the bundle. The
 * PunctuationSpaceCharacters text is validated to contain only punctuation, and the first
 * offending character found is stripped from it.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Collections.Generic;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Properties;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.Punctuation
{
  public class PunctuationCheckerViewModel : ValidationViewModelBase
  {
    private readonly PunctuationSettings _settings;

    /// <summary>
    /// Whether the page is enabled, and the header shown when it is not, are both fixed at
    /// construction from the strategy's answer for the project.
    /// </summary>
    public PunctuationCheckerViewModel(PunctuationSettings settings, IVerificationSettingsPageStrategy verificationStrategy, IProject project)
    {
      _settings = settings;
      IsEnabled = verificationStrategy.IsPageEnabledFor(project);
      DisabledHeaderMessage = IsEnabled ? string.Empty : verificationStrategy.GetDisabledMessageFor(project);
    }

    /// <summary>
    /// The severity choices come from Helper.SeverityItemsWithValues each time the property is
    /// read.
    /// </summary>
    public List<SeverityItem> SeveritiesList
    {
      get
      {
        return Helper.SeverityItemsWithValues;
      }
    }

    public string DisabledHeaderMessage { get; }

    public bool IsEnabled
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    /// <summary>
    /// Most checks are a pair of properties: the bool switches the check on and the following int
    /// holds its severity. FrenchSpaces, IgnoreEllipsis and PunctuationSpaceCharacters are plain
    /// options without a severity.
    /// </summary>
    public bool CheckPunctuation
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevCheckPunctuation
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    public bool CheckSpanishPunctuation
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevCheckSpanishPunctuation
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    public bool CheckUnintentionalSpaces
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevCheckUnintentionalSpaces
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    /// <summary>
    /// Validated by ValidateUnwantedSpaceTextBox below, which may also change the value it
    /// validates.
    /// </summary>
    [CustomValidation(typeof(PunctuationCheckerViewModel), "ValidateUnwantedSpaceTextBox")]
    public string PunctuationSpaceCharacters
    {
      get { return Get<string>(); }
      set { Set(value); }
    }

    public bool FrenchSpaces
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    /// <summary>
    /// Runs for PunctuationSpaceCharacters through the CustomValidation attribute and receives the
    /// view model as context.ObjectInstance. A disabled page, or a null or empty value, passes.
    /// Otherwise the characters are checked in order. The first one outside the seven Unicode
    /// punctuation categories has all its occurrences removed, the shortened text is stored back
    /// into the property, and the error is returned at once. For example, with "!$?$", '!' passes
    /// but '$' is a CurrencySymbol, so the property becomes "!?" and an error is reported. Only
    /// that first offending character is removed per call.
    /// </summary>
    public static ValidationResult ValidateUnwantedSpaceTextBox(object d, ValidationContext context)
    {
      var dialog = context.ObjectInstance as PunctuationCheckerViewModel;
      if (!dialog.IsEnabled) return ValidationResult.Success;

      var s = dialog.PunctuationSpaceCharacters;
      if (string.IsNullOrEmpty(s)) return ValidationResult.Success;
      foreach (var ch in dialog.PunctuationSpaceCharacters)
      {
        var cat = CharUnicodeInfo.GetUnicodeCategory(ch);
        if (cat == UnicodeCategory.OpenPunctuation ||
          cat == UnicodeCategory.ClosePunctuation ||
          cat == UnicodeCategory.DashPunctuation ||
          cat == UnicodeCategory.OtherPunctuation ||
          cat == UnicodeCategory.InitialQuotePunctuation ||
          cat == UnicodeCategory.FinalQuotePunctuation ||
          cat == UnicodeCategory.ConnectorPunctuation) continue;
        else
        {
          s = s.Replace(ch.ToString(), "");
          // Assigning through the property, rather than only editing s, is what puts the stripped
          // text back into the view model.
          dialog.PunctuationSpaceCharacters = s;
          return new ValidationResult(Resources.Error_OnlyPunct);
        }
      }
      return ValidationResult.Success;
    }

    public bool CheckMultipleSpaces
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevCheckMultipleSpaces
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    public bool CheckMultipleDots
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevCheckMultipleDots
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    public bool IgnoreEllipsis
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public bool CheckExtraEndSpace
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevCheckExtraEndSpace
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    public bool InitialCapsCheck
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevInitialCapsCheck
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    public bool GlobalCapsCheck
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevGlobalCapsCheck
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    public bool CheckBrackets
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    public int SevCheckBrackets
    {
      get { return Get<int>(); }
      set { Set(value); }
    }

    /// <summary>
    /// Copies every option from the settings object into the properties. Names differ between the
    /// two sides; for example, IgnoreEllipsis maps to Ignore3Dots and CheckUnintentionalSpaces maps
    /// to CheckPunctuationSpace. A new option must be added both here and in SaveValues, or it will
    /// not round-trip.
    /// </summary>
    public void SetControlValues()
    {
      // set check value
      CheckPunctuation                 = _settings.CheckPunctuationDifferences;
      CheckSpanishPunctuation          = _settings.CheckSpanishPunctuation;
      CheckUnintentionalSpaces         = _settings.CheckPunctuationSpace;
      PunctuationSpaceCharacters       = _settings.PunctuationSpaceCharsValue;
      FrenchSpaces                     = _settings.PunctuationSpacesFrench;
      CheckMultipleSpaces              = _settings.CheckMultipleSpaces;
      CheckMultipleDots                = _settings.CheckMultipleDots;
      IgnoreEllipsis                   = _settings.Ignore3Dots;
      CheckExtraEndSpace               = _settings.ExtraEndSpace;
      InitialCapsCheck                 = _settings.CheckInitialCaps;
      GlobalCapsCheck                  = _settings.CheckGlobalCaps;
      CheckBrackets                    = _settings.CheckBrackets;

      // set severity values
      SevCheckPunctuation              = _settings.CheckPunctuationDiffSeverity;
      SevCheckSpanishPunctuation       = _settings.CheckSpanishPuncSeverity;
      SevCheckUnintentionalSpaces      = _settings.CheckPunctuationSpaceSeverity;
      SevCheckMultipleSpaces           = _settings.CheckMultipleSpaceSeverity;
      SevCheckMultipleDots             = _settings.CheckMultipleDotSeverity;
      SevCheckExtraEndSpace            = _settings.CheckExtraEndSpaceSeverity;
      SevInitialCapsCheck              = _settings.CheckInitialCapsSeverity;
      SevGlobalCapsCheck               = _settings.CheckGlobalCapsSeverity;
      SevCheckBrackets                 = _settings.CheckBracketsSeverity;
    }

    /// <summary>
    /// Mirrors SetControlValues by writing every property back into the settings object, which the
    /// page then saves to the bundle; this method does not touch the bundle itself.
    /// </summary>
    public void SaveValues()
    {
      _settings.CheckPunctuationDifferences     = CheckPunctuation;
      _settings.CheckSpanishPunctuation         = CheckSpanishPunctuation;
      _settings.CheckPunctuationSpace           = CheckUnintentionalSpaces;
      _settings.PunctuationSpaceCharsValue      = PunctuationSpaceCharacters;
      _settings.PunctuationSpacesFrench         = FrenchSpaces;
      _settings.CheckMultipleSpaces             = CheckMultipleSpaces;
      _settings.CheckMultipleDots               = CheckMultipleDots;
      _settings.Ignore3Dots                     = IgnoreEllipsis;
      _settings.ExtraEndSpace                   = CheckExtraEndSpace;
      _settings.CheckInitialCaps                = InitialCapsCheck;
      _settings.CheckGlobalCaps                 = GlobalCapsCheck;
      _settings.CheckBrackets                   = CheckBrackets;

      // save severity values
      _settings.CheckPunctuationDiffSeverity    = SevCheckPunctuation;
      _settings.CheckSpanishPuncSeverity        = SevCheckSpanishPunctuation;
      _settings.CheckPunctuationSpaceSeverity   = SevCheckUnintentionalSpaces;
      _settings.CheckMultipleSpaceSeverity      = SevCheckMultipleSpaces;
      _settings.CheckMultipleDotSeverity        = SevCheckMultipleDots;
      _settings.CheckExtraEndSpaceSeverity      = SevCheckExtraEndSpace;
      _settings.CheckInitialCapsSeverity        = SevInitialCapsCheck;
      _settings.CheckGlobalCapsSeverity         = SevGlobalCapsCheck;
      _settings.CheckBracketsSeverity           = SevCheckBrackets;
    }
  }
}
