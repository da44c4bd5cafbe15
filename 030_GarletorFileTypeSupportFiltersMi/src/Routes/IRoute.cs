/*
 * Tests whether a message fits and then handles it; because T is contravariant, a route for a base
 * message type can stand in for a route for a derived type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes
{
    internal interface IRoute<in T> where T : IMessage
    {
        bool CanHandle(T message);
        void Handle(T message);
    }
}
