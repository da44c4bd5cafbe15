/*
 * Reads the ".comments" file kept beside the original file into a CommentsFile. It exposes that
 * file's segments and file-level comments. GetCommentProperties copies those comments into
 * framework comment objects. Call ReadCommentsXmlFile first, or the reader still holds the empty
 * CommentsFile from its field initializer.
 */
namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    using System.IO;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    public class TtxCommentsReader
    {
        /// <summary>
        /// Starts empty, so Segments and Comments return a non-null object even when no comments
        /// file exists.
        /// </summary>
        private CommentsFile _commentsFile = new CommentsFile();

        public ICommentProperties GetCommentProperties(IPropertiesFactory propFactory)
        {
            ICommentProperties commentProperties = propFactory.CreateCommentProperties();

            foreach (Comment comment in Comments)
            {
                // The factory takes text, user and severity. The date, its specified flag and the
                // version are set afterwards.
                IComment c = propFactory.CreateComment(comment.Text, comment.User, comment.Severity);
                c.Date = comment.Date;
                c.DateSpecified = comment.DateSpecified;
                c.Version = comment.Version;

                commentProperties.Add(c);
            }

            return commentProperties;
        }

        /// <summary>
        /// Reads the TTX comments file.
        /// </summary>
        /// <param name="fileProps">The file properties.</param>
        public void ReadCommentsXmlFile(IFileProperties fileProps)
        {
            // For an original path "doc.ttx" this looks for "doc.ttx.comments". If that file is
            // missing, the current contents are kept.
            string filename = fileProps.FileConversionProperties.OriginalFilePath + ".comments";
            if (File.Exists(filename))
            {
                _commentsFile = CommentsFile.LoadFromFile(filename);
            }
        }

        public CommentSegments Segments
        {
            get { return _commentsFile.Segments; }
        }

        public Comments Comments
        {
            get { return _commentsFile.Comments; }
        }
    }
}
