/*
 * Holds a serializable record that links an XLIFF file path, a project Guid and a native review
 * file path. It also provides an extension that turns a settings bundle into a SettingsBundle
 * object by serializing it into an XML document.
 */
using System.Runtime.Serialization;
using System.Xml;

namespace Garletor.Core.Package.Settings
{
	[DataContract]
	public class RetrofitFileMappingItem
	{
		[DataMember]
		public System.Guid Guid { get; set; }

		[DataMember]
		public string NativeReviewFileFullPath { get; set; }

		[DataMember]
		public string XliffFilePath { get; set; }

		[DataMember]
		public Garletor.Core.Globalization.Language Language { get; set; }

		/// <summary>
		/// Language is not set here and must be assigned separately.
		/// </summary>
		public RetrofitFileMappingItem(string xliffFilePath, System.Guid projectGuid, string nativeReviewFileFullPath)
		{
			this.XliffFilePath = xliffFilePath;
			this.Guid = projectGuid;
			this.NativeReviewFileFullPath = nativeReviewFileFullPath;
		}
	}

	public static class SettingsBundlesExtensions
	{
		public static SettingsBundle ToSettingsBundle(this Core.Settings.ISettingsBundle settingsBundle)
		{
			SettingsBundle settingsBundleAsObject = new SettingsBundle();

			XmlDocument settingsBundleXml = new XmlDocument();
			using (XmlNodeWriter writer = new XmlNodeWriter(settingsBundleXml, true))
			{
				Core.Settings.SettingsUtil.SerializeSettingsBundle(writer, settingsBundle);
			}

			// Any receives only the root element; XmlDocument gives null here if nothing was
			// written.
			settingsBundleAsObject.Any = settingsBundleXml.DocumentElement;

			return settingsBundleAsObject;
		}
	}
}
