/*
 * Builds the XHTML preview options page on the generic settings page base; its control differs
 * from the shared XML preview control only by reporting itself as an XHTML page.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Preview;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.WinUI.Preview
{
	[FileTypeSettingsPage
		(
			Id = "Xhtml_2_PreviewSettings",
			Name = "Xhtml_2_PreviewSettings_Name",
			Description = "XmlPreviewSettings_2_Description",
			HelpTopic = "Generic_XML_Preview_Options"
		)]
	public class XhtmlPreviewOptionsPage : AbstractFileTypeSettingsPage<XhtmlPreviewOptionsControl, PreviewSettings>
	{

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			// The base reset runs first, then the control's UI is updated to match the reset
			// values.
			Control.UpdateUI(); 
		}

		public override void Refresh()
		{
			base.Refresh();
			Control.UpdateUI();
		}
	}

	public class XhtmlPreviewOptionsControl : PreviewOptionsControl
	{
		protected override bool IsXhtmlSettingsPage
		{
			get
			{
				return true;
			}
		}
	}
}
