/*
 * Records the name of a content control's placeholder document part: the w:val attribute of a
 * w:docPart entity is copied into DefaultTextPlaceholderName on the shared context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class SdtPlaceholderNameRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _context;

        public SdtPlaceholderNameRoute(ContentControlParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            // Every entity type matches, end tags included. ExtractContent's blank check is what
            // keeps a tag without a value from changing the stored name.
            return entity.Name == "w:docPart";
        }

        public void Handle(Entity entity)
        {
            ExtractContent(entity);
        }

        private void ExtractContent(Entity entity)
        {
            var value = entity.GetAttributeValueOrEmpty("w:val");

            // For example, w:val=" " or a missing attribute leaves an earlier name in place
            // instead of clearing it.
            if (StringExtensions.IsNullOrWhiteSpace(value))
            {
                return;
            }

            _context.DefaultTextPlaceholderName = value;
        }
    }
}
