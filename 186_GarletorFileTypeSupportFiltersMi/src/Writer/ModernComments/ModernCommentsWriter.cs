/*
 * Writes modern comment parts at the end of PowerPoint target generation, and only when the modern
 * comments feature is enabled. If translated comment paragraph units were collected, the comment
 * files are written through the ordinary dispatcher. Otherwise they are written through the studio
 * dispatcher, but only when studio or file-level comments must be written. In both cases, studio
 * comments then get new comment files for their slides, and file-level comments go to the first
 * slide. Each slide that received such a file is recorded in _relativePathsOfSlidesWithoutComments
 * and later linked to its file through ModernCommentsRelationSlideWriter.
 */
#region Using Directives

using System.Linq;
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;
using System.IO;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
	internal class ModernCommentsWriter : IArchivePartWriter
	{
		private readonly ModernCommentsDispatcherConfiguration _commentsDispatcherConfiguration;
		private readonly ModernCommentsWriterContext _commentsWriterContext;
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly PresentationWriterContext _presentationWriterContext;
		private readonly ModernCommentsTextFileWriter _textFileWriter;

		private readonly ModernStudioCommentsWriter _studioCommentsWriter;
		private readonly ModernStudioCommentsDispatcherConfiguration _studioCommentsDispatcherConfiguration;

		/// <summary>
		/// Relative paths of slides that received a new comment file from this writer; each one is
		/// given a commentRel extension in UpdateSlidesWithCommentRelationships.
		/// </summary>
		private readonly List<string> _relativePathsOfSlidesWithoutComments = new List<string>();
		private readonly ModernCommentsRelationSlideWriter _slideWriter;
		/// <summary>
		/// Set when the first slide's file already included the file-level comments together with
		/// its studio comments, so that no second file is created for the first slide.
		/// </summary>
		private bool _firstSlideStudioCommentsProcessed;

		public ModernCommentsWriter(ModernCommentsDispatcherConfiguration commentsDispatcherConfiguration,
									ModernCommentsWriterContext modernCommentsWriterContext,
									PowerPointWriterContext powerPointWriterContext,
									PresentationWriterContext presentationWriterContext,
									ModernCommentsTextFileWriter textFileWriter,
									ModernStudioCommentsWriter studioCommentsWriter,
									ModernStudioCommentsDispatcherConfiguration studioCommentsDispatcherConfiguration,
									ModernCommentsRelationSlideWriter slideWriter)
		{
			_commentsDispatcherConfiguration = commentsDispatcherConfiguration;
			_commentsWriterContext = modernCommentsWriterContext;
			_powerPointWriterContext = powerPointWriterContext;
			_presentationWriterContext = presentationWriterContext;
			_textFileWriter = textFileWriter;
			_studioCommentsWriter = studioCommentsWriter;
			_studioCommentsDispatcherConfiguration = studioCommentsDispatcherConfiguration;
			_slideWriter = slideWriter;
		}

		public void Execute()
		{
			if (!_presentationWriterContext.IsModernComentsFeatureEnabled)
			{
				return;
			}

			if (_commentsWriterContext.FoundCommentsParagraphUnits)
			{
				// Writes comment files for the existing comment relationships from the translated
				// paragraph units before any studio-only files are added.
				_textFileWriter.WriteFile(_presentationWriterContext.CommentRelationships, _commentsDispatcherConfiguration);
				
				ProcessSlidesWithoutOriginalComments();
			}
			else
			{
				ProcessCommentsWhenTheyAreNotTranslated();
			}
		}

		private void ProcessCommentsWhenTheyAreNotTranslated()
		{
			// Nothing is written unless the setting asks for studio comments in the target and at
			// least one studio or file-level comment was collected.
			if (_powerPointWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget &&
				(_commentsWriterContext.ExistStudioComments() || _commentsWriterContext.ExistFileLevelComments()))
			{
				if (_presentationWriterContext.CommentRelationships.Count > 0)
				{
					// There are comment relationships and we don't have comments translated
					// => need to write an empty comment file for these comment relationships
					_textFileWriter.WriteFile(_presentationWriterContext.CommentRelationships, _studioCommentsDispatcherConfiguration);
				}

				ProcessSlidesWithoutOriginalComments();
			}
		}

		private void ProcessSlidesWithoutOriginalComments()
		{
			// Order matters: studio comments are handled first because they may set
			// _firstSlideStudioCommentsProcessed. Slide relationship updates come last, so that
			// every slide added to the list by either step gets its link.
			if (_powerPointWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget)
			{
				if (_commentsWriterContext.ExistStudioComments())
				{
					CreateCommentFilesForSlidesWithStudioComments();
				}

				if (!_firstSlideStudioCommentsProcessed && _commentsWriterContext.ExistFileLevelComments())
				{
					CreateCommentFileWhenExistFileLevelComments();
				}

				UpdateSlidesWithCommentRelationships();
			}
		}

		private void UpdateSlidesWithCommentRelationships()
		{
			foreach (var relativeSlidePath in _relativePathsOfSlidesWithoutComments)
			{
				_slideWriter.WriteToSlide(relativeSlidePath);
			}
		}

		private void CreateCommentFilesForSlidesWithStudioComments()
		{
			// Groups comments by slide id. A group whose id is null is skipped, as is one whose
			// slide relationship cannot be found.
			var comments = _commentsWriterContext.StudioComments
				.GroupBy(c => c.CorrespondingSlideId);

			var commentsGroupedBySlide = comments.Select(gr => gr.ToList());

			foreach (var commentsBySlide in commentsGroupedBySlide)
			{
				if (commentsBySlide[0].CorrespondingSlideId != null)
				{
					var slideRelationship = GetSlideRelationship(commentsBySlide[0].CorrespondingSlideId);
					if (slideRelationship != null)
					{
						// Example: a relationship target "slides/slide1.xml" gives slide name
						// "slide1", which names the comment file and is recorded in
						// SlideNamesWithoutComments.
						var slideName = Path.GetFileNameWithoutExtension(slideRelationship.Target);

						// For the first slide, when file-level comments exist, they are written
						// into the same file as that slide's studio comments.
						if (ShouldAddFileLevelComments(slideRelationship.Target))
						{
							_studioCommentsWriter.CreateCommentFileForFirstSlide(slideName, commentsBySlide);
							_firstSlideStudioCommentsProcessed = true;
						}
						else
						{
							_studioCommentsWriter.CreateCommentFileForSlide(slideName, commentsBySlide);
						}

						_relativePathsOfSlidesWithoutComments.Add(slideRelationship.Target);
						_powerPointWriterContext.SlideNamesWithoutComments.Add(slideName);
					}
				}
			}
		}

		/// <summary>
		/// Maps the slide id to its relationship id through SlideIds, then returns the first slide
		/// relationship with that Id, or null if none matches.
		/// </summary>
		private Relationship GetSlideRelationship(string slideId)
		{
			var slideRelId = _presentationWriterContext.SlideIds.FirstOrDefault(s => s.Key == slideId).Value;

			return _powerPointWriterContext.SlideRelationships.FirstOrDefault(rel => rel.Id == slideRelId);
		}

		/// <summary>
		/// True only when file-level comments exist and the path equals the first slide's relative
		/// path, compared as exact strings.
		/// </summary>
		private bool ShouldAddFileLevelComments(string relativeSlidePath)
		{
			return _commentsWriterContext.ExistFileLevelComments() &&
				   relativeSlidePath == _presentationWriterContext.FirstSlideRelativePath;
		}
		/// <summary>
		/// Creates a first-slide comment file that holds only the file-level comments, passing null
		/// for the slide's own comments. Nothing happens when the first slide's path is unknown.
		/// </summary>
		private void CreateCommentFileWhenExistFileLevelComments()
		{
			string relativeSlidePath = _presentationWriterContext.FirstSlideRelativePath;
			if (relativeSlidePath == null)
			{
				return;
			}

			var slideName = Path.GetFileNameWithoutExtension(relativeSlidePath);
			_studioCommentsWriter.CreateCommentFileForFirstSlide(slideName, null);

			_powerPointWriterContext.SlideNamesWithoutComments.Add(slideName);
			_relativePathsOfSlidesWithoutComments.Add(relativeSlidePath);
		}
	}
}
