/*
 * Holds one handout master part: the relationship that located it and a SlideContent, created with
 * the part's right-to-left flag, whose elements HandoutMasterRoute visits. Both are fixed in the
 * constructor and never replaced.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
	internal class HandoutMaster
	{
		private readonly SlideContent _content;
		private readonly Relationship _relationship;

		public HandoutMaster(Relationship relationship, bool isRightToLeftContent)
		{
			_relationship = relationship;
			_content = new SlideContent(isRightToLeftContent);
		}

		public SlideContent Content
		{
			get { return _content; }
		}

		public Relationship Relationship
		{
			get { return _relationship; }
		}
	}
}
