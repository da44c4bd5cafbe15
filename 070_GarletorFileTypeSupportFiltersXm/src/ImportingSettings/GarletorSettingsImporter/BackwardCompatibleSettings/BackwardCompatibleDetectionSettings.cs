/*
 * Reads file-type detection rules from legacy setting names. The namespace, XPath and root-element
 * lists are read directly, while a single doc-type name and a single schema location each become a
 * one-item list. The importer returns this as the detection settings of the generated result.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.GarletorSettingsImporter.BackwardCompatibleSettings
{
	internal class BackwardCompatibleDetectionSettings : FileTypeDetectionSettings
	{
		private const string SettingDocTypeName = "DocTypeName";
		private const string SettingSchemaLocation = "SchemaLocation";

		public override void Read( IValueGetter valueGetter )
		{
			Namespaces = valueGetter.GetStringList( "SnifferNamespaces", new System.Collections.Generic.List<string>() );
			XPaths = valueGetter.GetStringList( "SnifferXPaths", new System.Collections.Generic.List<string>() );
			RootElementNames = valueGetter.GetStringList( "SnifferRootElements", new System.Collections.Generic.List<string>() );
			// Cleared first so the list holds only the legacy value; an empty or missing name
			// leaves the list empty.
			DocTypeNames.Clear();
			var docTypeName = valueGetter.GetValue( SettingDocTypeName, string.Empty );
			if ( !string.IsNullOrEmpty( docTypeName ) )
			{
				DocTypeNames.Add( docTypeName );
			}
			SchemaLocations.Clear();
			var schemaLocation = valueGetter.GetValue( SettingSchemaLocation, string.Empty );
			if ( !string.IsNullOrEmpty( schemaLocation ) )
			{
				SchemaLocations.Add( schemaLocation );
			}
		}
	}
}
