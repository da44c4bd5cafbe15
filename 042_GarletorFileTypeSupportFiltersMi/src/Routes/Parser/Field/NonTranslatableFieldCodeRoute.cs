/*
 * Flags the field currently being parsed as having a non-translatable section. This happens when a
 * complex field instruction or a w:ffData start tag is met while the current run is hidden or
 * non-translatable. Run state is read from the text visibility service. The flag is written to the
 * current field held by the field parser context factory's context, so later field processing can
 * read it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class NonTranslatableFieldCodeRoute : IRoute<Entity>
    {
        private readonly TextVisibilityService _textVisibilityService;
        private readonly FieldParserContextFactory _fieldParserContextFactory;

        public NonTranslatableFieldCodeRoute(TextVisibilityService textVisibilityService, FieldParserContextFactory fieldParserContextFactory)
        {
            _textVisibilityService = textVisibilityService;
            _fieldParserContextFactory = fieldParserContextFactory;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are excluded, so each instruction or w:ffData element is checked once, at
            // its opening tag.
            return (entity.IsComplexFieldInstruction() ||
                    entity.Name == "w:ffData") &&
                   entity.IsStartTag();
        }

        // Security; there might be runs not filtered by RunExcludeConfiguration (empty runs for example, that were not
        // added to the document structure), but containing field codes
        public void Handle(Entity entity)
        {
            // Either condition sets the flag. A visible, translatable run leaves the flag as it is
            // instead of resetting it, so a field flagged by an earlier entity stays flagged.
            if (_textVisibilityService.IsCurrentRunHidden() ||
                _textVisibilityService.IsCurrentRunNonTranslatable())
            {
                // This relies on a current field existing on the context whenever the route fires.
                // The flag is only ever set to true here.
                _fieldParserContextFactory.Context.CurrentField.HasNonTranslatableTypeSection = true;
            }
        }
    }
}
