/*
 * Reads legacy namespace mappings stored under a list prefix and always sets usage to keep
 * existing namespaces, for use as the imported namespace settings.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.GarletorSettingsImporter.BackwardCompatibleSettings
{
	internal class BackwardCompatibleNamespaceSettings : XmlNamespaceSettings
	{
		public override void Read( IValueGetter valueGetter )
		{
			NamespaceUsage = NamespaceUsage.KeepExisting;
			Namespaces = valueGetter.GetCompositeList( "Xml_NS_List_",
				new System.Collections.Generic.List<XmlNamespace>() );
		}
	}
}
