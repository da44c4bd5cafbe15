/*
 * Splits shape text on hard line breaks ("\r\n") into paragraph units and publishes the text
 * pieces on the message bus. ProcessTextToSplit resets two break counters and walks the split
 * parts, collecting text in a StringBuilder. Each break either counts as leading, while nothing
 * has been collected and the current unit is empty, or closes the unit. Closing records the
 * trailing count, publishes the collected text, outputs the unit and prepares a new one that
 * carries the last character properties and text direction. Text after the final break is
 * published but the unit is not output. ReplaceSoftLineBreakWithLineFeed separately turns U+2028
 * into "\n".
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    internal class SoftAndHardLineBreakService
    {
        private readonly ShapeTextContext _shapeTextContext;
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly FormattingService _formattingService;
        private readonly IMessageBus _messageBus;
        private readonly ParagraphUnitPreparationService _paragraphUnitPreparationService;
        /// <summary>
        /// The before counter grows for each break seen ahead of any text in a unit. The after
        /// counter is reset in OutputCurrentParagraph right after it is incremented, so the value
        /// written for it is always "1".
        /// </summary>
        private int _endOfLinesBeforeParagraphCounter;
        private int _endOfLinesAfterParagraphCounter;

        public SoftAndHardLineBreakService(
            ShapeTextContext shapeTextContext,
            ParagraphUnitBuilderContext paragraphUnitBuilderContext,
            ParagraphUnitOutputService paragraphUnitOutputService,
            FormattingService formattingService,
            IMessageBus messageBus,
            ParagraphUnitPreparationService paragraphUnitPreparationService)
        {
            _shapeTextContext = shapeTextContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _formattingService = formattingService;
            _messageBus = messageBus;
            _paragraphUnitPreparationService = paragraphUnitPreparationService;
        }

        /// <summary>
        /// Example for "\r\nA\r\nB" with an empty starting unit: the first break gives before=1,
        /// "A" is collected, and the second break publishes "A" and outputs the unit. "B" is then
        /// published by ProcessRemainingItemsInContainer.
        /// </summary>
        public void ProcessTextToSplit(string inputText)
        {
            // Container that collects the text until a hard line break turns it into a new paragraph unit output
            var textContainer = new StringBuilder();

            // Split on "\r\n" and keep the separators in the result
            string[] splittedParts = Regex.Split(inputText, "(\r\n)");

            _endOfLinesBeforeParagraphCounter = 0;
            _endOfLinesAfterParagraphCounter = 0;

            ProcessSplittedText(splittedParts, textContainer);
            ProcessRemainingItemsInContainer(textContainer);
        }

        /// <summary>
        /// Because the parameter is passed by ref, the caller's string is replaced. U+2028 becomes
        /// a bare "\n", which ProcessTextToSplit does not treat as a paragraph break.
        /// </summary>
        public void ReplaceSoftLineBreakWithLineFeed(ref string inputText)
        {
            if (inputText.Contains("\u2028"))
            {
                inputText = inputText.Replace("\u2028", "\n");
            }
        }

        private void ProcessSplittedText(string[] splittedParts, StringBuilder textContainer)
        {
            foreach (string keypart in splittedParts)
            {
                if (!string.IsNullOrEmpty(keypart))
                {
                    if (keypart == "\r\n")
                    {
                        // True means the break was stored as leading metadata and no paragraph is
                        // emitted.
                        if (!AddHardLineBreakMetadata(textContainer))
                        {
                            OutputCurrentParagraph(textContainer);
                            PrepareNewParagraph();
                        }
                    }
                    else
                    {
                        textContainer.Append(keypart);
                    }
                }
            }
        }

        private bool AddHardLineBreakMetadata(StringBuilder textContainer)
        {
            var currentParagraphUnit = _paragraphUnitBuilderContext.CurrentParagraphUnit;

            // Once any text is collected or the unit is not empty, every further break closes the
            // paragraph.
            if (textContainer.Length == 0 && _paragraphUnitBuilderContext.IsCurrentParagraphUnitEmpty())
            {
                _endOfLinesBeforeParagraphCounter++;
                currentParagraphUnit.SetDefaultContextMetadata(MetadataConstants.HardLineBreakBeforeParagraphMetaKey, _endOfLinesBeforeParagraphCounter.ToString());
                return true;
            }

            _endOfLinesAfterParagraphCounter++;
            currentParagraphUnit.SetDefaultContextMetadata(MetadataConstants.HardLineBreakAfterParagraphMetaKey, _endOfLinesAfterParagraphCounter.ToString());
            return false;
        }

        /// <summary>
        /// The text is published before OutputParagraphUnit so that it lands in the unit being
        /// output. The counters are reset so the next unit starts counting from zero.
        /// </summary>
        private void OutputCurrentParagraph(StringBuilder textContainer)
        {
            PublishDiagramElementMessage(new Txt(textContainer.ToString()));
            _paragraphUnitOutputService.OutputParagraphUnit();
            _endOfLinesBeforeParagraphCounter = 0;
            _endOfLinesAfterParagraphCounter = 0;
            textContainer.Clear();
        }

        private void PrepareNewParagraph()
        {
            _paragraphUnitPreparationService.PrepareParagraphUnitWithStructureAndContextInformation();

            // Republishing the last character properties lets the new unit continue with the same
            // formatting.
            Char lastCharacterPropertiesCollection = _shapeTextContext.LastCharacterPropertiesCollection;
            if (lastCharacterPropertiesCollection is not null)
            {
                PublishDiagramElementMessage(lastCharacterPropertiesCollection);
            }

            // Text direction should only be applied to the text within the shape, not the entire shape.
            // Therefore the direction is setup after the character properties collection has been published.
            BOOL lastTextDirectionFlag = _shapeTextContext.LastTextDirectionFlag;
            var currentParagraphUnit = _paragraphUnitBuilderContext.CurrentParagraphUnit;
            _formattingService.SetParagraphUnitTextDirection(lastTextDirectionFlag, currentParagraphUnit);
        }

        private void ProcessRemainingItemsInContainer(StringBuilder textContainer)
        {
            // An empty container means the input ended with a break or held no text, so nothing is
            // published.
            if (textContainer.Length == 0)
            {
                return;
            }

            PublishDiagramElementMessage(new Txt(textContainer.ToString()));
            textContainer.Clear();
        }

        /// <summary>
        /// Wraps any element type in a DiagramElementMessage&lt;T&gt; before publishing it.
        /// </summary>
        private void PublishDiagramElementMessage<T>(T diagramElement)
        {
            var message = new DiagramElementMessage<T>(diagramElement);
            _messageBus.Publish(message);
        }
    }
}
