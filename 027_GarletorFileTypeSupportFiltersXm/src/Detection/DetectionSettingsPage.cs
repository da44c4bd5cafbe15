using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Detection
{
    /// <summary>
    /// The detection page of an XML file type: the rules (root elements, namespaces, DOCTYPEs, schema locations,
    /// XPaths) that make a file one of its kind. A file type gives its own settings by overriding
    /// CreateAndInitializeSettings.
    /// </summary>
    public class DetectionSettingsPage : AbstractFileTypeSettingsPage<DetectionSettingsControl, FileTypeDetectionSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
