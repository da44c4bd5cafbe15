#region Using Directives

using Garletor.Desktop.IntegrationApi;

#endregion Using Directives

namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
    /// <summary>
    /// Information associated with a document that has been translated
    /// </summary>
    public class FileTranslateCounts : TranslateCounts
    {
        #region Private fields

        /// <summary>
        /// Instance field to hold the name of the file
        /// </summary>
        private string _filename;

        #endregion Private field

        #region Constructors

        /// <summary>
        /// Default class constructor
        /// </summary>
        public FileTranslateCounts()
        {
        }

        /// <summary>
        /// Class constructor which fills the instance
        /// fields from an existing instance of FileTranslateCounts.
        /// </summary>
        /// <param name="fileTranslateCounts">The FileTranslateCounts used to initialize this instance</param>
        public FileTranslateCounts(FileTranslateCounts fileTranslateCounts)
        {
            // Copies the name and adds the source counts to this new instance, which starts from
            // the base class's initial counts.
            _filename = fileTranslateCounts.Filename;
            // Counts are added, not assigned, so this relies on the base class starting empty.
            Increment(fileTranslateCounts);
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <value>The file name.</value>
        public string Filename
        {
            get
            {
                // May be null when the default constructor was used and no name was set.
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }

        #endregion Public properties
    }
}
