/*
 * Chooses quick tags for each file based on its original path. Files ending in .srt or .vtt get
 * the formatting tags plus the bidi tags, other files get only the bidi tags, and a missing path
 * gives an empty QuickTags.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Subtitles
{
	internal class SubtitlesQuickTagsFactory : IQuickTagsFactory, IFileTypeDefinitionAware
	{
		public bool IsFileAgnostic
		{
			// False because the tag set depends on each file's extension.
			get { return false; }
		}

		public IFileTypeDefinition FileTypeDefinition { get; set; }

		public IQuickTags GetQuickTags(IFileProperties fileProperties)
		{
			var quickTags = new QuickTags();

			var fileName = fileProperties?.FileConversionProperties?.OriginalFilePath;
			if (fileName == null)
			{
				return quickTags;
			}

			var extension = Path.GetExtension(fileName);

			// The comparison is exact and case-sensitive, so "movie.SRT" gets only the bidi tags.
			if (extension != null && (extension == ".srt" || extension == ".vtt"))
			{
				quickTags.SetStandardQuickTags(new SubtitlesQuickTagBuilder().BuildStandardQuickTags());				
			}
			else
			{
				quickTags.SetStandardQuickTags(new SubtitlesQuickTagBuilder().BuildDefaultBidiQuickTags());
			}

			return quickTags;
		}
	}
}
