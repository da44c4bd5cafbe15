using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    /// <summary>
    /// Reads cx and cy from any ext start element reached under the active dispatch configuration
    /// and stores them as the current drawing's size.
    /// </summary>
    internal class ExtentRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public ExtentRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        /// <summary>
        /// End tags are refused because an ext end tag carries no attributes to read.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("ext") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Height attribute is not required by the XML standard so there may be a situation where the value is not specified
            // Then we assume default (i.e. unset) size
            if (TryParseExtentValue(entity, "cy", out long height))
            {
                _drawingContext.SetHeight(height);
            }

            // Width attribute is not required by the XML standard so there may be a situation where the value is not specified
            // Then we assume default (i.e. unset) size
            if (TryParseExtentValue(entity, "cx", out long width))
            {
                _drawingContext.SetWidth(width);
            }
        }

        /// <summary>
        /// Invariant culture keeps parsing independent of the machine's locale. A missing, empty,
        /// non-integer or out-of-range value returns false and leaves the size untouched, e.g.
        /// "9144000" parses, "12.5" does not.
        /// </summary>
        private static bool TryParseExtentValue(Entity entity, string attributeName, out long value)
        {
            return long.TryParse(entity.GetAttributeValue(attributeName), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
    }
}
