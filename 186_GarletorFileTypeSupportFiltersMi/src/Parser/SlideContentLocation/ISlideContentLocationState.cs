using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
    /// <summary>
    /// Where the content being read belongs: a slide, a slide master or layout, the notes master or
    /// the handout master.
    /// </summary>
    internal interface ISlideContentLocationState
    {
        void StorePlaceholderShapeData(PlaceholderShapeData placeholderShapeData);

        PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0);

        void SetDefaultTextStyles(TextListStyles textListStyles);

        TextListStyles GetDefaultTextStyles();

        KeyValuePair<string, string> GetFileLocationMetadata();

        void StoreInSlideContent(PowerPointIllustration illustration);

        string GetCurrentSlideContentRelativeFilePath();

        string GetCurrentSlideContentFilePath();

        string GetCurrentSlideContentId();
    }
}
