/*
 * Holds two embedded-content processor ids, one for HTML content and one for plain-text content,
 * each starting at a fixed default. Read takes each id from an IValueGetter under its setting key
 * and falls back to that default. Save passes the key, the current id and the default to an
 * IValueProcessor. Clone, Equals and ResetToDefaults each handle the same two properties, so a
 * property added here must be added to all of them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Email.Settings
{
	[DataContract(Namespace = "http://filetypes.example/FileTypeSupport/EmailSettings/CommonSettings/1.0.0.0")]
	public sealed class CommonSettings : AbstractSettingsClass
	{
		/// <summary>
		/// These are the keys under which the ids are read and saved. They differ from the property
		/// names, so renaming a property does not change the stored key.
		/// </summary>
		private const string SettingFileTypeIdForHtmlContent = "FileTypeIdForHtmlContent";
		private const string SettingFileTypeIdForPlainTextContent = "FileTypeIdForPlainTextContent";

		private const string DefaultFileTypeIdForHtmlContent = "Html Embedded Content 5 2.0.0.0";
		private const string DefaultFileTypeIdForPlainTextContent = "Embedded Content Plain Text v 1.0.0.0";

		/// <inheritdoc />
		public override string SettingName => "CommonSettings";

		/// <summary>
		/// Every new instance starts at the defaults, which Clone then overwrites with the source's
		/// ids.
		/// </summary>
		public CommonSettings()
		{
			ResetToDefaults();
		}

		[DataMember]
		public string EmbeddedProcessorIdForHtmlContent { get; set; }

		[DataMember]
		public string EmbeddedProcessorIdForPlainTextContent { get; set; }

        /// <inheritdoc />
		public override void Read(IValueGetter valueGetter)
		{
			EmbeddedProcessorIdForHtmlContent = valueGetter.GetValue(SettingFileTypeIdForHtmlContent, DefaultFileTypeIdForHtmlContent);
			EmbeddedProcessorIdForPlainTextContent = valueGetter.GetValue(SettingFileTypeIdForPlainTextContent, DefaultFileTypeIdForPlainTextContent);
		}

		/// <inheritdoc />
		public override void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingFileTypeIdForHtmlContent, EmbeddedProcessorIdForHtmlContent, DefaultFileTypeIdForHtmlContent);
			valueProcessor.Process(SettingFileTypeIdForPlainTextContent, EmbeddedProcessorIdForPlainTextContent, DefaultFileTypeIdForPlainTextContent);
		}

		/// <inheritdoc />
		public override object Clone()
		{
			return new CommonSettings
			{
				EmbeddedProcessorIdForHtmlContent = EmbeddedProcessorIdForHtmlContent,
				EmbeddedProcessorIdForPlainTextContent = EmbeddedProcessorIdForPlainTextContent
			};
		}

		/// <inheritdoc />
		public override bool Equals(ISettingsClass other)
		{
			// A null or non-CommonSettings argument gives false, and the ids are compared as
			// exact, case-sensitive strings.
			var o = other as CommonSettings;
			return o != null &&
				   o.EmbeddedProcessorIdForPlainTextContent == EmbeddedProcessorIdForPlainTextContent &&
				   o.EmbeddedProcessorIdForHtmlContent == EmbeddedProcessorIdForHtmlContent;
		}

		/// <inheritdoc />
		public override void ResetToDefaults()
		{
			EmbeddedProcessorIdForHtmlContent = DefaultFileTypeIdForHtmlContent;
			EmbeddedProcessorIdForPlainTextContent = DefaultFileTypeIdForPlainTextContent;
		}

		/// <inheritdoc />
		protected override bool HasEmbeddedContentProcessorIds => true;

		/// <inheritdoc />
		protected override IEnumerable<string> GetEmbeddedContentProcessorIds()
		{
			// The HTML id is yielded before the plain-text id.
			yield return EmbeddedProcessorIdForHtmlContent;
			yield return EmbeddedProcessorIdForPlainTextContent;
		}
	}
}
