/*
 * Holds the Author-IT filter's file type definition id and its embedded default-settings resource
 * name.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt
{
	internal static class AuthorItConstants
	{
		public const string FileTypeDefinitionId = "XML: Author-IT 1.2 v 2.0.0.0";
		public const string SettingResourceName = "Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings.AuthorItDefaultSettings.xml";
	}
}
