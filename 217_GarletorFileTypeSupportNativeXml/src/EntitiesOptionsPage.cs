using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// The entity conversion page of an XML file type; each file type supplies its own entity settings.
    /// </summary>
    public class EntitiesOptionsPage : AbstractFileTypeSettingsPage<EntitiesOptionsControl, EntitySettings>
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
