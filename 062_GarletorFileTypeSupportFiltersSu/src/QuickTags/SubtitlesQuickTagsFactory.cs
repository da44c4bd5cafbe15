/*
 * Chooses the quick-tag set for a file from the extension of its original path, compared
 * case-insensitively. .srt and .vtt get plain b/i/u tags, .ttml, .xml and .dfxp get span-based
 * tags, and any other extension gets only the bidi tags.
 */
using System.Globalization;
using System.IO;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.QuickTags
{
	internal class SubtitlesQuickTagsFactory : IQuickTagsFactory, IFileTypeDefinitionAware
	{
		/// <summary>
		/// False because the tag set depends on the file passed to GetQuickTags.
		/// </summary>
		public bool IsFileAgnostic => false;

		public IFileTypeDefinition FileTypeDefinition { get; set; }

		public IQuickTags GetQuickTags(IFileProperties fileProperties)
		{
			var quickTags = new Framework.Integration.QuickTags();
			string filePath = fileProperties?.FileConversionProperties?.OriginalFilePath;
			// A null file-properties object, conversion-properties object or path yields an empty
			// QuickTags with no standard tags set.
			if (filePath == null)
			{
				return quickTags;
			}

			var extension = Path.GetExtension(filePath);
			// A path without an extension gives an empty string here and falls into the default
			// branch.
			switch (extension.ToLower(CultureInfo.InvariantCulture))
			{
				case ".srt":
				case ".vtt":
					quickTags.SetStandardQuickTags(new SubtitlesQuickTagBuilder().BuildStandardQuickTags());
					break;
				case ".ttml":
				case ".xml":
				case ".dfxp":
					quickTags.SetStandardQuickTags(new SubtitlesQuickTagBuilder().BuildStandardQuickTags(true));
					break;
				default:
					quickTags.SetStandardQuickTags(new SubtitlesQuickTagBuilder().BuildDefaultBidiQuickTags());
					break;
			}
			return quickTags;
		}
	}
}
