/*
 * Receives markup reader entities one at a time and gathers context information from them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal interface IContextInformationConsumer
    {
        void Consume(Entity entity);
    }
}
