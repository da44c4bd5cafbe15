/*
 * Turns each recognised run property of the style being read into a formatting item. The item is
 * stored in the style's formatting group under the framework's formatting name. End tags,
 * unrecognised elements, properties with no value and a missing group are ignored.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style
{
    /// <summary>
    /// Collects the formatting the run properties of a style set, as the formatting items the
    /// framework shows for the text in that style.
    /// </summary>
    internal class ExtractStyleConsumer
    {
        /// <summary>
        /// Keys are qualified element names as read. w:strike and w:dstrike both map to the
        /// strikethrough item, so whichever comes later in a style replaces the other.
        /// </summary>
        private static readonly Dictionary<string, string> FormattingNames = new Dictionary<string, string>
        {
            { "w:b", Bold.Name },
            { "w:i", Italic.Name },
            { "w:u", Underline.Name },
            { "w:strike", Strikethrough.Name },
            { "w:dstrike", Strikethrough.Name },
            { "w:color", TextColor.Name },
            { "w:rFonts", FontName.Name },
            { "w:sz", FontSize.Name },
            { "w:highlight", BackgroundColor.Name },
            { "w:vertAlign", TextPosition.Name }
        };

        private readonly StyleContext _styleContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FormattingValueService _formattingValueService;

        public ExtractStyleConsumer(StyleContext styleContext, GarletorFrameworkService garletorFrameworkService, FormattingValueService formattingValueService)
        {
            _styleContext = styleContext;
            _garletorFrameworkService = garletorFrameworkService;
            _formattingValueService = formattingValueService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsEndTag() || !FormattingNames.TryGetValue(entity.Name, out var formattingName) || _styleContext.FormattingGroup == null)
            {
                return;
            }

            // The formatting value service derives the value from the element. A null or empty
            // result leaves any item already set under that name in place.
            var value = _formattingValueService.GetFormattingValue(entity);
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // The indexer overwrites, so a property repeated within one style keeps its last
            // value.
            _styleContext.FormattingGroup[formattingName] = _garletorFrameworkService.CreateFormattingItem(formattingName, value);
        }
    }
}
