/*
 * Holds the mutable state shared by the PowerPoint writer's parts during one write: languages,
 * settings, writer information, the presentation path and per-slide collections. The registrar
 * registers it as a single instance, so every route that resolves it reads and changes the same
 * object. It also serves as the ILanguageProvider.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer
{
	internal class PowerPointWriterContext : ILanguageProvider
	{
		/// <summary>
		/// Creates every collection and the settings up front, and their setters are private, so
		/// callers can rely on these never being null.
		/// </summary>
		public PowerPointWriterContext()
		{
			Settings = new PowerPointSettings();
			SlideRelationships = new List<Relationship>();
			SlideCreationIds = new Dictionary<string, string>();
			SlideNamesWithoutComments = new List<string>();
		}

		public Dictionary<string, string> SlideCreationIds { get; private set; }
		public WriterInformation WriterInformation { get; set; }

		public Language SourceLanguage { get; set; }

		public Language TargetLanguage { get; set; }

		public bool IsHiddenSlide { get; set; }

		/// <summary>
		/// Null when no target language is set; otherwise LanguageCulture maps it.
		/// </summary>
		public LanguageType? TargetLanguageType
		{
			get { return TargetLanguage != null ? LanguageCulture.GetLanguageType(TargetLanguage) : null; }
		}

		public LanguageType? SourceLanguageType
		{
			get { return SourceLanguage != null ? LanguageCulture.GetLanguageType(SourceLanguage) : null; }
		}

		public PowerPointSettings Settings { get; private set; }

		public string RelativePresentationPath { get; set; }

		public List<Relationship> SlideRelationships { get; private set; }

		public List<string> SlideNamesWithoutComments { get; private set; }

		/// <summary>
		/// For "ppt/presentation.xml" this gives "ppt"; for a bare file name, or a null path, it
		/// gives an empty string.
		/// </summary>
		public string GetPresentationFolder()
		{
			string path = RelativePresentationPath;
			return Path.GetDirectoryName(path) ?? string.Empty;
		}
	}
}
