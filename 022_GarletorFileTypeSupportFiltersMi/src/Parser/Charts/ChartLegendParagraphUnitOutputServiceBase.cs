using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    /// <summary>
    /// Turns the text entity of a chart legend entry into a paragraph unit of its own: its text
    /// as the source, marked as a legend element and placed by the entity's position in the part,
    /// where the writer puts the translation back.
    /// </summary>
    internal abstract class ChartLegendParagraphUnitOutputServiceBase
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ITextConversionService _textConversionService;
        private int _position;

        protected ChartLegendParagraphUnitOutputServiceBase(GarletorFrameworkService garletorFrameworkService, ITextConversionService textConversionService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _textConversionService = textConversionService;
        }

        protected IParagraphUnit TurnIntoParagraph(Entity textEntity)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
            paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(_textConversionService.ConvertForward(textEntity.Value)));
            _position = textEntity.Position;
            SetContextMetadata(paragraphUnit);
            return paragraphUnit;
        }

        /// <summary>
        /// The legend mark and the position of the text in the chart part.
        /// </summary>
        protected virtual void SetContextMetadata(IParagraphUnit paragraphUnit)
        {
            paragraphUnit.SetDefaultContextMetadata("IsLegendElement", bool.TrueString);
            paragraphUnit.SetDefaultContextMetadata("StartsAt", _position.ToString(CultureInfo.InvariantCulture));
            paragraphUnit.SetDefaultContextMetadata("EndsAt", _position.ToString(CultureInfo.InvariantCulture));
        }
    }
}
