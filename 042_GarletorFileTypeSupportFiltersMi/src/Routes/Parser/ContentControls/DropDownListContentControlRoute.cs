/*
 * Records "DropDownList" as the type of the content control being read in the shared parser
 * context when its drop-down list element appears. Nothing else on the entity is read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    /// <summary>
    /// Marks the content control as a DropDownList; its list items are read by ListItemRoute.
    /// </summary>
    internal class DropDownListContentControlRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public DropDownListContentControlRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // An end tag is excluded so the closing element does not write the type a second time;
            // start and other tag types match.
            return entity.Name == ContentControlConstants.DropDownList && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            // Overwrites any type that an earlier property route stored for the same control,
            // since all of them share one Type field.
            _contentControlParserContext.Type = "DropDownList";
        }
    }
}
