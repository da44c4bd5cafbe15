/*
 * Names the extensions for XML, XSD and DTD files, each with a leading dot, and one settings
 * extension without a dot.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings
{
	public static class FileExtensions
	{
		public const string Xml = ".xml";
		public const string Xsd = ".xsd";
		public const string Dtd = ".dtd";
		public const string GarletorSettings = "sdlftsettings";
	}
}
