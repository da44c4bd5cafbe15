/*
 * Holds one slide's notes part: the id of the slide it belongs to, the relationship that points to
 * the notes part, and a SlideContent. The SlideContent is created empty with the right-to-left
 * flag, and callers fill it through Content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
  internal class Note
  {
    private readonly string _slideId;
    private readonly Relationship _relationship;
    private readonly SlideContent _content;

    public Note(string slideId, bool isRightToLeftContent, Relationship relationship)
    {
      _slideId = slideId;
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

    public string SlideId
    {
      get { return _slideId; }
    }
  }
}
