using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// A dispatcher where the routes that do the actual work register themselves, by message type.
    /// </summary>
    internal interface IDispatcher : IMessagePublisher
    {
        /// <summary>
        /// Registers a handler for messages of exactly type T.
        /// </summary>
        void RegisterRoute<T>(Action<T> handler) where T : IMessage;

        /// <summary>
        /// Registers a route for messages of exactly type T; it handles those it says it can handle.
        /// </summary>
        void RegisterRoute<T>(IRoute<T> route) where T : IMessage;

        /// <summary>
        /// Removes every registered route; routes must be registered again before messages are
        /// published.
        /// </summary>
        void ClearRoutes();
    }
}
