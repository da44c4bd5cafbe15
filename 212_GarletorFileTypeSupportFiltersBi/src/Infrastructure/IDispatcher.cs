using System;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure
{
    internal interface IDispatcher
    {
        /// <summary>
        /// Adds a handler for the messages of type <typeparamref name="T"/>.
        /// </summary>
        void RegisterRoute<T>(Action<T> handler) where T : IMessage;
    }
}
