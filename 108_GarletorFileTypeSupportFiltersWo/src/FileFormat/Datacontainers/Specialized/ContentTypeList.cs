/*
 * Merges the items of another content-type list into this one by appending them after its own.
 */
using Garletor.FileTypeSupport.Filters.Word.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    internal class ContentTypeList : AbstractItemList
    {
        #region IMergable implementation

        public override void Merge(IVisitable resource)
        {
            ContentTypeList resourceAsContentTypeList = resource as ContentTypeList;
            if (resourceAsContentTypeList == null)
            {
                // A resource that is not a ContentTypeList, including null, leaves this list
                // unchanged.
                return;
            }

            Items.AddRange(resourceAsContentTypeList.Items);
        }

        #endregion
    }
}
