/*
 * Message sent after a slide has been parsed. It carries only the slide's reference, and routes
 * read the slide's state from the presentation context.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

    /// <summary>
    /// Immutable; the reference is fixed at construction.
    /// </summary>
    internal class PostProcessSlide : IMessage
    {
        private readonly SlideReference _slideReference;

        public SlideReference Reference
        {
            get
            {
                return _slideReference;
            }
        }

        public PostProcessSlide(SlideReference slideReference)
        {
            _slideReference = slideReference;
        }
    }
}
