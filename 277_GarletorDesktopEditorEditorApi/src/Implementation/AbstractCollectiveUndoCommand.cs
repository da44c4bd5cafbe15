namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Base class for collective undo command implementation.
    /// </summary>
    public abstract class AbstractCollectiveUndoCommand : ICollectiveUndoCommand, System.IDisposable
    {
        #region Construction
        /// <summary>
        /// IsSource starts false; a command must opt in to closing collective commands.
        /// </summary>
        protected AbstractCollectiveUndoCommand(string name)
        {
            Name = name;
            IsSource = false;
        }
        #endregion

        #region IUndoCommandPart Members
        /// <summary>
        /// The name/description of this undo command.
        /// </summary>
        public string Name { get; protected set;  }
        #endregion

        #region ICollectiveUndoCommand Members
        /// <summary>
        /// Specifies whether or not this undo command is a source for collective undo commands. It could be that
        /// multiple collective undo commands are created and filled by this particular actual undo command. If this
        /// property is set, this undo command will close off those collective undo commands.
        /// </summary>
        public bool IsSource { get; set; }
        #endregion

        #region IUndoCommand Members
        public abstract void Do();

        public virtual void Redo()
        {
            // By default redo simply runs Do again, so Do must be repeatable after Undo.
            Do();
        }

        public abstract void Undo();
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Called when the undo buffer lets go of the command. The base holds nothing to release; a command that
        /// holds something overrides it.
        /// </summary>
        public virtual void Dispose()
        {
        }
        #endregion
    }
}
