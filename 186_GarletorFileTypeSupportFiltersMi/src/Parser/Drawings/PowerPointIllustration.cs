using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// An illustration of a slide, master or chart: what it is and where, and, for a placeholder
    /// shape, which placeholder of the layout it fills. Slide content visitors take it by its kind.
    /// </summary>
    internal abstract class PowerPointIllustration : Illustration, ISlideElement
    {
        public FontReference FontReference { get; set; }

        /// <summary>
        /// The placeholder the shape fills, or null when it fills none.
        /// </summary>
        public PlaceholderShapeType? PlaceholderShapeType { get; set; }

        public uint PlaceholderIndex { get; set; }

        public bool IsHeaderOrFooterPlaceholderShapeType()
        {
            switch (PlaceholderShapeType)
            {
                case Drawings.PlaceholderShapeType.dt:
                case Drawings.PlaceholderShapeType.sldNum:
                case Drawings.PlaceholderShapeType.ftr:
                case Drawings.PlaceholderShapeType.hdr:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The data that slides using this placeholder inherit from it, or null when the shape
        /// fills no placeholder.
        /// </summary>
        public PlaceholderShapeData ExtractPlaceholderShapeData()
        {
            if (!PlaceholderShapeType.HasValue)
            {
                return null;
            }

            return new PlaceholderShapeData(PlaceholderShapeType.Value, PlaceholderIndex)
            {
                Position = Position
            };
        }

        public abstract void AcceptVisitor(SlideContentVisitor visitor);
    }
}
