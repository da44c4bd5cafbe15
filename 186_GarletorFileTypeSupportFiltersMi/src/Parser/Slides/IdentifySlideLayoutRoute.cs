/*
 * Handles the pre-processing message for a slide by finding which slide layout the slide uses. It
 * reads the slide's relationships and takes the first one of the slide-layout type, in either the
 * transitional or the strict namespace. It stores that target's file name as the slide's layout
 * id. It then switches the current theme to the one belonging to that layout's master. The file
 * name must match the template id the layout was registered under in the template context, or no
 * theme is found.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;
    using System.IO;
    using System.Linq;

    internal class IdentifySlideLayoutRoute : IRoute<PreProcessSlide>
    {
        /// <summary>
        /// Both the transitional and the strict relationship type are accepted, so slides from
        /// files saved in either form resolve their layout.
        /// </summary>
        private const string SlideLayoutRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout";
        private const string SlideLayoutRelationshipStrictType = "http://purl.oclc.org/ooxml/officeDocument/relationships/slideLayout";

        private readonly PresentationContext _presentationContext;
        private readonly ThemeContext _themeContext;
        private readonly SlideTemplatesContext _slideTemplatesContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public IdentifySlideLayoutRoute(PresentationContext presentationContext, ThemeContext themeContext, SlideTemplatesContext slideTemplatesContext, RelationshipsFileProcessor relationshipsFileProcessor)
        {
            _presentationContext = presentationContext;
            _themeContext = themeContext;
            _slideTemplatesContext = slideTemplatesContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
        }

        /// <summary>
        /// Accepts every slide, hidden ones included, so each slide gets its layout id and theme
        /// before later processing.
        /// </summary>
        public bool CanHandle(PreProcessSlide preProcessSlide)
        {
            return true;
        }

        public void Handle(PreProcessSlide preProcessSlide)
        {
            var slidePath = preProcessSlide.Reference.SlidePath;
            var slideRelationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(slidePath);
            // Only the first matching relationship is used; when none exists, the layout id and
            // the theme are left as they were.
            var slideLayoutRelationship = slideRelationships.OfTypes(SlideLayoutRelationshipType, SlideLayoutRelationshipStrictType).FirstOrDefault();
            if (slideLayoutRelationship != null)
            {
                // Only the file name is kept, for example "../slideLayouts/slideLayout2.xml"
                // becomes "slideLayout2.xml", which is the form the layout lookup expects.
                var slideLayoutFileName = Path.GetFileName(slideLayoutRelationship.Target);
                // Assumes the presentation context already has a current slide set for this
                // message.
                _presentationContext.CurrentSlide.SlideLayoutId = slideLayoutFileName;
                SetThemeForSlide(slideLayoutFileName);
            }
        }

        private void SetThemeForSlide(string slideLayoutId)
        {
            var themeId = _slideTemplatesContext.GetThemeId(slideLayoutId);
            // When the layout or its master is not registered, the current theme is not changed,
            // so the theme from the previous slide stays in effect.
            if (!string.IsNullOrEmpty(themeId))
            {
                _themeContext.SetCurrentTheme(themeId);
            }
        }
    }
}
