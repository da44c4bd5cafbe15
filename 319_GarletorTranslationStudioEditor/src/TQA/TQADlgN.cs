using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Events;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Extensions;

namespace Garletor.TranslationStudio.Editor.TQA
{
    /// <summary>
    /// The dialog that edits TQAs: the category and severity (of the document's project's TQA settings) and the
    /// comment of the TQA it is set up with; in multi-edit mode what is chosen goes to every TQA selected. OK writes
    /// the changes into the documents still open in the editor, as one edit each. Set up with a range of a target
    /// segment instead, it adds a TQA (a feedback comment) of what is chosen around the range.
    /// </summary>
    internal class TQADlgN : Form
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEditorService _editorService;
        private IList<IDocumentRevision> _selection = new List<IDocumentRevision>();
        private ITranslatableDocument _document;
        private ContentRange _range;

        public TQADlgN(IEventAggregator eventAggregator, IEditorService editorService)
        {
            _eventAggregator = eventAggregator;
            _editorService = editorService;
            Text = StringResources.EditTQADlgTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(420, 190);
            CategoryBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 12), Width = 295, DisplayMember = nameof(ComboBoxItem.Name) };
            SeverityBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 42), Width = 295, DisplayMember = nameof(ComboBoxItem.Name) };
            CommentBox = new TextBox { Multiline = true, Location = new Point(110, 72), Size = new Size(295, 70) };
            var ok = new Button { Text = StringResources.TQADlgN_OK, DialogResult = DialogResult.OK, Location = new Point(249, 155) };
            var cancel = new Button { Text = StringResources.TQADlgN_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(330, 155) };
            ok.Click += (sender, e) => Apply();
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(new Label { Text = StringResources.TQAsViewPartControl_CategoryHeaderCaption, Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = StringResources.CommentsViewPartControl_SeverityHeaderCaption, Location = new Point(12, 45), AutoSize = true });
            Controls.Add(new Label { Text = StringResources.CommentsViewPartControl_CommentHeaderCaption, Location = new Point(12, 75), AutoSize = true });
            Controls.AddRange(new Control[] { CategoryBox, SeverityBox, CommentBox, ok, cancel });
        }

        public ComboBox CategoryBox { get; }

        public ComboBox SeverityBox { get; }

        public TextBox CommentBox { get; }

        /// <summary>
        /// Shows the TQA's category, severity and comment, the choices being those of the document's project; the
        /// changes go to the selection in multi-edit mode, else to the TQA only.
        /// </summary>
        public void Setup(ITranslatableDocument document, ITranslatableDocumentEditingView view, IDocumentRevision revision, IEnumerable<IDocumentRevision> selection, bool multiEdit)
        {
            _selection = multiEdit ? selection.ToList() : new List<IDocumentRevision> { revision };
            Fill(document, revision.AssessmentCategory, revision.Severity);
            CommentBox.Text = revision.Comment;
        }

        /// <summary>
        /// Adds a TQA around the range of the document's target: the first category and severity of the document's
        /// project are chosen, the comment is empty.
        /// </summary>
        public void Setup(ITranslatableDocument document, ContentRange range)
        {
            _document = document;
            _range = range;
            Text = StringResources.AddTQAAction;
            Fill(document, null, null);
            CategoryBox.SelectedIndex = CategoryBox.Items.Count > 0 ? 0 : -1;
            SeverityBox.SelectedIndex = SeverityBox.Items.Count > 0 ? 0 : -1;
        }

        private void Fill(ITranslatableDocument document, string category, string severity)
        {
            var settings = new TranslationQualityAssessmentSettings();
            var project = document?.Descriptor?.Project;
            if (project != null)
            {
                settings.LoadFeedbackCategories(project.Settings);
                settings.LoadFeedbackSeverities(project.Settings);
            }
            var categories = (settings.Categories ?? Enumerable.Empty<ProjectApi.Settings.SettingTypes.AssessmentCategoryConfigurationItem>())
                .SelectMany(category => category.SubCategories != null && category.SubCategories.Any()
                    ? category.SubCategories.Select(sub => new ComboBoxItem(category.Name + " - " + sub.Name, sub.Id.ToString()))
                    : new[] { new ComboBoxItem(category.Name, category.Id.ToString()) })
                .ToList();
            var severities = (settings.Severities ?? Enumerable.Empty<ProjectApi.Settings.SettingTypes.AssessmentSeverityConfigurationItem>())
                .OrderBy(severity => severity.OrderInList).Select(severity => new ComboBoxItem(severity.Name, severity.Id.ToString())).ToList();
            Fill(CategoryBox, categories, category);
            Fill(SeverityBox, severities, severity);
        }

        /// <summary>
        /// The items, with the TQA's own value among them (by its id) when the project has no such item, and it
        /// selected.
        /// </summary>
        private static void Fill(ComboBox box, List<ComboBoxItem> items, string current)
        {
            if (!string.IsNullOrEmpty(current) && items.All(item => item.Id != current))
            {
                items.Insert(0, new ComboBoxItem(current, current));
            }
            box.Items.Clear();
            box.Items.AddRange(items.Cast<object>().ToArray());
            box.SelectedItem = items.FirstOrDefault(item => item.Id == current);
        }

        /// <summary>
        /// Writes the category, severity and comment chosen into the TQAs, those of each document as one edit.
        /// </summary>
        private void Apply()
        {
            var category = (CategoryBox.SelectedItem as ComboBoxItem)?.Id ?? string.Empty;
            var severity = (SeverityBox.SelectedItem as ComboBoxItem)?.Id ?? string.Empty;
            var text = CommentBox.Text;
            if (_document != null)
            {
                var factory = _document.NativeBilingualDocument.PropertiesFactory;
                var properties = (FeedbackProperties)factory.CreateFeedbackProperties(RevisionType.FeedbackComment);
                properties.Author = System.Environment.UserName;
                properties.Date = System.DateTime.Now;
                properties.FeedbackCategory = category;
                properties.FeedbackSeverity = severity;
                properties.FeedbackComment = string.IsNullOrEmpty(text) ? null : factory.CreateComment(text, properties.Author, FileTypeSupport.Framework.NativeApi.Severity.Low);
                _document.AddTQAMarker(_range, properties, out _);
                _eventAggregator.Publish(new TQAsUpdateViewStatusEvent());
                return;
            }
            var open = _editorService.Documents.OfType<TranslatableDocument>().ToList();
            foreach (var group in _selection.GroupBy(revision => revision.Document).Where(group => open.Contains(group.Key)))
            {
                var document = (TranslatableDocument)group.Key;
                document.UpdateTQAs(group, properties =>
                {
                    properties.FeedbackCategory = category;
                    properties.FeedbackSeverity = severity;
                    properties.FeedbackComment = string.IsNullOrEmpty(text) ? null
                        : document.NativeBilingualDocument.PropertiesFactory.CreateComment(text, properties.Author, FileTypeSupport.Framework.NativeApi.Severity.Low);
                });
            }
            _eventAggregator.Publish(new TQAsUpdateViewStatusEvent());
        }
    }
}
