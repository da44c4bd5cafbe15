using Garletor.Platform.UI.FlagsControls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair
{
  public class ToolTipLanguages
  {
    protected const int MaxDisplayableLanguages = 3;

    /// <summary>
    /// Example: five languages with a limit of three gives "+2"; three or fewer give an empty
    /// string.
    /// </summary>
    public string ToolTipText => _allLanguages.Count() > MaxDisplayableLanguages
                                        ? string.Format("+{0}", _allLanguages.Count() - MaxDisplayableLanguages)
                                        : string.Empty;

    public ICollection<LanguageWrapper> DisplayedLanguagesCollection => _allLanguages.Take(MaxDisplayableLanguages)
                                                                                     .ToList();

    public ICollection<LanguageWrapper> AllLanguagesCollection => _allLanguages;

    protected ICollection<LanguageWrapper> _allLanguages = new Collection<LanguageWrapper>();

    public void SetLanguagesCollections(List<LanguageWrapper> resourceLanguages)
    {
      // A new empty collection means a null argument leaves no languages, and the list passed
      // before is left as it was.
      _allLanguages = new Collection<LanguageWrapper>();

      if (resourceLanguages == null) return;

      // Stores the caller's list itself, so later changes the caller makes to it show here.
      _allLanguages = resourceLanguages;
    }
  }
}
