using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages
{
    internal class EntityNotHandled : IMessage
    {
        /// <summary>
        /// No null check, so a null entity is carried as is.
        /// </summary>
        public EntityNotHandled(Entity entity)
        {
            Entity = entity;
        }

        public Entity Entity { get; private set; }
    }
}
