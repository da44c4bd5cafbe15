/*
 * Carries one markup-reader Entity as an IMessage payload.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
    internal class EntityHandled : IMessage
    {
        public EntityHandled(Entity entity)
        {
            Entity = entity;
        }

        /// <summary>
        /// Set once by the constructor; a null entity is stored as given, without a check.
        /// </summary>
        public Entity Entity { get; private set; }
    }
}
