using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Handles the extent element. Inserts an extent tag into the post poned tag list
    /// </summary>
    internal class ExtentRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public ExtentRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        /// <summary>
        /// Matches only start or empty tags of any element named "ext", whatever its namespace, so
        /// it must be registered only in configurations where that name means a drawing extent.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("ext") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Height and width are set separately, so an element carrying only one of them leaves the
        /// other as the drawing context already had it.
        /// </summary>
        public void Handle(Entity entity)
        {
            // https://msdn.microsoft.com/en-us/library/dd947864(v=office.12).aspx
            // "cy" - Specifies the vertical size, the height, of a parent object's extents within which a DrawingML object is displayed (in EMU).
            // 12-Digit Integer fixed values between 0 and 27273042316900

            if (entity.TryParseExtentValue("cy", out long drawingHeight))
            {
                // Values are in EMU, so a 10 cm tall drawing arrives as 3600000 (360000 EMU per
                // centimetre).
                _drawingContext.SetHeight(drawingHeight);
            }

            // https://msdn.microsoft.com/en-us/library/dd947864(v=office.12).aspx
            // "cx" - Specifies the horizontal size, the width, of the parent object's extents rectangle within which a DrawingML object is displayed (in EMU).
            // 12-Digit Positive Integer fixed values between 0 and 27273042316900

            if (entity.TryParseExtentValue("cx", out long drawingWidth))
            {
                _drawingContext.SetWidth(drawingWidth);
            }            
        }
    }
}
