using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    /// <summary>
    /// This class contains the comment author.
    /// </summary>
    public class CommentAuthor :Component
    {
        #region Private Variables
		/// <summary>
		/// Holds the author name as parsed; no check is made for null or empty values.
		/// </summary>
		private string _author;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the author for create.
        /// </summary>
        /// <value>The author.</value>
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                _author = value;
            }
        }

        #endregion

    }
}
