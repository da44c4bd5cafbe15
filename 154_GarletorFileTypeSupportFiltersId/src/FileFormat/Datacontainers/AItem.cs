using System.IO;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An item of a story, a spread or a package part, with the markup it is written back with.
    /// </summary>
    public abstract class AItem : AContainer
    {
        protected AItem(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>The markup the item keeps of its element.</summary>
        public string TagContent { get; set; }

        /// <summary>
        /// Writes the markup the item keeps.
        /// </summary>
        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            if (TagContent != null)
            {
                writer.Write(TagContent);
            }
        }
    }
}
