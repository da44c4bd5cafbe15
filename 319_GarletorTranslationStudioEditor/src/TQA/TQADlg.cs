/*
 * Shows a form where a reviewer picks a translation quality assessment type, category, severity
 * and optional comment, then writes that feedback as a revision marker into the target text of a
 * side-by-side editor. Callers construct it, optionally with an existing revision to edit, and set
 * DeletionModeOnly before calling Setup. Setup captures the target selection, loads categories and
 * severities from the project settings and fills the combo boxes. ProcessTQA later turns the
 * control values into feedback properties and either adds a new marker over the captured range or
 * updates the existing revision. Choosing a category drives the comment box, description and hint
 * through PerformMatch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Comments;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.TranslationStudio.Editor.TQA
{
    /// <summary>
    /// Dialog for creating or editing a TQA.
    /// </summary>
    public class TQADlg : System.Windows.Forms.Form
    {
        #region Fields and properties
        /// <summary>
        /// Fixed at construction: true when an existing revision was passed in, which makes Setup
        /// preselect its values and ProcessTQA update rather than add a marker.
        /// </summary>
        private readonly bool _editMode = false;
        /// <summary>
        /// The revision being edited; null for a new assessment, and read only when _editMode is
        /// true.
        /// </summary>
        private readonly IDocumentRevision _tqa = null;

        /// <summary>
        /// Null when Setup received a view of any other type, in which case Setup returns before
        /// loading settings or filling the lists.
        /// </summary>
        private SideBySideDocumentEditingView _editingView;
        private ITranslatableDocument _document;
        /// <summary>
        /// Set by Setup to the file container holding both ends of the selection, or null when the
        /// ends lie in different files.
        /// </summary>
        private IFileContainerNode _fileNode;

        /// <summary>
        /// Set by Setup to the segment container holding both ends of the selection, or null when
        /// the ends lie in different segments.
        /// </summary>
        private ISegmentContainerNode _segmentNode;

        /// <summary>
        /// Normalized target selection that ProcessTQA marks; stays null when the selection is
        /// empty or touches the document container or a file's start or end node, and then
        /// ProcessTQA adds or changes nothing.
        /// </summary>
        private ContentRange _activeRange;

        /// <summary>
        /// Categories and severities read from the project settings by LoadSettings; both the list
        /// filling and the category change handler read it.
        /// </summary>
        private TranslationQualityAssessmentSettings _settings;

        /// <summary>
        /// Indicates the Dialog will be used to enter a deletion only TQA (true) 
        /// or a comment or deletion (false)
        /// </summary>
        public bool DeletionModeOnly { get; set; }

        #region Windows Form Designer generated code

	    private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox_TQADescription;
        private Label label1;
        private Label label2;
        private ComboBox _comboBox_AssessmentCategory;
        private ComboBox _comboBox_Severity;
        private TableLayoutPanel tableLayoutPanelButtons;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private ComboBox _comboBox_TQAType;
        private TableLayoutPanel tlpCategoriesAndSeverities;
        private TextBox lblDescription;
        private Label lblFormDescription;
        private Label label4;
        private ImageList imageList1;
        private PictureBox pbFormDescription;
        private Label lblHorizontalLine;
        private Label lblCommentHint;
        private Label lblComment;
        private TextBox _textBoxComment;
        private ToolTip toolTipHint;

        #endregion

        /// <summary>
        /// Opens the context help for this dialog and marks the request handled so it does not
        /// travel further up the control chain; buttonHelp_Click reaches this method as well.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            GlobalServices.HelpService.ShowContextHelp("TQA_Creation");
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }
        #endregion

        #region Constructor and extension methods

        /// <summary>
        /// Initializes a new instance of <see see cref="TQADlg"/>.
        /// </summary>
        /// <param name="tqa">This value indicates whether we work on an existing TQA, or if we are adding a new TQA.</param>
        public TQADlg(IDocumentRevision tqa = null)
        {
            _editMode = (tqa != null);
            _tqa = tqa;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Starts with the add icon; ModifyControlsIfEditMode swaps in the edit icon later when
            // a revision was passed in.
            pbFormDescription.Image = IconUtil.IconToBitmap(new Icon(PluginResources.AddTqa_Icon, pbFormDescription.Size));
            // Must be changed before Setup, because PopulateComboBoxes reads it there to decide
            // which type entries to offer.
            DeletionModeOnly = false; // Default behavior is that we can have deletions / comments / additions
        }

        /// <summary>
        /// Setup the main view and hand over an <see see cref="ITranslatableDocument"/> which we can use 
        /// for getting information about the current selection. This method must be called before <see cref="ShowDialog"/>.
        /// </summary>
        /// <param name="editingView">Reference to the side by side editing view.</param>
        /// <param name="document">The document currently being edited.</param>
        public void Setup(ITranslatableDocumentEditingView editingView, ITranslatableDocument document)
        {
            // The as cast yields null for any other view type, and the early return below then
            // leaves the dialog with empty lists.
            _editingView = editingView as SideBySideDocumentEditingView;
            _document = document;

            if (_editingView == null)
            {
                return;
            }

            // An empty selection leaves _activeRange null, so ProcessTQA later returns without
            // adding or changing a marker.
            if (!_editingView.SideBySideEditor.Target.Selection.IsEmpty)
            {
                _activeRange = _editingView.ActiveTargetRange;
                _activeRange.Normalize();
                var fromNode = _activeRange.From.Node;
                var uptoNode = _activeRange.Upto.Node;

                // A range that starts directly in the document container, or on the start node of
                // a file, reaches outside any file's content and is dropped; the Upto checks below
                // apply the same rule to the end node.
                if (fromNode.Parent is IDocumentContainerNode)
                {
                    _activeRange = null;
                }
                else if ((fromNode.Parent is IFileContainerNode) && (fromNode == fromNode.Parent.StartNode))
                {
                    _activeRange = null;
                }

                if (uptoNode.Parent is IDocumentContainerNode)
                {
                    _activeRange = null;
                }
                else if ((uptoNode.Parent is IFileContainerNode) && (uptoNode == uptoNode.Parent.EndNode))
                {
                    _activeRange = null;
                }
            }

            // Walks from the selection start up to the root; each segment or file container met
            // overwrites the previous one, so the outermost ancestor of each kind is kept.
            IAbstractNode currentNode = _editingView.SideBySideEditor.Target.Selection.From.Node;
            while (currentNode != null)
            {
                if (currentNode is ISegmentContainerNode)
                {
                    _segmentNode = (ISegmentContainerNode)currentNode;
                }
                if (currentNode is IFileContainerNode)
                {
                    _fileNode = (IFileContainerNode)currentNode;
                }

                currentNode = currentNode.Parent;
            }

            // Walks up from the selection end and clears a stored container when that end has an
            // ancestor of the same kind that differs, so a selection crossing two segments leaves
            // _segmentNode null, and one crossing two files leaves _fileNode null.
            currentNode = _editingView.SideBySideEditor.Target.Selection.Upto.Node;
            while (currentNode != null)
            {
                if ((currentNode is ISegmentContainerNode) && (currentNode != _segmentNode))
                {
                    _segmentNode = null;
                }
                if ((currentNode is IFileContainerNode) && (currentNode != _fileNode))
                {
                    _fileNode = null;
                }

                currentNode = currentNode.Parent;
            }

            // Order matters: the lists need the settings, and edit mode selects items that must
            // already be in the lists.
            LoadSettings();
            PopulateComboBoxes();
            ModifyControlsIfEditMode();
        }

        /// <summary>
        /// Method for dynamically changing some controls when we're dealing with an existing TQA object.
        /// </summary>
        private void ModifyControlsIfEditMode()
        {
            if (_editMode)
            {
                Text = StringResources.EditTQADlgTitle;
                pbFormDescription.Image = IconUtil.IconToBitmap(new Icon(PluginResources.EditTqa_Icon, pbFormDescription.Size));

                // Indexes 0 and 1 match the Comment and Deletion entries added by
                // PopulateComboBoxes; an addition has no entry there, so one is appended to make
                // index 2 exist. ProcessTQA maps the same indexes back to revision types.
                switch (_tqa.Type)
                {
                    case RevisionType.FeedbackComment:
                        _comboBox_TQAType.SelectedIndex = 0;
                        break;
                    case RevisionType.FeedbackDeleted:
                        _comboBox_TQAType.SelectedIndex = 1;
                        break;
                    case RevisionType.FeedbackAdded:
                        _comboBox_TQAType.Items.Add(StringResources.TQADlg_Addition);
                        _comboBox_TQAType.SelectedIndex = 2;
                        break;
                }

                // Disable comboBoxTQAType
                _comboBox_TQAType.Enabled = false;

                // Items are matched by their string Id against the revision's stored category; if
                // none matches, the first item preselected by PopulateComboBoxes stays selected.
                // Severity below uses the same lookup.
                foreach (ComboBoxItem item in _comboBox_AssessmentCategory.Items)
                {
                    if (item.Id.Equals(_tqa.AssessmentCategory))
                    {
                        _comboBox_AssessmentCategory.SelectedItem = item;
                        break;
                    }
                }

                foreach (ComboBoxItem item in _comboBox_Severity.Items)
                {
                    if (item.Id.Equals(_tqa.Severity))
                    {
                        _comboBox_Severity.SelectedItem = item;
                        break;
                    }
                }
                
                // Loaded before the handler call below, which clears this text again if the
                // selected category does not require a comment.
                _textBoxComment.Text = _tqa.Comment;
            }
            // Called directly in both modes so the comment box, description and hint reflect the
            // current category even when the selection did not change.
            _comboBox_AssessmentCategory_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Indicates whether a segment has text in it
        /// </summary>
        /// <param name="node"></param>
        /// <returns>TRUE if it has text</returns>
        private bool SegmentHasContent(ISegmentContainerNode node)
        {
            // check if last content node (placeholder) is the last node
            IAbstractContentNode contentNode = ContentNodeIterator.GetNextContentNode(node.StartNode);

            // A segment holding nothing but its boundary placeholders returns its end node as the
            // next content node, so it counts as empty; a null result also counts as empty.
            if (contentNode == null || contentNode == node.EndNode)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Populates the categories and severities combo box with correct items from plugin persistence.
        /// </summary>
        private void PopulateComboBoxes()
        {
            // In deletion-only mode the single entry sits at index 0; ProcessTQA ignores the index
            // then and always uses a deletion type.
            if (!DeletionModeOnly)
            {
                _comboBox_TQAType.Items.Add(StringResources.TQADlg_Comment);
                _comboBox_TQAType.Items.Add(StringResources.TQADlg_Deletion);
            }
            else
            {
                _comboBox_TQAType.Items.Add(StringResources.TQADlg_Deletion);
            }
            _comboBox_TQAType.SelectedIndex = 0;

            if (_settings != null)
            {
                var assessmentCategories = new List<ComboBoxItem>();
                foreach (var category in _settings.Categories)
                {
                    // A category with subcategories is not offered itself; only its subcategories
                    // appear, each prefixed with the parent name. For example, a category Style
                    // with a subcategory Register and no abbreviation yields Style - Register,
                    // while a childless Accuracy with abbreviation ACC yields Accuracy (ACC).
                    if (!category.SubCategories.Any())
                    {
                        assessmentCategories.Add(new ComboBoxItem(category.Abbreviation != string.Empty
                            ? $"{category.Name} ({category.Abbreviation})"
                            : $"{category.Name}", category.Id.ToString()));
                    }
                    else
                    {
                        assessmentCategories.AddRange(category.SubCategories
                            .Select(subCategory => new ComboBoxItem(
                                subCategory.Abbreviation != string.Empty
                                    ? $"{category.Name} - {subCategory.Name} ({subCategory.Abbreviation})"
                                    : $"{category.Name} - {subCategory.Name}", subCategory.Id.ToString())));
                    }
                }

                // With no categories the list stays empty and ProcessTQA stores an empty category
                // id.
                if (assessmentCategories.Count > 0)
                {
                    // Binding the list and selecting index 0 can raise SelectedIndexChanged, whose
                    // handler reads _settings, so the settings must be loaded first.
                    _comboBox_AssessmentCategory.DataSource = assessmentCategories;
                    _comboBox_AssessmentCategory.DisplayMember = "Name";
                    _comboBox_AssessmentCategory.ValueMember = "Id";
                    _comboBox_AssessmentCategory.SelectedIndex = 0;
                }

                // Severities appear sorted by OrderInList, lowest value first, and the first of
                // them is preselected.
                var severities = _settings.Severities.OrderBy(s => s.OrderInList)
                    .Select(severity => new ComboBoxItem(severity.Name, severity.Id.ToString())).ToList();

                if (severities.Count > 0)
                {
                    _comboBox_Severity.DataSource = severities;
                    _comboBox_Severity.DisplayMember = "Name";
                    _comboBox_Severity.ValueMember = "Id";
                    _comboBox_Severity.SelectedIndex = 0;
                }
            }
        }

        private void LoadSettings()
        {
            _settings = new TranslationQualityAssessmentSettings();
            // Reads through the document's project, so _document must already be set, as Setup
            // does just before calling this.
            _settings.LoadFeedbackCategories(_document.Descriptor.Project.Settings);
            _settings.LoadFeedbackSeverities(_document.Descriptor.Project.Settings);
        }

        /// <summary>
        /// Processes the TQA for the given document based on the information gathered from 
        /// this dialog via the currently set properties.
        /// </summary>
        public void ProcessTQA()
        {
            // Both editor states are captured before they are switched off below and restored in
            // the finally block, which runs even on the early return when no range was captured or
            // if an exception is thrown.
            bool previousTrackChangesState = _editingView.SideBySideEditor.Target.TrackChanges;
            bool isRevisionProtectionEnforced = _editingView.SideBySideEditor.Target.IsRevisionProtectionEnforced();
            try
            {
                string comment = _textBoxComment.Text;

                string author = CommentUtil.GetCurrentUser();
                IComment newComment = null;

                // An empty comment box, which PerformMatch forces when the category does not
                // require a comment, produces no comment object and so leaves any existing
                // feedback comment untouched.
                if (!string.IsNullOrEmpty(comment))
                {
                    newComment = _document.NativeBilingualDocument.PropertiesFactory.CreateComment(comment, author, Severity.Low);
                }

                int tqaSelectionIndex = _comboBox_TQAType.SelectedIndex;

                RevisionType type;
                if (DeletionModeOnly)
                {
                    type = RevisionType.FeedbackDeleted;
                }
                else
                {
                    // Maps the type list index back: 0 comment, 1 deletion, 2 addition, and any
                    // other value such as -1 for no selection falls back to comment.
                    switch (tqaSelectionIndex)
                    {
                        case 0:
                            type = RevisionType.FeedbackComment;
                            break;
                        case 1:
                            type = RevisionType.FeedbackDeleted;
                            break;
                        case 2:
                            type = RevisionType.FeedbackAdded;
                            break;
                        default:
                            type = RevisionType.FeedbackComment;
                            break;
                    }
                }

                IRevisionProperties revisionProperties = _document.NativeBilingualDocument.PropertiesFactory.CreateFeedbackProperties(type);
                // The as cast gives null for any other properties class, and PopulateProperties
                // then sets nothing.
                var feedbackProperties = revisionProperties as FeedbackProperties;
                // Ids default to an empty string when a list has no selection, for example when
                // the project defines no categories or severities.
                string feedbackCategory = (_comboBox_AssessmentCategory.SelectedItem != null) ? ((ComboBoxItem)_comboBox_AssessmentCategory.SelectedItem).Id : string.Empty;
                string feedbackSeverity = (_comboBox_Severity.SelectedItem != null) ? ((ComboBoxItem)_comboBox_Severity.SelectedItem).Id : string.Empty;
                // Setup feedback marker
                PopulateProperties(feedbackProperties, newComment, author, feedbackCategory, feedbackSeverity);

                // Turn off track changes while modifications are made
                _editingView.SideBySideEditor.Target.TrackChanges = false;
                _editingView.SideBySideEditor.Target.SetRevisionProtectionEnforced(false);

                // Returns after track changes and protection were disabled; the finally block puts
                // both states back.
                if (_activeRange == null)
                {
                    return;
                }

                // Inside one segment an existing revision container over the range is looked up,
                // and a new marker is added only when there is none.
                if (CommentUtil.IsRangeInSegment(_activeRange))
                {
                    IRevisionMarkerContainerNode revContainerNode = TQAUtil.GetRangeRevisionContainer(_activeRange);

                    if (_editMode)
                    {
                        // With nodes, each marker keeps its own properties object and type and
                        // only its comment, author, date, category and severity are rewritten;
                        // without nodes the revision's properties are replaced by the freshly
                        // built set, whose type comes from the type list.
                        List<IAbstractContainerNode> nodeRanges = _tqa.GetNodes();
                        if (nodeRanges == null)
                        {
                            _tqa.Revision.Properties = revisionProperties;
                        }
                        else
                        {
                            nodeRanges.ForEach(
                                feedback =>
                                {
                                    var feedbackProps =
                                        ((IRevisionMarkerContainerNode)feedback).RevisionMarker.Properties as
                                            FeedbackProperties;
                                    PopulateProperties(feedbackProps, newComment, author, feedbackCategory,
                                        feedbackSeverity);
                                });
                        }
                    }
                    else if (revContainerNode == null)
                    {
                        _document.AddTQAMarker(_activeRange, revisionProperties);
                    }
                }
                else
                {
                    // A range reaching beyond one segment skips the existing-container lookup and
                    // always adds or replaces.
                    if (_editMode)
                    {
                        _tqa.Revision.Properties = revisionProperties;
                    }
                    else
                    {
                        _document.AddTQAMarker(_activeRange, revisionProperties);
                    }
                }
            }
            finally
            {
                // Restores the states captured at the start, then redraws the target so marker
                // changes become visible.
                _editingView.SideBySideEditor.Target.TrackChanges = previousTrackChangesState;
                _editingView.SideBySideEditor.Target.SetRevisionProtectionEnforced(isRevisionProtectionEnforced);
                _editingView.SideBySideEditor.Target.Redraw();
            }
        }

        /// <summary>
        /// Used both for a new marker's properties and for each existing marker in edit mode;
        /// Author and Date are replaced every time with the current user and local time, while the
        /// comment is replaced only when one was given.
        /// </summary>
        private void PopulateProperties(FeedbackProperties feedbackProperties, IComment comment, string author, string feedbackCategory, string feedbackSeverity)
        {
            if(feedbackProperties == null)
                return;

            if(comment != null)
                feedbackProperties.FeedbackComment = comment;

            feedbackProperties.Author = author;
            feedbackProperties.Date = DateTime.Now;
            feedbackProperties.FeedbackCategory = feedbackCategory;
            feedbackProperties.FeedbackSeverity = feedbackSeverity;
        }
        #endregion

        private void _comboBox_TQAType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Looks the selected string Id up among top-level categories first, then in each
        /// category's subcategories in list order, using the first match; an Id found nowhere
        /// leaves the controls as they are.
        /// </summary>
        private void _comboBox_AssessmentCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_comboBox_AssessmentCategory.SelectedItem == null)
            {
                return;
            }
            var category = _comboBox_AssessmentCategory.SelectedItem as ComboBoxItem;

            // We try to find the match on parent tier.
            var match = _settings.Categories.Find(c => c.Id.ToString() == category.Id);
            if (match == null)
            {
                // If not found try to get the matching node from the subcategories.
                foreach (var categoryItem in _settings.Categories)
                {
                    var subMatch = categoryItem.SubCategories.FirstOrDefault(c => c.Id.ToString() == category.Id);
                    if (subMatch != null)
                    {
                        PerformMatch(subMatch);
                        break;
                    }
                }
            }
            else
            {
                PerformMatch(match);
            }
        }

        /// <summary>
        /// Handles the UI change for the config item which was selected.
        /// </summary>
        /// <param name="match">The matched config item</param>
        private void PerformMatch(AssessmentBaseCategoryConfigurationItem match)
        {
            if (match != null)
            {
                // Only enable the comment field if required, clear if not enabled.
                if (match.CommentRequired)
                {
                    _textBoxComment.Enabled = true;
                }
                else
                {
                    _textBoxComment.Enabled = false;
                    _textBoxComment.Text = string.Empty;
                }

                // Update the description label.
                lblDescription.Text = (match.Description == string.Empty)
                    ? PluginResources.TQAAssessmentCategoryNoDescription
                    : match.Description;

                // Update the hint label.
                lblCommentHint.Text = match.CommentHint;
                // The hint label trims overflow with an ellipsis, so the tooltip carries the full
                // hint broken into lines.
                toolTipHint.SetToolTip(lblCommentHint, GetMultilineTooltip(lblCommentHint.Text));
            }
        }

        /// <summary>
        /// Splits text into lines of at most maxCharacters, breaking after a non-word character; a
        /// null or empty hint gives an empty tooltip.
        /// </summary>
        private string GetMultilineTooltip(string longString, int maxCharacters = 90)
        {
            if (string.IsNullOrEmpty(longString))
            {
                return string.Empty;
            }

            var returnList = new List<string>();

            // Greedy capture of up to maxCharacters characters that must be followed by a non-word
            // character or line end; that following character is consumed and not kept. With
            // maxCharacters 10, alpha beta gamma yields alpha beta and gamma, and the space
            // between them is dropped.
            var multilinePattern = $@"(?<{"Line"}>.{{1,{maxCharacters}}})(?:\W|$)";
            var matches = Regex.Matches(longString, multilinePattern, RegexOptions.CultureInvariant | RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.Multiline);

            if (matches.Count > 0)
            {
                returnList.AddRange(matches.Cast<Match>().Select(m => m.Groups["Line"].Value));
            }

            // Lines are joined with the platform newline so the tooltip shows them stacked.
            return string.Join(Environment.NewLine, returnList.ToArray());
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Routes the button through the same help handler that the F1 key uses, passing an
            // empty point.
            HelpEventArgs args = new HelpEventArgs(new Point(0, 0));
            this.OnHelpRequested(args);
        }

        #region Dispose and InitializeComponent

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the container that owns the image list and tooltip created in
            // InitializeComponent.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TQADlg));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_TQADescription = new System.Windows.Forms.GroupBox();
            this.lblDescription = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tlpCategoriesAndSeverities = new System.Windows.Forms.TableLayoutPanel();
            this._comboBox_Severity = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._comboBox_AssessmentCategory = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this._comboBox_TQAType = new System.Windows.Forms.ComboBox();
            this.lblCommentHint = new System.Windows.Forms.Label();
            this.lblHorizontalLine = new System.Windows.Forms.Label();
            this.pbFormDescription = new System.Windows.Forms.PictureBox();
            this.lblFormDescription = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this._textBoxComment = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTipHint = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox_TQADescription.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tlpCategoriesAndSeverities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFormDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox_TQADescription, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelButtons, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.tlpCategoriesAndSeverities, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._comboBox_TQAType, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCommentHint, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblHorizontalLine, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pbFormDescription, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFormDescription, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblComment, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this._textBoxComment, 1, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox_TQADescription
            // 
            resources.ApplyResources(this.groupBox_TQADescription, "groupBox_TQADescription");
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox_TQADescription, 2);
            this.groupBox_TQADescription.Controls.Add(this.lblDescription);
            this.groupBox_TQADescription.Name = "groupBox_TQADescription";
            this.groupBox_TQADescription.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.ReadOnly = true;
            this.lblDescription.TabStop = false;
            // 
            // tableLayoutPanelButtons
            // 
            resources.ApplyResources(this.tableLayoutPanelButtons, "tableLayoutPanelButtons");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanelButtons, 2);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonHelp, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 1, 0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // tlpCategoriesAndSeverities
            // 
            resources.ApplyResources(this.tlpCategoriesAndSeverities, "tlpCategoriesAndSeverities");
            this.tableLayoutPanel1.SetColumnSpan(this.tlpCategoriesAndSeverities, 2);
            this.tlpCategoriesAndSeverities.Controls.Add(this._comboBox_Severity, 1, 1);
            this.tlpCategoriesAndSeverities.Controls.Add(this.label2, 1, 0);
            this.tlpCategoriesAndSeverities.Controls.Add(this.label1, 0, 0);
            this.tlpCategoriesAndSeverities.Controls.Add(this._comboBox_AssessmentCategory, 0, 1);
            this.tlpCategoriesAndSeverities.Name = "tlpCategoriesAndSeverities";
            // 
            // _comboBox_Severity
            // 
            resources.ApplyResources(this._comboBox_Severity, "_comboBox_Severity");
            this._comboBox_Severity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBox_Severity.DropDownWidth = 158;
            this._comboBox_Severity.FormattingEnabled = true;
            this._comboBox_Severity.Name = "_comboBox_Severity";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _comboBox_AssessmentCategory
            // 
            resources.ApplyResources(this._comboBox_AssessmentCategory, "_comboBox_AssessmentCategory");
            this._comboBox_AssessmentCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBox_AssessmentCategory.FormattingEnabled = true;
            this._comboBox_AssessmentCategory.Name = "_comboBox_AssessmentCategory";
            this._comboBox_AssessmentCategory.SelectedIndexChanged += new System.EventHandler(this._comboBox_AssessmentCategory_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.tableLayoutPanel1.SetColumnSpan(this.label4, 2);
            this.label4.Name = "label4";
            // 
            // _comboBox_TQAType
            // 
            resources.ApplyResources(this._comboBox_TQAType, "_comboBox_TQAType");
            this.tableLayoutPanel1.SetColumnSpan(this._comboBox_TQAType, 2);
            this._comboBox_TQAType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBox_TQAType.FormattingEnabled = true;
            this._comboBox_TQAType.Name = "_comboBox_TQAType";
            this._comboBox_TQAType.SelectedIndexChanged += new System.EventHandler(this._comboBox_TQAType_SelectedIndexChanged);
            // 
            // lblCommentHint
            // 
            resources.ApplyResources(this.lblCommentHint, "lblCommentHint");
            this.lblCommentHint.AutoEllipsis = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblCommentHint, 2);
            this.lblCommentHint.Name = "lblCommentHint";
            // 
            // lblHorizontalLine
            // 
            resources.ApplyResources(this.lblHorizontalLine, "lblHorizontalLine");
            this.lblHorizontalLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel1.SetColumnSpan(this.lblHorizontalLine, 2);
            this.lblHorizontalLine.Name = "lblHorizontalLine";
            // 
            // pbFormDescription
            // 
            resources.ApplyResources(this.pbFormDescription, "pbFormDescription");
            this.pbFormDescription.Name = "pbFormDescription";
            this.pbFormDescription.TabStop = false;
            // 
            // lblFormDescription
            // 
            resources.ApplyResources(this.lblFormDescription, "lblFormDescription");
            this.lblFormDescription.Name = "lblFormDescription";
            // 
            // lblComment
            // 
            resources.ApplyResources(this.lblComment, "lblComment");
            this.tableLayoutPanel1.SetColumnSpan(this.lblComment, 2);
            this.lblComment.Name = "lblComment";
            // 
            // _textBoxComment
            // 
            this._textBoxComment.AcceptsReturn = true;
            this.tableLayoutPanel1.SetColumnSpan(this._textBoxComment, 2);
            resources.ApplyResources(this._textBoxComment, "_textBoxComment");
            this._textBoxComment.Name = "_textBoxComment";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TQADlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TQADlg";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox_TQADescription.ResumeLayout(false);
            this.groupBox_TQADescription.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.tlpCategoriesAndSeverities.ResumeLayout(false);
            this.tlpCategoriesAndSeverities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFormDescription)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
