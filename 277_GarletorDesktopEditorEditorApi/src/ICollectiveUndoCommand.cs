namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// This interface is implemented by undo commands that consists of multiple parts.
    /// </summary>
    public interface ICollectiveUndoCommand: IUndoCommand
    {
        /// <summary>
        /// Execute the command.
        /// This method overwrites the IUndoCommand.Do() method to eliminate the necessity of making all 
        /// 'part' commands implement IUndoCommand.
        /// </summary>
        void Do();

        /// <summary>
        /// Undo the command.
        /// This method overwrites the IUndoCommand.Undo() method to eliminate the necessity of making all 
        /// 'part' commands implement IUndoCommand.
        /// </summary>
        void Undo();

        /// <summary>
        /// Hides the base Redo so that commands made of parts can provide their own.
        /// </summary>
        new void Redo();
    }
}
