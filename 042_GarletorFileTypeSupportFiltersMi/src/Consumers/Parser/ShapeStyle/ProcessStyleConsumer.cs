/*
 * Turns the style attribute of a VML shape into the position and size of the current illustration,
 * and acts only while an illustration is current. The service splits the CSS into named
 * properties, and Length converts each one to EMUs. A property that is missing or cannot be parsed
 * is passed on as null.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle
{
    /// <summary>
    /// The CSS style of a VML shape ("position:absolute;margin-left:10pt;width:50pt") gives the
    /// position and size of the current illustration; lengths in points are turned into EMUs
    /// (12700 to a point), as DrawingML gives them.
    /// </summary>
    internal class ProcessStyleConsumer
    {
        private const double EmusPerPoint = 12700;

        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly Css2ProcessorService _css2ProcessorService;

        public ProcessStyleConsumer(IllustrationParserContext illustrationParserContext, Css2ProcessorService css2ProcessorService)
        {
            _illustrationParserContext = illustrationParserContext;
            _css2ProcessorService = css2ProcessorService;
        }

        public virtual void Consume(Entity entity)
        {
            var style = entity.GetAttributeValue("style");
            if (entity.IsEndTag() || string.IsNullOrEmpty(style) || _illustrationParserContext.CurrentIllustration == null)
            {
                return;
            }

            var properties = _css2ProcessorService.Parse(style);
            // margin-left and margin-top are preferred over left and top, and height and width are
            // narrowed to int.
            _illustrationParserContext.SetCurrentIllustrationPosition(
                Length(properties, "margin-left") ?? Length(properties, "left"),
                Length(properties, "margin-top") ?? Length(properties, "top"),
                (int?)Length(properties, "height"),
                (int?)Length(properties, "width"));
        }

        private static long? Length(System.Collections.Generic.IDictionary<string, string> properties, string name)
        {
            if (!properties.TryGetValue(name, out var value) || string.IsNullOrEmpty(value))
            {
                return null;
            }

            value = value.Trim();
            // Without a recognised unit the number is taken as it is, with factor 1. Values such
            // as "50%" or "auto" fail to parse and give null.
            var factor = 1.0;
            if (value.EndsWith("pt"))
            {
                factor = EmusPerPoint;
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("in"))
            {
                // An inch is 72 points, so "1in" gives 72 × 12700 = 914400.
                factor = EmusPerPoint * 72;
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("px"))
            {
                // A pixel counts as 0.75 point, so "4px" gives 4 × 9525 = 38100.
                factor = EmusPerPoint * 0.75;
                value = value.Substring(0, value.Length - 2);
            }

            // The product is truncated toward zero, so "10pt" gives 127000 and "0.5px" gives 4762.
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var length) ? (long)(length * factor) : null;
        }
    }
}
