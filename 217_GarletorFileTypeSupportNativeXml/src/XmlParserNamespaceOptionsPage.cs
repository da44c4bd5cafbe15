/*
 * Hosts the namespace control as a settings page. Save copies the list into the settings before
 * the base class saves them, while ResetToDefaults and Refresh let the base class act first and
 * then redraw the control from the resulting settings.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    [FileTypeSettingsPage(Id = "Xml_ParserNamespaceSettings",
       Name = "XmlParserNamespace_Name",
       Description = "XmlParserNamespace_Description",
        HelpTopic = "TRNamespaces"
        )]
    public class XmlParserNamespaceOptionsPage : AbstractFileTypeSettingsPage<XmlParserNamespaceOptionsControl,
                                                                              XmlParserNamespaceSettings>
    {
        public override void ResetToDefaults()
		{
			base.ResetToDefaults ();
			Control.UpdateUI();
		}
		public override void Save() 
		{
			Control.UpdateSettings();
			base.Save();
		}

		public override void Refresh()
		{
			base.Refresh ();
			Control.UpdateUI();
		}
	}
}
