using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The id of a preview application.
    /// </summary>
    [Serializable]
    public class PreviewApplicationId : StringId
    {
        public PreviewApplicationId()
        {
        }

        public PreviewApplicationId(string id) : base(id)
        {
        }
    }
}
