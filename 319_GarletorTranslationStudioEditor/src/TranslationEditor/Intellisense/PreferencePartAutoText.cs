/*
 * Stores the auto-text intellisense settings: whether it is enabled, its priority and its entries
 * string. Each setting is read through the base GetPreference with its key constant and default,
 * and written through SetPreference. Every setter raises a change event carrying this part's Id.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
  internal class PreferencePartAutoText : IntellisensePreferences, IIntellisensePreferenceAutoText
  {
    public const string ID = "IntellisenseUserPreference-AutoText";
    public const string EnableName = "IntellisenseUserPreference-AutoText-Enabled";
    public const string PriorityName = "IntellisenseUserPreference-AutoText-Priority";
    public const string AutoTextEntriesName = "IntellisenseUserPreference-AutoText-Entries";

    public const bool EnableDefault = true;
    public const int PriorityDefault = 13;

    public PreferencePartAutoText(IUserSettingsService settingsService) : base(settingsService)
    {
    }

    /// <summary>
    /// The entries default to an empty string whenever nothing has been stored.
    /// </summary>
    public string AutoTextEntriesDefault => "";

    public override string Id
    {
      get { return ID; }
    }

    /// <summary>
    /// Restores only Enabled and Priority, so AutoTextEntries keeps its value. Each assignment
    /// raises an event only if the value actually changes.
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
        // Compares against the value read back from settings, so assigning the current value
        // neither writes nor raises an event.
        if (Enabled != value)
        {
          SetPreference(EnableName, value);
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

    public string AutoTextEntries
    {
      get { return GetPreference(AutoTextEntriesName, AutoTextEntriesDefault); }
      set
      {
        if (AutoTextEntries != value)
        {
          SetPreference(AutoTextEntriesName, value);
          OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
        }
      }
    }
  }
}
