using System.Linq;

namespace Garletor.TranslationStudio.Editor.Comments.Commands
{
	/// <summary>
	/// Deletes every comment of the active document's target that is not in a locked segment.
	/// </summary>
	internal class DeleteAllCommentsCommand : AbstractCommentCommand, IDeleteAllCommentsCommand
	{
		public DeleteAllCommentsCommand(ICommentsRepository repository, ICommentOperationExecuter operationExecuter)
			: base(repository, operationExecuter)
		{
		}

		public override bool CanExecute(object parameter)
		{
			var document = Repository.ActiveDocument;
			return document != null && !OperationExecuter.IsShowOriginalEnabled()
				&& document.Comments.Any(comment => !comment.IsSource && !comment.IsLocked());
		}

		protected override void ExecuteCommand() => OperationExecuter.DeleteAllComments(Repository.ActiveDocument);
	}
}
