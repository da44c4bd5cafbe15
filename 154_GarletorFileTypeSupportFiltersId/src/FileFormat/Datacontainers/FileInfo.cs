using System.Collections;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The file information of the document (its XMP metadata, META-INF/metadata.xml): groups of translated items
    /// (<see cref="FileInfoDesc"/>), one a schema (description, rights, origin, DICOM, dynamic media, IPTC).
    /// </summary>
    public class FileInfo : AItemContainer
    {
        private static readonly string[] OriginPropertiesReadWithImage = { "photoshop:City", "photoshop:State", "photoshop:Country" };

        public FileInfo(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>Whether the metadata is read from <see cref="FileInfoXml"/> rather than from its part.</summary>
        public bool ReadFromDesignmap { get; set; }

        /// <summary>The metadata's XML, where it is read from and written to the document itself.</summary>
        public string FileInfoXml { get; set; }

        public override string GetContextInfo()
        {
            return IdmlConstants.FILE_INFO_TAG;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitFileInfo(this);
        }

        /// <summary>
        /// The city, state and country are read into the IPTC image group, but the photoshop schema holds them: before
        /// the metadata is written they move to the origin group, so they are written there.
        /// </summary>
        public void MoveIptcImagePropToOrigin()
        {
            var groups = (Items ?? new ArrayList()).OfType<FileInfoDesc>().ToList();
            var origin = groups.FirstOrDefault(group => group.Type == IdmlConstants.FILE_INFO_ORIGIN_TAG);
            var image = groups.Where(group => group.Type == IdmlConstants.FILE_INFO_IPTC_TAG)
                .SelectMany(group => (group.Items ?? new ArrayList()).OfType<SubFileInfoDesc>())
                .FirstOrDefault(group => group.Type == IdmlConstants.FILE_INFO_IPTC_IMAGE_TAG);
            if (origin == null || image?.DescriptionsTable == null)
            {
                return;
            }
            if (origin.DescriptionsTable == null)
            {
                origin.DescriptionsTable = new Hashtable();
            }
            foreach (var name in OriginPropertiesReadWithImage)
            {
                if (!image.DescriptionsTable.ContainsKey(name))
                {
                    continue;
                }
                var item = image.DescriptionsTable[name];
                image.DescriptionsTable.Remove(name);
                image.Items?.Remove(item);
                origin.DescriptionsTable[name] = item;
            }
        }
    }
}
