using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    /// <summary>
    /// The text of the comment being read: its cell, author and comments part, the container its
    /// markup goes into, and its runs of text with their properties. A run stays open from its
    /// properties or text to the end of its element, so its properties and text go together.
    /// </summary>
    internal class CommentTextContext
    {
        private bool _currentRunIsOpen;

        public CellReference CurrentCellReference { get; set; }

        public string CurrentCommentAuthor { get; set; }

        /// <summary>
        /// The comments part of the sheet being read, relative to the package.
        /// </summary>
        public string CurrentCommentFileName { get; set; }

        public CommentItem CurrentComment { get; private set; } = new CommentItem();

        public IAbstractMarkupDataContainer CurrentContainer { get; private set; }

        public RunProperties CurrentRunProperties
        {
            get
            {
                var run = CurrentRun();
                return run.RunProperties ?? (run.RunProperties = new RunProperties());
            }
        }

        public void PrepareNewText(IAbstractMarkupDataContainer container)
        {
            CurrentContainer = container;
        }

        public void AddNewCommentItem()
        {
            CurrentComment = new CommentItem();
            _currentRunIsOpen = false;
        }

        /// <summary>
        /// Opens a run, unless one is open already.
        /// </summary>
        public void AddNewRun()
        {
            CurrentRun();
        }

        /// <summary>
        /// Gives the open run properties, unless it has some already.
        /// </summary>
        public void AddNewRunProperties()
        {
            var run = CurrentRun();
            if (run.RunProperties == null)
            {
                run.RunProperties = new RunProperties();
            }
        }

        /// <summary>
        /// Closes the open run: what follows goes into a new one.
        /// </summary>
        public void ExitCurrentContainer()
        {
            _currentRunIsOpen = false;
        }

        public void StoreText(string text)
        {
            var run = CurrentRun();
            run.Text = (run.Text ?? string.Empty) + text;
        }

        public void ClearTextRuns()
        {
            CurrentComment = new CommentItem();
            CurrentContainer = null;
            _currentRunIsOpen = false;
        }

        private CommentTextRun CurrentRun()
        {
            if (!_currentRunIsOpen || CurrentComment.LastRun() == null)
            {
                CurrentComment.AddRun(new CommentTextRun());
                _currentRunIsOpen = true;
            }

            return CurrentComment.LastRun();
        }
    }
}
