using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context
{
    /// <summary>
    /// Whether the routes are inside an element whose content goes to an embedded content
    /// processor, and the entities collected there.
    /// </summary>
    internal class EmbeddedContentProcessingContext
    {
        public bool IsInsideEmbeddedContent { get; set; }

        public List<Entity> CollectedEntities { get; } = new List<Entity>();
    }
}
