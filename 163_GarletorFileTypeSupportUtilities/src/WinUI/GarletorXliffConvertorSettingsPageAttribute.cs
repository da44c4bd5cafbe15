/*
 * Attribute marking settings-page extensions for the converter, with a HelpTopic string per page.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.WinUI
{
	[ExtensionPointInfo("GarletorXliff Convertor Settings Pages", ExtensionPointBehavior.Static)]
	public class GarletorXliffConvertorSettingsPageAttribute : ExtensionAttribute
	{
		public string HelpTopic { get; set; }
	}
}
