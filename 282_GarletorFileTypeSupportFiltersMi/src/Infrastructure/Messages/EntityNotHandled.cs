/*
 * Has the same shape as EntityHandled: it wraps one markup-reader Entity as an IMessage.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
    internal class EntityNotHandled : IMessage
    {
        public EntityNotHandled(Entity entity)
        {
            Entity = entity;
        }

        /// <summary>
        /// Assigned only in the constructor, with no null check.
        /// </summary>
        public Entity Entity { get; private set; }
    }
}
