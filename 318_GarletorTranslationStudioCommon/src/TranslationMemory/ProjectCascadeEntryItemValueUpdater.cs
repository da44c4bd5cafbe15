/*
 * Applies resolved settings to one project cascade entry: normal search, concordance search,
 * update, the main provider's enabled state, and penalty. Each method picks the editor's resolved
 * value in edit mode and otherwise the current or default value, then writes it only when it
 * differs from what the entry already holds.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  internal class ProjectCascadeEntryItemValueUpdater
  {
    private readonly ProjectCascadeEntryItem _projectCascadeEntry;

    public ProjectCascadeEntryItemValueUpdater(ProjectCascadeEntryItem projectCascadeEntry)
    {
      _projectCascadeEntry = projectCascadeEntry;
    }

    public void UpdateNormalSearchValue(bool isInEditMode, bool editorResolvedValue, bool currentValue)
    {
      bool toUpdateValue = CalculateUpdateValue(isInEditMode, editorResolvedValue, currentValue);
      // The comparison means the entry's property is assigned only when the chosen value actually
      // changes.
      if (_projectCascadeEntry.PerformNormalSearch != toUpdateValue)
        _projectCascadeEntry.PerformNormalSearch = toUpdateValue;
    }

    public void UpdateConcordanceSearchValue(bool isInEditMode, bool editorResolvedValue, bool currentValue)
    {
      bool toUpdateValue = CalculateUpdateValue(isInEditMode, editorResolvedValue, currentValue);
      if (_projectCascadeEntry.PerformConcordanceSearch != toUpdateValue)
        _projectCascadeEntry.PerformConcordanceSearch = toUpdateValue;
    }

    public void UpdatePerformUpdateValue(bool isInEditMode, bool editorResolvedValue, bool currentValue)
    {
      bool toUpdateValue = CalculateUpdateValue(isInEditMode, editorResolvedValue, currentValue);
      if (_projectCascadeEntry.PerformUpdate != toUpdateValue)
        _projectCascadeEntry.PerformUpdate = toUpdateValue;
    }

    public void UpdateEnabledValue(bool isInEditMode, bool editorResolvedValue, bool currentValue)
    {
      bool toUpdateValue = CalculateUpdateValue(isInEditMode, editorResolvedValue, currentValue);
      // An entry without a main translation provider item is left untouched, because the enabled
      // flag is stored on that item rather than on the entry.
      if (_projectCascadeEntry.MainTranslationProviderItem != null && _projectCascadeEntry.MainTranslationProviderItem.Enabled != toUpdateValue)
        _projectCascadeEntry.MainTranslationProviderItem.Enabled = toUpdateValue;
    }

    public void UpdatePenaltyValue(bool isInEditMode, int editorResolvedValue, int defaultValue)
    {
      // Same choice as CalculateUpdateValue but for ints: in edit mode with editorResolvedValue 5
      // and defaultValue 0 the penalty becomes 5, outside edit mode it becomes 0.
      int toUpdateValue = isInEditMode ? editorResolvedValue : defaultValue;
      if (toUpdateValue != _projectCascadeEntry.Penalty)
        _projectCascadeEntry.Penalty = toUpdateValue;
    }

    /// <summary>
    /// For example (isInEditMode false, editorResolvedValue true, currentValue false) returns
    /// false, so outside edit mode the editor's value is ignored.
    /// </summary>
    private bool CalculateUpdateValue(bool isInEditMode, bool editorResolvedValue, bool currentValue)
    {
      if (!isInEditMode)
      {
        return currentValue;
      }
      return editorResolvedValue;
    }
  }
}
