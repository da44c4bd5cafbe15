/*
 * Shows the subtitles whitespace mode as three radio buttons. Unlike the other settings controls
 * here, it has no change handlers. UpdateUi copies the stored string into the buttons, and the
 * user's choice reaches the settings object only when UpdateSettings is called, which
 * WhitespaceNormalizationPage does on Save.
 */
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
  public partial class WhitespaceNormalizationOptionsControl : UserControl, IFileTypeSettingsAware<SubtitlesWhitespaceSettings>
  {
    private SubtitlesWhitespaceSettings _settings;

    public WhitespaceNormalizationOptionsControl()
    {
      InitializeComponent();
    }

    public SubtitlesWhitespaceSettings Settings
    {
      get
      {
        return this._settings;
      }
      set
      {
        this._settings = value;
        this.UpdateUi();
      }
    }

    /// <summary>
    /// Assigned by WhitespaceNormalizationPage.GetControl from the page's FileTypeConfigurationId.
    /// </summary>
    public FileTypeDefinitionId FileTypeDefinitionId { get; set; }

    public void UpdateUi()
    {
      // WhitespaceSetting holds the name of an enum member, so it is compared with ToString() of
      // each value. A string that matches none of the three names leaves every button as it was.
      if (Settings.WhitespaceSetting== SubtitlesWhitespaceSettings.WhitespaceHandlingSetting.AlwaysNormalize.ToString())
      {
        _alwaysNormalize.Checked = true;
        _alwaysPreserve.Checked = false;
        _normalizeUnlessXmlSpacePreserve.Checked = false;
      }
      else 
      {
          if (Settings.WhitespaceSetting == SubtitlesWhitespaceSettings.WhitespaceHandlingSetting.AlwaysPreserve.ToString())
          {
              _alwaysNormalize.Checked = false;
              _alwaysPreserve.Checked = true;
              _normalizeUnlessXmlSpacePreserve.Checked = false;
          }
          else
          {
              if (Settings.WhitespaceSetting == SubtitlesWhitespaceSettings.WhitespaceHandlingSetting.NormalizeWithXmlSpaceOverride.ToString())
              {
                  _alwaysNormalize.Checked = false;
                  _alwaysPreserve.Checked = false;
                  _normalizeUnlessXmlSpacePreserve.Checked = true;
              }
          }
      }
    }

    public void UpdateSettings()
    {
      // The checks run in this order, so only the first checked button counts. If none is checked,
      // WhitespaceSetting keeps its previous value.
      if (this._alwaysNormalize.Checked)
      {
          this.Settings.WhitespaceSetting = SubtitlesWhitespaceSettings.WhitespaceHandlingSetting.AlwaysNormalize.ToString();
      }
      else if (this._alwaysPreserve.Checked)
      {
          this.Settings.WhitespaceSetting = SubtitlesWhitespaceSettings.WhitespaceHandlingSetting.AlwaysPreserve.ToString();
      }
      else if (this._normalizeUnlessXmlSpacePreserve.Checked)
      {
          this.Settings.WhitespaceSetting = SubtitlesWhitespaceSettings.WhitespaceHandlingSetting.NormalizeWithXmlSpaceOverride.ToString();   
      }
    }
  }
}
