/*
 * Base state shared by comment writer contexts. It holds the collected paragraph units, the markup
 * writer, the current comment file path and the slide relationship id. Derived classes decide how
 * a unit is matched and whether comments exist to write.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal abstract class CommentsWriterContextBase
	{
		protected readonly List<IParagraphUnit> _paragraphUnits;

		public MarkupWriter MarkupWriter { get; set; }

		public string CurrentRelativeCommentFilePath { get; set; }

		public string CurrentSlideRelId { get; set; }

		public bool FoundCommentsParagraphUnits
		{
			// True once any paragraph unit has been added.
			get { return _paragraphUnits.Count > 0; }
		}

		protected CommentsWriterContextBase()
		{
			_paragraphUnits = new List<IParagraphUnit>();
		}

		public void AddParagraphUnit(IParagraphUnit paragraphUnit)
		{
			_paragraphUnits.Add(paragraphUnit);
		}

		public abstract IParagraphUnit GetCorrespondingParagraphUnit();

		public abstract bool ExistStudioComments();

		public abstract bool ExistFileLevelComments();
	}
}
