namespace Garletor.TranslationStudio.Editor.Comments.Commands
{
	/// <summary>
	/// Deletes the selected comment, when it is one of the target (the source is not edited).
	/// </summary>
	internal class DeleteCommentCommand : AbstractCommentCommand, IDeleteCommentCommand
	{
		public DeleteCommentCommand(ICommentsRepository repository, ICommentOperationExecuter operationExecuter)
			: base(repository, operationExecuter)
		{
		}

		public override bool CanExecute(object parameter) => SelectedCommentCanChange() && !Repository.SelectedComment.IsSource;

		protected override void ExecuteCommand() => OperationExecuter.DeleteComment(Repository.SelectedComment);
	}
}
