using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The id of a preview control.
    /// </summary>
    [Serializable]
    public class PreviewControlId : StringId
    {
        public PreviewControlId()
        {
        }

        public PreviewControlId(string id) : base(id)
        {
        }
    }
}
