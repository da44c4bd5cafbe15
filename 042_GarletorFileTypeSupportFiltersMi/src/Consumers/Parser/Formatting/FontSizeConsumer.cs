/*
 * Turns the half-point value of w:sz into a font size in points on the current formatting
 * placeholder. The number is parsed and written with the invariant culture, so the result does not
 * depend on the machine's locale.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    /// <summary>
    /// The size of a run's font: w:sz gives it in half points.
    /// </summary>
    internal class FontSizeConsumer
    {
        private readonly FormattingContext _formattingContext;

        public FontSizeConsumer(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        public virtual void Consume(Entity entity)
        {
            var placeholder = _formattingContext.LastFormattingPlaceholder;
            // A missing or non-integer w:val makes TryParse fail, and nothing is set. The same
            // happens when no placeholder is open.
            if (placeholder == null ||
                !int.TryParse(entity.GetAttributeValue("w:val"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var halfPoints))
            {
                return;
            }

            // Dividing by 2.0 rather than 2 keeps odd half points: w:val "23" gives "11.5", and
            // "24" gives "12".
            placeholder.Properties.SetMetaData(FontSize.Name, (halfPoints / 2.0).ToString(CultureInfo.InvariantCulture));
        }
    }
}
