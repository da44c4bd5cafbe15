/*
 * Stores the termbase intellisense settings, whether it is enabled and its priority (default 9),
 * through GetPreference and SetPreference with this part's key constants. Each setter writes and
 * raises a change event carrying this part's Id only when the value actually changes.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
  internal class PreferencePartTermbase : IntellisensePreferences, IIntellisensePreferenceTermbase
  {
    public const string ID = "IntellisenseUserPreference-Termbase";
    public const string EnableName = "IntellisenseUserPreference-Termbase-Enabled";
    public const string PriorityName = "IntellisenseUserPreference-Termbase-Priority";

    public const bool EnableDefault = true;
    public const int PriorityDefault = 9;

    public PreferencePartTermbase(IUserSettingsService settingsService) : base(settingsService)
    {
    }

    public override string Id
    {
      get { return ID; }
    }

    /// <summary>
    /// Resets both settings. If they already hold their defaults, no event is raised.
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
