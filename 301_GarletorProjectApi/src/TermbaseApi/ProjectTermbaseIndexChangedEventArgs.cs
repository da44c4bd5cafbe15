using System;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Event args for the ProjectTermbaseIndexChanged event
    /// </summary>
    public class ProjectTermbaseIndexChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Either index may be null: the old one when the index did not exist before, the new one
        /// when it no longer exists.
        /// </summary>
        private readonly IProjectTermbaseIndex _oldTermbaseIndex;
        private readonly IProjectTermbaseIndex _newTermbaseIndex;

        /// <summary>
        /// Constructs an instance of the ProjectTermbaseIndexChangedEventArgs class.
        /// </summary>
        public ProjectTermbaseIndexChangedEventArgs(IProjectTermbaseIndex oldTermbaseIndex, IProjectTermbaseIndex newTermbaseIndex)
        {
            // A null on either side is allowed; handlers must check each one before use.
            _oldTermbaseIndex = oldTermbaseIndex;
            _newTermbaseIndex = newTermbaseIndex;
        }

        /// <summary>
        /// Gets the old termbase index. This will be null if the termbase index did not exist.
        /// </summary>
        public IProjectTermbaseIndex OldTermbaseIndex
        {
            get { return _oldTermbaseIndex; }
        }

        /// <summary>
        /// Gets the new termbase index. This will be null if the termbase index does not exist.
        /// </summary>
        public IProjectTermbaseIndex NewTermbaseIndex
        {
            get { return _newTermbaseIndex; }
        }
    }
}
