/*
 * Exposes the comments dialog font size as a string setting stored under one key.
 */
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Editor.Comments
{
  internal class CommentsDialogSettingsGroup : SettingsGroup
  {
    private const string CommentsDialogFontSizeSetting = "CommentsDialogFontSize";

    public string FontSize
    {
      // Passes "12" as the default value.
      get => (string) GetSetting<string>(CommentsDialogFontSizeSetting, "12");
      set => GetSetting<string>(CommentsDialogFontSizeSetting).Value = value;
    }
  }
}
