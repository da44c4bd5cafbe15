/*
 * When the combo box element in a content control's properties is read, the route records
 * "ComboBox" as the control's type in the shared parser context. The entity's attributes are not
 * read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    /// <summary>
    /// Marks the content control as a ComboBox; its list items are read by ListItemRoute.
    /// </summary>
    internal class ComboBoxContentControlRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public ComboBoxContentControlRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Any entity type except an end tag matches, so the type is set when the element opens
            // and is left alone when it closes.
            return entity.Name == ContentControlConstants.ComboBox && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            // Property routes each write Type, so the last matching element read for a control
            // decides its type.
            _contentControlParserContext.Type = "ComboBox";
        }
    }
}
