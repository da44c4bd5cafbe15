using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting
{
    /// <summary>
    /// A child element of run properties (such as a:solidFill or a:latin) with all it holds, as
    /// the entities read for it.
    /// </summary>
    internal class RunPropertiesChildTag
    {
        public RunPropertiesChildTag(IEnumerable<Entity> entities)
        {
            Entities = entities.ToList();
        }

        public List<Entity> Entities { get; }

        /// <summary>
        /// The local name of the child element.
        /// </summary>
        public string LocalName => Entities.Count == 0 ? string.Empty : Entities[0].LocalName;

        public string ToTagContent()
        {
            return string.Concat(Entities.Select(entity => entity.ToString()));
        }
    }
}
