/*
 * Holds one slide's per-parse state: its reference, the layout id set once the layout is
 * identified, its hidden flag, and its positioned content.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    internal class Slide
    {
        private readonly SlideReference _reference;
        private readonly SlideContent _content;

        public string SlideLayoutId
        {
            get;
            set;
        }

        public bool IsHidden
        {
            get;
            set;
        }

        public SlideContent Content
        {
            get
            {
                return _content;
            }
        }

        public SlideReference Reference
        {
            get
            {
                return _reference;
            }
        }

        /// <summary>
        /// The right-to-left flag only sets the ordering of the content collection created here.
        /// </summary>
        public Slide(SlideReference reference, bool isRightToLeftContent)
        {
            _reference = reference;
            _content = new SlideContent(isRightToLeftContent);
        }
    }
}
