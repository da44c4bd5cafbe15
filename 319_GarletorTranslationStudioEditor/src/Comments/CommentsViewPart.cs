using System;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Comments
{
    /// <summary>
    /// The editor's comments window over the comments repository: it lists the active document's comments again
    /// whenever they change.
    /// </summary>
    internal class CommentsViewPart : AbstractViewPart
    {
        private readonly ICommentsRepository _repository;
        private CommentsViewPartControl _control;

        public CommentsViewPart(ICommentsRepository repository)
        {
            _repository = repository;
        }

        public override IInternalUIControl GetControl()
        {
            if (_control == null)
            {
                _control = new CommentsViewPartControl(_repository);
                _repository.RepositoryContentChanged += Repository_RepositoryContentChanged;
                _control.UpdateComments();
            }
            return _control;
        }

        private void Repository_RepositoryContentChanged(object sender, EventArgs e)
        {
            _control?.UpdateComments();
        }
    }
}
