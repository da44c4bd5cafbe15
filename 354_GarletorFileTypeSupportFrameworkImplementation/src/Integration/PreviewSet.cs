using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// A way of previewing a file: the previews of its source, its target and both side by side.
    /// </summary>
    public class PreviewSet : IPreviewSet
    {
        public PreviewSetId Id { get; set; }

        public LocalizableString Name { get; set; }

        public LocalizableString Description { get; set; }

        public IPreviewType Source { get; set; }

        public IPreviewType Target { get; set; }

        public IPreviewType SideBySide { get; set; }
    }
}
