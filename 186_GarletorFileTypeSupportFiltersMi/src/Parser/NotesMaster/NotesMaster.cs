/*
 * Holds one notes master's relationship, theme id and content. The content object is created in
 * the constructor from the right-to-left flag, and the reference never changes afterwards.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    internal class NotesMaster
    {
        private readonly SlideContent _content;
        private readonly Relationship _relationship;
        private readonly string _themeId;

        public SlideContent Content
        {
            get { return _content; }
        }

        public Relationship Relationship
        {
            get { return _relationship; }
        }

        public string ThemeId
        {
            get { return _themeId; }
        }

        public NotesMaster(Relationship relationship, bool isRightToLeftContent, string themeId)
        {
            _relationship = relationship;
            // The flag is passed only to SlideContent here; the class itself keeps no copy of it.
            _content = new SlideContent(isRightToLeftContent);
            _themeId = themeId;
        }
    }
}
