/*
 * Holds one comment author's ID, name, initials, LastIdx and ClrIdx as plain properties, which
 * start at zero or null until set.
 */
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers
{
	internal abstract class AbstractCommentAuthor : AbstractItemContainer
	{
        private long lAuthorID = 0;
        private string sAuthorName = null;
        private string sAuthorInitials = null;
        private long lLastIdx = 0;
        private long lClrIdx = 0;


        #region properties
        public long AuthorID
        {
            get { return lAuthorID; }
            set { lAuthorID = value; }
        }
        public string AuthorName
        {
            get { return sAuthorName; }
            set { sAuthorName = value; }
        }

        public string AuthorInitials
        {
            get { return sAuthorInitials; }
            set { sAuthorInitials = value; }
        }
        public long LastIdx
        {
            get { return lLastIdx; }
            set { lLastIdx = value; }
        }
        public long ClrIdx
        {
            get { return lClrIdx; }
            set { lClrIdx = value; }
        }
        #endregion properties
        /// <summary>
        /// Accept ignores the visitor, so a visitor walking the document does nothing here and goes
        /// no deeper through this container.
        /// </summary>
        public override void Accept(IVisitor visitor)
        {

        }
    }
}
