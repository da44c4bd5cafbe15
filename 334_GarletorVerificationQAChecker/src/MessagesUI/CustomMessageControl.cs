/*
 * Builds a two-column panel of labelled rows from a QA checker message and its extended data, then
 * lists the message's suggested changes, each turned into a QASuggestion over the message's
 * location range. The list's selected item is what HasSuggestion and GetSuggestion report, and
 * SuggestionChanged fires whenever that selection moves, so the caller can ask again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.Api;

namespace Garletor.Verification.QAChecker.MessagesUI
{
    /// <summary>
    /// Shows a QA checker message in the editor's message window: the message, its longer description, the source and
    /// target text of its segment, and the changes it suggests, of which the one chosen is offered to the messages view
    /// to apply (in place of the text the message points at).
    /// </summary>
    public class CustomMessageControl : UserControl, ISuggestionProvider
    {
        private readonly IBilingualDocument _bilingualDocument;
        private readonly ListBox _suggestions;

        public CustomMessageControl(MessageEventArgs messageEventArgs, IBilingualDocument bilingualDocument, ISegment sourceSegment, ISegment targetSegment)
        {
            _bilingualDocument = bilingualDocument;
            // The message's ExtendedData must be a QaCheckerCustomMessageData; any other type
            // makes this cast throw InvalidCastException.
            var messageData = (QaCheckerCustomMessageData)messageEventArgs.ExtendedData;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, StringResources.MessageControl_Message, messageEventArgs.Message);
            AddRow(layout, StringResources.MessageControl_Description, messageData.DetailedDescription);
            // A segment passed in by the caller takes precedence over the plain text saved in the
            // message data.
            AddRow(layout, StringResources.MessageControl_Source, sourceSegment?.ToString() ?? messageData.SourceSegmentPlainText);
            AddRow(layout, StringResources.MessageControl_Target, targetSegment?.ToString() ?? messageData.TargetSegmentPlainText);

            _suggestions = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Height = 60 };
            var factory = new DocumentItemFactory();
            foreach (var change in messageData.SuggestedChanges ?? Enumerable.Empty<System.Collections.Generic.KeyValuePair<string, string>>())
            {
                // Each change's Value becomes the replacement text over the message's range, and
                // an absent Value becomes empty text; the Key appears only in the list entry's
                // label, next to the Value.
                var markup = factory.CreateText(factory.PropertiesFactory.CreateTextProperties(change.Value ?? string.Empty));
                _suggestions.Items.Add(new QASuggestion(messageEventArgs.FromLocation, messageEventArgs.UptoLocation, markup,
                    string.Format(StringResources.MessageControl_Suggestion, change.Key, change.Value)));
            }
            if (_suggestions.Items.Count > 0)
            {
                // Preselecting the first entry makes HasSuggestion true from the start; with no
                // changes the list is never added to the panel and nothing is selected, so
                // HasSuggestion stays false.
                _suggestions.SelectedIndex = 0;
                layout.Controls.Add(new Label { Text = StringResources.MessageControl_Suggestions, AutoSize = true }, 0, layout.RowCount);
                layout.Controls.Add(_suggestions, 1, layout.RowCount);
                layout.RowCount++;
            }
            _suggestions.SelectedIndexChanged += (sender, e) => SuggestionChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(layout);
        }

        public event EventHandler SuggestionChanged;

        /// <summary>
        /// The document the message is about.
        /// </summary>
        public IBilingualDocument BilingualDocument => _bilingualDocument;

        public bool HasSuggestion()
        {
            return _suggestions.SelectedItem is QASuggestion;
        }

        public Suggestion GetSuggestion()
        {
            return _suggestions.SelectedItem as QASuggestion;
        }

        /// <summary>
        /// Each row goes at the current RowCount, which then grows by one, so rows appear in call
        /// order; empty text adds no row at all, and the 600-pixel width with no height limit makes
        /// long text wrap.
        /// </summary>
        private static void AddRow(TableLayoutPanel layout, string label, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            layout.Controls.Add(new Label { Text = label, AutoSize = true }, 0, layout.RowCount);
            layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new System.Drawing.Size(600, 0) }, 1, layout.RowCount);
            layout.RowCount++;
        }
    }
}
