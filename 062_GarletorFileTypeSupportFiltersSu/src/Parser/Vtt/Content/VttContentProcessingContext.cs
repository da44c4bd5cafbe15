/*
 * Stack of markup containers used while building one cue's content. New items go into the
 * container on top, and paired tags push and pop themselves so that nested content lands inside
 * them. Peek and Pop throw InvalidOperationException on an empty stack, so a base container must
 * be pushed before items are added.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content
{
    internal class VttContentProcessingContext
    {
        private readonly Stack<IAbstractMarkupDataContainer> _containers;

        public IAbstractMarkupDataContainer CurrentContainer => _containers.Peek();

        public VttContentProcessingContext()
        {
            _containers = new Stack<IAbstractMarkupDataContainer>();
        }

        public void PushContainer(IAbstractMarkupDataContainer container) => _containers.Push(container);

        public IAbstractMarkupDataContainer PopContainer() => _containers.Pop();

        public void AddToCurrentContainer(IAbstractMarkupData data) => _containers.Peek().Add(data);

        /// <summary>
        /// Clears all containers, including any tag pairs still open.
        /// </summary>
        public void CleanUp() => _containers.Clear();
    }
}
