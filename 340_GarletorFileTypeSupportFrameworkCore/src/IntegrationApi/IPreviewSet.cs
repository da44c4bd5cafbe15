using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A way of previewing a file: of the source, of the target, and of both side by side.
    /// </summary>
    public interface IPreviewSet
    {
        PreviewSetId Id { get; set; }

        LocalizableString Name { get; set; }

        LocalizableString Description { get; set; }

        IPreviewType Source { get; set; }

        IPreviewType Target { get; set; }

        IPreviewType SideBySide { get; set; }
    }
}
