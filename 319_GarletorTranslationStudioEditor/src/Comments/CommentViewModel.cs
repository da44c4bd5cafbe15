/*
 * Wraps one IDocumentComment for UI binding, copying its values into read-only properties once, in
 * the constructor. When the comment has more than one version, it also builds one revision item
 * per version and raises Severity to the highest severity found among them. Afterwards only
 * HasDetailsOpen changes, and its setter raises PropertyChanged so a bound control can show or
 * hide the details.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;
namespace Garletor.TranslationStudio.Editor.Comments
{
    internal class CommentViewModel : INotifyPropertyChanged
    {
        private bool _hasDetailsOpen;
        /// <summary>
        /// Kept so callers can reach the underlying comment behind this view model.
        /// </summary>
        public readonly IDocumentComment DocumentComment;

        /// <summary>
        /// Starts as the comment's own severity and can only be raised by the revision loop in the
        /// constructor.
        /// </summary>
        public int Severity { get; }
        public bool IsSource { get; }
        public string Document { get; }
        public string Scope { get; }
        public string Comment { get; }
        public string Segment { get; }
        public string User { get; }
        public DateTime Date { get; }
        public string Version { get; }
        public string Id { get; }

        public bool HasRevisions { get; }
        public ObservableCollection<CommentRevisionViewModel> Revisions { get; }

        public bool HasDetailsOpen
        {
            get { return _hasDetailsOpen; }
            set
            {
                _hasDetailsOpen = value;
                // The event is raised even when the new value equals the old one.
                OnPropertyChanged(@"HasDetailsOpen");
            }
        }

        public CommentViewModel(IDocumentComment comment)
        {
            DocumentComment = comment;

            Severity = (int)DocumentComment.Severity;
            IsSource = DocumentComment.IsSource;
            // With no document, or a document that has only one translatable file, the stored
            // DocumentName is used. Otherwise the name of the file holding the comment's node is
            // used.
            Document = DocumentComment.Document != null && DocumentComment.Document.Descriptor.TranslatableFiles.Length > 1
                ? DocumentComment.Document.GetTranslatableFilename(DocumentComment.Node)
                : DocumentComment.DocumentName;
            Scope = CommentUtil.GetScopeText(comment.Scope);
            Comment = DocumentComment.Text;
            Segment = DocumentComment.GetSegmentDisplayString();
            // Version 0 is the first version, so User is the comment's original author.
            User = DocumentComment.GetVersionAuthor(0);
            Date = DocumentComment.CreationDate;
            Version = DocumentComment.Version;
            Id = DocumentComment.Id.ToString();

            // With a single version, HasRevisions is false and Revisions stays null, so bindings
            // must allow for null.
            HasRevisions = DocumentComment.VersionCount > 1;
            if (HasRevisions)
            {
                Revisions = new ObservableCollection<CommentRevisionViewModel>();
                for (var i = 0; i < DocumentComment.VersionCount; i++)
                {
                    // Date is stored as text formatted with the Windows region culture.
                    // IsLastRevision is true only for the highest index, for example i == 2 when
                    // there are 3 versions.
                    var cr = new CommentRevisionViewModel
                    {
                        Comment = DocumentComment.GetVersionText(i),
                        Document = Document, // doc is document, not document version
                        Scope = Scope, // same for all versions, use same as comment
                        Segment = Segment, // same for all versions, use same as comment
                        User = DocumentComment.GetVersionAuthor(i),
                        Date = DocumentComment.GetVersionCreationDate(i).ToString(DateTimeUtil.WindowsRegionCulture),
                        Version = DocumentComment.GetVersionVersion(i),
                        Id = DocumentComment.Id, // id is from comment, not version
                        IsLastRevision = i == DocumentComment.VersionCount - 1
                    };
                    Revisions.Add(cr);

                    var sv = (int)DocumentComment.GetVersionSeverity(i);
                    // Keeps the maximum: a comment severity of 1 with version severities 2 and 0
                    // ends as 2.
                    Severity = sv > Severity ? sv : Severity;
                }
            }
        }

        /// <summary>
        /// For use with PropertyChanged events for a UI control.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
