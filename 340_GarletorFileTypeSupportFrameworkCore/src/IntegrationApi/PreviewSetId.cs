using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The id of a preview set.
    /// </summary>
    [Serializable]
    public class PreviewSetId : StringId
    {
        public PreviewSetId()
        {
        }

        public PreviewSetId(string id) : base(id)
        {
        }
    }
}
