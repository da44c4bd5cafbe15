using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Gives a shape without a position of its own the position of the placeholder it fills, or
    /// the origin when it fills none.
    /// </summary>
    internal class IllustrationPositionSetter
    {
        private readonly SlideContentLocator _slideContentLocator;

        public IllustrationPositionSetter(SlideContentLocator slideContentLocator)
        {
            _slideContentLocator = slideContentLocator;
        }

        public void SetIllustrationPosition(PowerPointIllustration illustration)
        {
            if (illustration.Position != null)
            {
                return;
            }

            var placeholderShapeData = illustration.PlaceholderShapeType.HasValue
                ? _slideContentLocator.GetPlaceholderShapeData(illustration.PlaceholderShapeType.Value, illustration.PlaceholderIndex)
                : null;
            illustration.Position = placeholderShapeData?.Position ?? new IllustrationPosition();
        }
    }
}
