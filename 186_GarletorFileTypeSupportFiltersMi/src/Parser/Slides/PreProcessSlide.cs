/*
 * Message sent before a slide's content is processed. It carries the slide's reference so routes
 * can find the slide's file.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

    /// <summary>
    /// Immutable; the reference is fixed at construction.
    /// </summary>
    internal class PreProcessSlide : IMessage
    {
        private readonly SlideReference _slideReference;

        public SlideReference Reference
        {
            get
            {
                return _slideReference;
            }
        }

        public PreProcessSlide(SlideReference slideReference)
        {
            _slideReference = slideReference;
        }
    }
}
