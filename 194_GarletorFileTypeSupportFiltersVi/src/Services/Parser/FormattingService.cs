using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Gives a paragraph unit of shape text the formatting it starts with (in its default context): that of its
    /// first row of character properties and the direction of its paragraph.
    /// </summary>
    internal class FormattingService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FormattingPropertiesParserService _formattingPropertiesParserService;

        public FormattingService(GarletorFrameworkService garletorFrameworkService, FormattingPropertiesParserService formattingPropertiesParserService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _formattingPropertiesParserService = formattingPropertiesParserService;
        }

        public void SetParagraphUnitCharacterFormatting(Char characterProperties, IParagraphUnit paragraphUnit)
        {
            _formattingPropertiesParserService.AddFormattingItems(characterProperties, GetDefaultFormatting(paragraphUnit));
        }

        /// <summary>
        /// A paragraph marked right to left runs right to left, one marked otherwise left to right; an unmarked one
        /// is left as it is.
        /// </summary>
        public void SetParagraphUnitTextDirection(BOOL textDirectionFlag, IParagraphUnit paragraphUnit)
        {
            if (textDirectionFlag == BOOL.Undefined)
            {
                return;
            }

            var direction = textDirectionFlag == BOOL.True ? Direction.RightToLeft : Direction.LeftToRight;
            GetDefaultFormatting(paragraphUnit).Add(_garletorFrameworkService.CreateFormattingItem(TextDirection.Name, direction.ToString()));
        }

        private static IFormattingGroup GetDefaultFormatting(IParagraphUnit paragraphUnit)
        {
            var defaultContext = paragraphUnit.DefaultContext();
            if (defaultContext.DefaultFormatting == null)
            {
                defaultContext.DefaultFormatting = new FormattingGroup();
            }

            return defaultContext.DefaultFormatting;
        }
    }
}
