using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The preview sets of a file, with the ones used by default.
    /// </summary>
    public interface IPreviewSets : IList<IPreviewSet>
    {
        PreviewSetId DefaultControlPreview { get; set; }

        PreviewSetId DefaultApplicationPreview { get; set; }

        /// <summary>
        /// The preview set with the id, or null.
        /// </summary>
        IPreviewSet this[PreviewSetId id] { get; }
    }
}
