namespace Garletor.TranslationStudio.Editor.Comments.Commands
{
	/// <summary>
	/// Edits the selected comment: the user's text becomes its newest version.
	/// </summary>
	internal class EditCommentCommand : AbstractCommentCommand, IEditCommentCommand
	{
		public EditCommentCommand(ICommentsRepository repository, ICommentOperationExecuter operationExecuter)
			: base(repository, operationExecuter)
		{
		}

		public override bool CanExecute(object parameter) => SelectedCommentCanChange();

		protected override void ExecuteCommand() => OperationExecuter.EditComment(Repository.SelectedComment);
	}
}
