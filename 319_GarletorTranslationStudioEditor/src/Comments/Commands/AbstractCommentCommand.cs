using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.Comments.Commands
{
	/// <summary>
	/// Base of the comment commands: they act on the comments repository's selection or document through the
	/// operation executer, and tell that they may have changed whenever the selection or the comments change.
	/// </summary>
	internal abstract class AbstractCommentCommand : ICommand
	{
		protected AbstractCommentCommand(ICommentsRepository repository, ICommentOperationExecuter operationExecuter)
		{
			Repository = repository;
			OperationExecuter = operationExecuter;
			Repository.SelectedCommentChanged += (sender, e) => OnCanExecuteChanged();
			Repository.RepositoryContentChanged += (sender, e) => OnCanExecuteChanged();
		}

		public event EventHandler CanExecuteChanged;

		protected ICommentsRepository Repository { get; }

		protected ICommentOperationExecuter OperationExecuter { get; }

		public abstract bool CanExecute(object parameter);

		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
			{
				ExecuteCommand();
			}
		}

		protected abstract void ExecuteCommand();

		/// <summary>
		/// The selected comment can be changed: there is one, the original of the tracked changes is not shown and it
		/// is not in a locked segment.
		/// </summary>
		protected bool SelectedCommentCanChange()
		{
			var comment = Repository.SelectedComment;
			return comment != null && !OperationExecuter.IsShowOriginalEnabled() && !comment.IsLocked();
		}

		private void OnCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
