using MideLix.BcmLite.Collections;
using MideLix.BcmLite.Skeleton;

namespace MideLix.BcmLite
{
    /// <summary>
    /// A file of a document: its paragraph units and the skeleton their tags refer to.
    /// </summary>
    public class File
    {
        public File(string id)
        {
            Id = id;
        }

        /// <summary>
        /// A file with a new id.
        /// </summary>
        public File() : this(System.Guid.NewGuid().ToString())
        {
        }

        public string Id { get; set; }

        public FileSkeleton Skeleton { get; set; } = new FileSkeleton();

        public ParagraphUnitCollection ParagraphUnits { get; } = new ParagraphUnitCollection();
    }
}
