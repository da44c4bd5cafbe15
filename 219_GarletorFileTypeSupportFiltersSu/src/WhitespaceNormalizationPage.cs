/*
 * Options page for the whitespace mode. It builds its control once and tags it with the file type
 * definition id. The control does not write user changes on its own, so Save copies the radio
 * selection into the settings before the base save runs.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
    [FileTypeSettingsPage(Id = "SubtitlesWhitespaceNormalization",
        Name = "SubtitlesWhitespaceNormalization_Name",
        Description = "SubtitlesWhitespaceNormalization_Description",
        HelpTopic = "SubtitlesWhitespace_handling")]
    public class WhitespaceNormalizationPage : AbstractFileTypeSettingsPage<WhitespaceNormalizationOptionsControl,  SubtitlesWhitespaceSettings>
    {
      private bool _settingsAlreadyApplied;
      private WhitespaceNormalizationOptionsControl _control;

      public override void ResetToDefaults()
      {
          base.ResetToDefaults();
          Control.UpdateUi();
      }

      public override object GetControl()
      {
          // The first call creates the control through the base class and gives it an id built
          // from FileTypeConfigurationId. Later calls return the cached instance.
          if (!_settingsAlreadyApplied)
          {
              _control = base.GetControl() as WhitespaceNormalizationOptionsControl;

              _control.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeConfigurationId);
              _settingsAlreadyApplied = true;
          }

          return _control;
      }

      public override void Save()
      {
          Control.UpdateSettings();
          base.Save();
      }

      /// <summary>
      /// Refreshes the options page.
      /// </summary>
      public override void Refresh()
      {
          base.Refresh();
          Control.UpdateUi();
      }
    }
}
