using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// The preview sets of a file type, with the ones it opens by default in a control and in an application.
    /// </summary>
    public class PreviewSets : List<IPreviewSet>, IPreviewSets
    {
        public PreviewSetId DefaultControlPreview { get; set; }

        public PreviewSetId DefaultApplicationPreview { get; set; }

        public IPreviewSet this[PreviewSetId id] => this.FirstOrDefault(set => set.Id == id);
    }
}
