/*
 * Stores the general intellisense settings: auto-suggest on or off, the minimum number of
 * characters, the maximum number of suggestions, hiding suggestions already in the target, sort
 * order and case sensitivity. Each property reads its value through GetPreference with its key
 * constant and the matching default property, and writes through SetPreference. A write happens
 * only when the new value differs from the stored one, and it then raises a change event. All six
 * settings report the same Id, so a listener cannot tell from the event which one changed.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
  public class PreferencePartGeneral : IntellisensePreferences, IIntellisensePreferenceGeneral
  {
    public const string ID = "IntellisenseUserPreference-General";
    public const string EnableAutoSuggestName = "IntellisenseUserPreference-General-EnableAutoSuggest";
    public const string MinSuggestionCharsName = "IntellisenseUserPreference-General-MinSuggestionChars";
    public const string MaxSuggestionsName = "IntellisenseUserPreference-General-MaxSuggestions";
    public const string OnlyShowSuggestionsNotInTargetName = "IntellisenseUserPreference-General-OnlyShowSuggestionsNotInTarget";
    public const string SortOrderName = "IntellisenseUserPreference-General-SortMode";
    public const string CaseSensitiveName = "IntellisenseUserPreference-General-CaseSensitive";

    public PreferencePartGeneral(IUserSettingsService settingsService) : base(settingsService)
    {
    }

    /// <summary>
    /// The defaults are instance properties used as getter fallbacks. Suggestions start enabled,
    /// from 1 typed character, with at most 20 entries.
    /// </summary>
    public bool EnableAutoSuggestDefault => true;

    public int MinSuggestionCharsDefault => 1;

    public int MaxSuggestionsDefault => 20;

    public bool OnlyShowSuggestionsNotInTargetDefault => false;

    /// <summary>
    /// Suggestions are sorted by frequency until another order is stored.
    /// </summary>
    public SuggestionSortOrder SortOrderDefault => SuggestionSortOrder.Frequency;

    public bool CaseSensitiveDefault => false;

    public override string Id => ID;

    public bool EnableAutoSuggest
    {
      get { return GetPreference(EnableAutoSuggestName, EnableAutoSuggestDefault); }
      set
      {
        if (EnableAutoSuggest != value)
        {
          SetPreference(EnableAutoSuggestName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }

    /// <summary>
    /// Any integer is stored as given; no range check is made here.
    /// </summary>
    public int MinSuggestionChars
    {
      get { return GetPreference(MinSuggestionCharsName, MinSuggestionCharsDefault); }
      set
      {
        if (MinSuggestionChars != value)
        {
          SetPreference(MinSuggestionCharsName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }

    /// <summary>
    /// Like MinSuggestionChars, any value is accepted; for example, setting 20 while nothing is
    /// stored reads back the default 20 and raises no event.
    /// </summary>
    public int MaxSuggestions
    {
      get { return GetPreference(MaxSuggestionsName, MaxSuggestionsDefault); }
      set
      {
        if (MaxSuggestions != value)
        {
          SetPreference(MaxSuggestionsName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }

    public bool OnlyShowSuggestionsNotInTarget
    {
      get { return GetPreference(OnlyShowSuggestionsNotInTargetName, OnlyShowSuggestionsNotInTargetDefault); }
      set
      {
        if (OnlyShowSuggestionsNotInTarget != value)
        {
          SetPreference(OnlyShowSuggestionsNotInTargetName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }

    public SuggestionSortOrder SortOrder
    {
      get { return GetPreference(SortOrderName, SortOrderDefault); }
      set
      {
        if (SortOrder != value)
        {
          SetPreference(SortOrderName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }

    /// <summary>
    /// Case-insensitive matching is the default.
    /// </summary>
    public bool CaseSensitive
    {
      get { return GetPreference(CaseSensitiveName, CaseSensitiveDefault); }
      set
      {
        if (CaseSensitive != value)
        {
          SetPreference(CaseSensitiveName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }
  }
}
