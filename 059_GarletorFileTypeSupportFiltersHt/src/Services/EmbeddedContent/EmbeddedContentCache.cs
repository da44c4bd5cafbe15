using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Html.Services.EmbeddedContent
{
    /// <summary>
    /// The translated embedded content, in the order the writer meets the elements it belongs to.
    /// </summary>
    internal class EmbeddedContentCache
    {
        private readonly Queue<string> _items = new Queue<string>();

        public void Add(string content)
        {
            _items.Enqueue(content);
        }

        public string NextItem => _items.Dequeue();
    }
}
