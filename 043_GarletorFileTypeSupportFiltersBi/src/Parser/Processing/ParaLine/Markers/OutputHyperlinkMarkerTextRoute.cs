/*
 * Turns the text of a hypertext marker into a translatable paragraph unit. The text is split into
 * text pieces and placeholders: command keywords and non-translatable tails become placeholders,
 * and the readable parts stay as text. CanHandle accepts hypertext markers unless their text
 * starts with an ignored command. Handle builds the unit and passes it to the output handler.
 * ProcessHyperlinkText tries the command groups in a fixed order, and the first prefix that
 * matches wins. Every placeholder is made through AddPlaceholder, so all of them carry the same
 * markup and segmentation hint.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Markers
{
    internal class OutputHyperlinkMarkerTextRoute : FilterRoute<MarkerParagraphDetails>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly IBilingualContentHandler _paragraphOutputHandler;
        private readonly MarkerTextParagraphCreatorService _markerParagraphCreator;

        public OutputHyperlinkMarkerTextRoute(MarkerTextParagraphCreatorService markerParagraphCreator,
            GarletorFrameworkService garletorFrameworkService,
            IBilingualContentHandler paragraphOutputHandler)
        {
            _markerParagraphCreator = markerParagraphCreator;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphOutputHandler = paragraphOutputHandler;
        }

        /// <summary>
        /// Hypertext markers that start with an ignored command are refused here, and
        /// OutputMarkerTextRoute also refuses the hypertext marker type, so neither route outputs
        /// them.
        /// </summary>
        protected override bool CanHandle(MarkerParagraphDetails message)
        {
            return (message.MarkerType == MifConstants.Markers.HyperText.MarkerType) &&
                   !TryGetCommand(message.Text, out var _, MifConstants.Markers.HyperText.IgnoredCommands);
        }

        protected override void Handle(MarkerParagraphDetails message)
        {
            // The unit is built against the marker's placeholder id and filled before it is passed
            // on, because the output handler gets it only once.
            var markerContextInfo = _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.Marker);
            var paragraphUnit = _markerParagraphCreator.CreateParagraphUnit(markerContextInfo, message.PlaceholderId);

            ProcessHyperlinkText(message, paragraphUnit);

            _paragraphOutputHandler.ProcessParagraphUnit(paragraphUnit);
        }
        
        /// <summary>
        /// The checks run in order, and only the first match applies. Text that matches no known
        /// command is added whole as one text item.
        /// </summary>
        private void ProcessHyperlinkText(MarkerParagraphDetails message, IParagraphUnit paragraphUnit)
        {
            if (TryGetCommand(message.Text, out var command, MifConstants.Markers.HyperText.SimpleCommands))
            {
                HandleSimpleCommand(message.Text, paragraphUnit, command);
            }
            else if (TryGetCommand(message.Text, out command, MifConstants.Markers.HyperText.ComplexCommands))
            {
                HandleComplexCommand(message.Text, paragraphUnit, command);
            }
            else if (TryGetCommand(message.Text, out _, "alerttitle "))
            {
                HandleAlertTitle(message.Text, paragraphUnit);
            }
            else if (TryGetCommand(message.Text, out _, "message "))
            {
                HandleMessage(message.Text, paragraphUnit);
            }
            else if (TryGetCommand(message.Text, out _, "popup "))
            {
                AddPlaceholder(message.Text, paragraphUnit);
            }
            else
            {
                AddText(message.Text, paragraphUnit);
            }
        }

        /// <summary>
        /// Uses the first entry of commands, in array order, that text starts with. If one command
        /// is a prefix of a later one, the earlier command always wins.
        /// </summary>
        private bool TryGetCommand(string text, out string command, params string[] commands)
        {
            command = commands.FirstOrDefault(text.StartsWith);
            return command != null;
        }

        private void HandleSimpleCommand(string markerParagraphText, IParagraphUnit paragraphUnit, string commandName)
        {
            AddPlaceholder(commandName, paragraphUnit);
            var text = TextAfterCommandName(commandName, markerParagraphText);
            AddText(text, paragraphUnit);
        }

        /// <summary>
        /// The part before the first ':' stays translatable. The colon and everything after it
        /// become one placeholder. For example, a remainder "abc:def" gives text "abc" and
        /// placeholder ":def". With no colon, the whole remainder is text.
        /// </summary>
        private void HandleComplexCommand(string markerParagraphText, IParagraphUnit paragraphUnit, string commandName)
        {
            AddPlaceholder(commandName, paragraphUnit);
            var text = TextAfterCommandName(commandName, markerParagraphText);
            var indexOfNamespaceSeparator = text.IndexOf(':');

            if (indexOfNamespaceSeparator == -1)
            {
                AddText(text, paragraphUnit);
                return;
            }

            AddText(text.Substring(0, indexOfNamespaceSeparator), paragraphUnit);
            AddPlaceholder(text.Substring(indexOfNamespaceSeparator), paragraphUnit);
        }

        /// <summary>
        /// Unlike a complex command, only the colon itself becomes a placeholder, and the text on
        /// both sides stays translatable. For example, "alerttitle Warning:Read this" gives
        /// placeholder "alerttitle ", text "Warning", placeholder ":" and text "Read this".
        /// </summary>
        private void HandleAlertTitle(string markerParagraphText, IParagraphUnit paragraphUnit)
        {
            AddPlaceholder("alerttitle ", paragraphUnit);
            markerParagraphText = TextAfterCommandName("alerttitle ",
                                                       markerParagraphText);
            var indexOfNamespaceSeparator = markerParagraphText.IndexOf(':');

            if (indexOfNamespaceSeparator == -1)
            {
                AddText(markerParagraphText, paragraphUnit);
                return;
            }

            AddText(markerParagraphText.Substring(0, indexOfNamespaceSeparator), paragraphUnit);
            AddPlaceholder(":", paragraphUnit);

            // When the colon is the last character, no empty text item is added after it.
            if (markerParagraphText.Length > indexOfNamespaceSeparator + 1)
            {
                AddText(markerParagraphText.Substring(indexOfNamespaceSeparator + 1), paragraphUnit);
            }
        }

        private void HandleMessage(string markerParagraphText, IParagraphUnit paragraphUnit)
        {
            AddPlaceholder("message ", paragraphUnit);
            markerParagraphText = TextAfterCommandName("message ", markerParagraphText);

            // Finds the first window state the remainder ends with, compared ordinally. That
            // suffix is cut off and added as a trailing placeholder after the message text.
            var windowState = MifConstants.Markers.HyperText.WindowStates
                                          .FirstOrDefault(state => markerParagraphText.EndsWith(state,
                                                                          StringComparison.Ordinal));
            // A match on an empty window state string is treated the same as no match.
            if (string.IsNullOrEmpty(windowState))
            {
                AddText(markerParagraphText, paragraphUnit);
                return;
            }

            markerParagraphText = markerParagraphText.Substring(0, markerParagraphText.Length - windowState.Length);
            AddText(markerParagraphText, paragraphUnit);
            AddPlaceholder(windowState, paragraphUnit);
        }

        /// <summary>
        /// Assumes fullText starts with commandName. Every caller passes a prefix that
        /// TryGetCommand or a fixed literal has already matched.
        /// </summary>
        private string TextAfterCommandName(string commandName, string fullText)
        {
            return fullText.Substring(commandName.Length);
        }

        private void AddText(string text, IParagraphUnit paragraphUnit)
        {
            paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(text));
        }

        /// <summary>
        /// The placeholder's tag content wraps the raw content in a text element, and its display
        /// text is the bare content.
        /// </summary>
        private void AddPlaceholder(string content, IParagraphUnit paragraphUnit)
        {
            var segmentationHintTag = @"<text value=""{0}""/>";
            var placeholder =
                _garletorFrameworkService.CreatePlaceholder(string.Format(CultureInfo.InvariantCulture, segmentationHintTag,
                    content));

            placeholder.Properties.DisplayText = content;
            // IncludeWithText keeps the placeholder in the same segment as the text around it, so
            // command keywords are not split into segments of their own.
            placeholder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            paragraphUnit.Source.Add(placeholder);
        }
    }
}
