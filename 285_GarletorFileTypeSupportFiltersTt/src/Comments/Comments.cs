using System.Collections;

namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    /// <summary>
    /// The comments of the TTX file or of one of its segments.
    /// </summary>
    public class Comments : CollectionBase
    {
        public Comment this[int index]
        {
            get { return (Comment)InnerList[index]; }
        }

        public void Add(Comment comment)
        {
            InnerList.Add(comment);
        }
    }
}
