/*
 * A settings page for XML parser rules creates its control once, hands it the settings bundle and
 * a file type definition id built from the configuration id, then returns that same instance on
 * later calls. Save copies control state into settings before the base save, while reset and
 * refresh run the base logic first and then redraw the control.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI.Properties;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    [FileTypeSettingsPage(Id = "Xml_ParserRulesSettings",
        Name = "ParserRulesSettings_Name",
        Description = "ParserRulesSettings_Description",
        HelpTopic = "Generic_XML_Parser_Rules_Settings")]
    public class XmlParserRulesOptionsPage : AbstractFileTypeSettingsPage<XmlParserRulesOptionsControl, XmlParserSettings>
    {
        private bool _settingsAlreadyApplied;
        private XmlParserRulesOptionsControl _control;

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();

            Control.UpdateUI();
        }

        public override object GetControl()
        {
            // The flag keeps the control wiring to the first call, so later calls return the same
            // instance.
            if (!_settingsAlreadyApplied)
            {
                _control = base.GetControl() as XmlParserRulesOptionsControl;
                _control.SettingsBundle = SettingsBundle;
                _control.FileTypeDefintionId = new FileTypeDefinitionId(FileTypeConfigurationId);

                _settingsAlreadyApplied = true;
            }

            return _control;
        }

        public override void Save()
        {
            // This must come before base.Save, so edits still held in the control reach the
            // settings being saved.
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
