/*
 * Keeps a source language and target languages for display; the targets go into the inherited
 * collection, so the base tooltip and truncated views use them, and a label joins both.
 */
using Garletor.Platform.UI.FlagsControls;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair
{
  public class Languages : ToolTipLanguages
  {
    public LanguageWrapper SourceLanguage { get; set; }

    public List<LanguageWrapper> TargetLanguages
    {
      // Returns a new list each call, so edits to it do not reach the stored targets.
      get => _allLanguages.ToList();
      set => SetLanguagesCollections(value);
    }

    /// <summary>
    /// SourceLanguage must be set before this is read.
    /// </summary>
    public string LanguagePairLabel =>
      string.Join(" ", new List<string>
                       {
                         StringResources.LanguagePairs,
                         StringResources.ProjectDetail_SourceLanguage,
                         SourceLanguage.FullName,
                         StringResources.ProjectDetail_TargetLanguages,
                         string.Join(", ", TargetLanguages.Select(l => l.FullName))
                       });
  }
}
