/*
 * Stores the translation-memory intellisense settings: whether it is enabled, the phrase mapping
 * file path, the maximum number of target phrases and its priority. Reads go through GetPreference
 * with each key constant and default, and writes go through SetPreference. A setter writes and
 * raises a change event with this part's Id only when the value differs from what is stored.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
  internal class PreferencePartTM : IntellisensePreferences, IIntellisensePreferenceTM
  {
    public const string ID = "IntellisenseUserPreference-TM";
    public const string EnableName = "IntellisenseUserPreference-TM-Enable";
    public const string PhraseMappingFilePathName = "IntellisenseUserPreference-TM-PhraseMappingFilePath";
    public const string MaxTargetPhrasesName = "IntellisenseUserPreference-TM-MaxTargetPhrases";
    public const string PriorityName = "IntellisenseUserPreference-TM-Priority";

    public const bool EnableDefault = true;
    /// <summary>
    /// An empty path is the default when no file has been chosen.
    /// </summary>
    public const string PhraseMappingFilePathDefault = "";
    /// <summary>
    /// Up to 3 target phrases and priority 10 apply until other values are stored.
    /// </summary>
    public const int MaxTargetPhrasesDefault = 3;
    public const int PriorityDefault = 10;

    public PreferencePartTM(IUserSettingsService settingsService) : base(settingsService)
    {
    }

    public override string Id
    {
      get { return ID; }
    }

    /// <summary>
    /// Resets only Enabled and Priority; the phrase mapping path and MaxTargetPhrases keep their
    /// current values.
    /// </summary>
    public void ResetToDefaults()
    {
      Enabled = true;
      Priority = PriorityDefault;
    }

    public bool Enabled
    {
      get { return GetPreference(EnableName, EnableDefault); }
      set
      {
        if (Enabled != value)
        {
          SetPreference(EnableName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }

    /// <summary>
    /// The path is stored as given; nothing here checks that the file exists.
    /// </summary>
    public string PhraseMappingFilePath
    {
      get { return GetPreference(PhraseMappingFilePathName, PhraseMappingFilePathDefault); }
      set
      {
        if (PhraseMappingFilePath != value)
        {
          SetPreference(PhraseMappingFilePathName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }

    public int MaxTargetPhrases
    {
      get { return GetPreference(MaxTargetPhrasesName, MaxTargetPhrasesDefault); }
      set
      {
        if (MaxTargetPhrases != value)
        {
          SetPreference(MaxTargetPhrasesName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }

    public int Priority
    {
      get { return GetPreference(PriorityName, PriorityDefault); }
      set
      {
        if (Priority != value)
        {
          SetPreference(PriorityName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }
  }
}
