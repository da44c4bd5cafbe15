using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields
{
    /// <summary>
    /// This route collects the entities between the field and the closing text element.
    /// that need to be transformed into a placeholder.
    /// </summary>
    internal class CollectFieldEntitiesRoute : IRoute<Entity>
    {
        /// <summary>
        /// Shared single instance, so entities collected here are the same list FieldRoute reads on
        /// the field's end tag.
        /// </summary>
        private readonly FieldParserContext _fieldContext;

        public CollectFieldEntitiesRoute(FieldParserContext fieldContext)
        {
            _fieldContext = fieldContext;
        }

        /// <summary>
        /// Accepts every entity, so everything inside the field, including its text and closing
        /// tags, is stored for the placeholder metadata.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            _fieldContext.AddFieldEntity(entity);
        }
    }
}
