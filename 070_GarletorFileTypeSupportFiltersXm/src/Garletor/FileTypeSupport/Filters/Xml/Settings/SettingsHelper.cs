using System.IO;
using System.Reflection;
using System.Xml;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// Reads settings bundles kept as XML: a file type's defaults embedded in its assembly, or a
	/// settings file on disk.
	/// </summary>
	public static class SettingsHelper
	{
		/// <summary>
		/// The bundle of the embedded resource; an empty bundle when the assembly has no such
		/// resource.
		/// </summary>
		public static ISettingsBundle GetDefaultSettingsBundle(Assembly assembly, string resourceName)
		{
			using (var stream = assembly.GetManifestResourceStream(resourceName))
			{
				if (stream == null)
				{
					return SettingsUtil.CreateSettingsBundle(null);
				}
				return ReadBundle(stream);
			}
		}

		public static ISettingsBundle GetXmlSettingsBundle(string filePath)
		{
			using (var stream = File.OpenRead(filePath))
			{
				return ReadBundle(stream);
			}
		}

		private static ISettingsBundle ReadBundle(Stream stream)
		{
			using (var reader = XmlReader.Create(stream, new XmlReaderSettings { IgnoreComments = true }))
			{
				return SettingsUtil.DeserializeSettingsBundle(reader, null);
			}
		}
	}
}
