using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    /// <summary>
    /// IBilingualContentProcessor implementation that copies source to target using good, old-fashioned tag visitation.
    /// It replaces text values with artificially generated values.
    /// </summary>
    internal class PseudoTranslateProcessor : AbstractBilingualContentHandler, IBilingualContentHandler, IMarkupDataVisitor
    {
        #region Display Traps

        [Conditional("DEBUG")]
        private void DebugDisplay(string text)
        {
        }

        #endregion

        #region Fields

        private int _lcid;
        private ISegment _processedSegment;
        private bool _isFirstWord;
        private volatile bool _cancelRequested;
        private int _maximumSegmentLength;
        private LanguageFactory _factory;
        private string _lastChar;

        #endregion Fields
        #region Events (1) 

        /// <summary>
        /// Event triggered by a segment being overwritten.
        /// Returns true if the segment can be overwritten
        /// false if not.
        /// </summary>
        public event ValidateSegmentOverwriteDelegate OnValidateSegmentOverwrite;

        #endregion Events
        #region Constructors (1) 

        /// <summary>
        /// Creates new instance of <see cref="PseudoTranslateProcessor"/>.
        /// </summary>
        public PseudoTranslateProcessor()
        {
        }

        #endregion Constructors

        #region Properties (2) 

        /// <summary>
        /// Settings to be used during pseudotranslation.
        /// </summary>
        public PseudoTranslateSettings PseudoTranslateSettings { get; set; }

        /// <summary>
        /// The current language's lcid.
        /// </summary>
        public int Lcid
        {
            get
            {
                if (_lcid == -1)
                {
                    // -1 marks the id as unset, so a processor whose Lcid was never assigned falls
                    // back to en-US; note the field itself starts at 0, not -1, unless it is set
                    // so.
                    _lcid = new CultureInfo("en-US").LCID;
                }
                return _lcid;
            }
            set
            {
                _lcid = value;
            }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Cancels the pseudo translation operation.
        /// </summary>
        public void Cancel()
        {
            _cancelRequested = true;
        }

        /// <summary>
        /// Handles paragraph units.
        /// Structures are processed as-is while translation units are translated.
        /// </summary>
        /// <param name="paragraphUnit">The unit to handle.</param>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Cancel may be called from another thread; the flag is volatile so the check sees it,
            // and throwing here stops the whole file rather than finishing the paragraph.
            if (_cancelRequested)
            {
                throw new CancelException();
            }

            // Just pass through structures.
            if (paragraphUnit.IsStructure)
            {
                base.ProcessParagraphUnit(paragraphUnit);
                return;
            }

            // -1 means no length limit; any other value is the character budget left for the whole
            // paragraph and shrinks as segments are filled.
            var maxAllowedParagraphLength = GetMaxAllowedParagraphLength(paragraphUnit);

            int pairIndex = -1;
            bool firstPairProcessed = false;
            bool lastPairProcessed = false;

            foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
            {
                pairIndex++;
                lastPairProcessed = false;

                #region CustomValidation

                // reset this for each segment
                _lastChar = null;

                // A subscribed validator fully replaces the default rule; when present, the
                // text-count check below is skipped.
                if (OnValidateSegmentOverwrite != null)
                {
                    if (!OnValidateSegmentOverwrite(segmentPair.Target))
                    {
                        continue;
                    }
                }
                else
                {
                    // only targets without text are translated
                    if (segmentPair.Target.AllSubItems.Count(o => o is IText) > 0)
                    {
                        continue;
                    }
                }


                #endregion

                firstPairProcessed |= pairIndex == 0;
                lastPairProcessed = true;

                // The target is emptied because the cloned source is moved in below; leftover tags
                // would otherwise be duplicated.
                if (segmentPair.Target.AllSubItems.Count() > 0)
                {
                    // Clear the segment so we can replace the contents.
                    segmentPair.Target.Clear();
                }

                // Check last char validation for each segment            
                _isFirstWord = true;

                int targetLengthBefore = maxAllowedParagraphLength != -1 ? GetTargetParagraphUnitLength(paragraphUnit) : 0;

                //create a copy of the segment
                _processedSegment = null;
                // Generated text is written into this clone, while the visitor walks the untouched
                // source; GetParent maps each source text to the same position in the clone.
                _processedSegment = (ISegment)segmentPair.Source.Clone();

                // Each segment starts from the budget left in the paragraph, then per-segment
                // markers take their share, e.g. budget 40 with start "[" and end "]" leaves 38
                // for pseudo-text.
                _maximumSegmentLength = maxAllowedParagraphLength;
                //we are adding text to be per segment
                if (PseudoTranslateSettings.AppendToUnit == AppendToUnitType.Segment)
                {
                    if (_maximumSegmentLength != -1)
                    {
                        if (PseudoTranslateSettings.AppendStart)
                        {
                            _maximumSegmentLength -= GetAppendStartStringLength();
                        }
                        if (PseudoTranslateSettings.AppendEnd)
                        {
                            _maximumSegmentLength -= GetAppendEndStringLength();
                        }
                    }
                }

                PseudoTranslate(segmentPair.Source);

                // MoveAllItemsTo empties the clone into the target, so the clone is not reused
                // afterwards.
                _processedSegment.MoveAllItemsTo(segmentPair.Target);

                if (PseudoTranslateSettings.AppendToUnit == AppendToUnitType.Segment)
                {
                    if (PseudoTranslateSettings.AppendStart)
                    {
                        // Markers are inserted after moving so they sit outside all tags, at index
                        // 0 and at the very end.
                        segmentPair.Target.Insert(
                            0,
                            ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(PseudoTranslateSettings.AppendStartString)));
                    }
                    if (PseudoTranslateSettings.AppendEnd)
                    {
                        segmentPair.Target.Insert(
                            segmentPair.Target.Count,
                            ItemFactory.CreateText(
                                PropertiesFactory.CreateTextProperties(PseudoTranslateSettings.AppendEndString)));
                    }
                }

                // The remaining budget is reduced by what each segment added to the target
                // paragraph, e.g. limit 100 and 30 characters already written leaves 70 for the next
                // segment.
                if (_maximumSegmentLength != -1)
                {
                    maxAllowedParagraphLength -= GetTargetParagraphUnitLength(paragraphUnit) - targetLengthBefore;
                }
            }

            // Paragraph markers go once, on the first and last segment targets, and only when the
            // paragraph has segments; their length was already deducted in
            // GetMaxAllowedParagraphLength.
            if (PseudoTranslateSettings.AppendToUnit == AppendToUnitType.Paragraph)
            {
                if (paragraphUnit.SegmentPairs.Count() > 0)
                {
                    if (PseudoTranslateSettings.AppendStart && firstPairProcessed)
                    {
                        var firstSegment = paragraphUnit.SegmentPairs.First();
                        firstSegment.Target.Insert(0, ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(PseudoTranslateSettings.AppendStartString)));
                    }
                    if (PseudoTranslateSettings.AppendEnd && lastPairProcessed)
                    {
                        var lastSegment = paragraphUnit.SegmentPairs.Last();
                        lastSegment.Target.Insert(lastSegment.Target.Count, ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(PseudoTranslateSettings.AppendEndString)));
                    }
                }
            }

            base.ProcessParagraphUnit(paragraphUnit);
        }

        private int GetAppendStartStringLength()
        {
            // A null marker string counts as zero length, so enabling a marker without text
            // changes no budget.
            if (PseudoTranslateSettings.AppendStartString.Value == null)
            {
                return 0;
            }
            return PseudoTranslateSettings.AppendStartString.Value.Length;
        }

        private int GetAppendEndStringLength()
        {
            if (PseudoTranslateSettings.AppendEndString.Value == null)
            {
                return 0;
            }
            return PseudoTranslateSettings.AppendEndString.Value.Length;
        }

        /// <summary>
        /// Calculates the length of the PT target so sizing can adjust for Paragraph Type tasks
        /// </summary>
        /// <param name="paragraph">Paragraph to size</param>
        /// <returns>Int length of the PT target</returns>
        private int GetTargetParagraphUnitLength(IParagraphUnit paragraph)
        {
            // The iterator is run to the end only to total the characters from the first target
            // location onward.
            var itr = new CharacterCountingIterator(paragraph.Target.Locations.First());
            while (itr.MoveNext()) { };

            int charCount = itr.CharacterCount;

            // Paragraph markers are added here because they are only inserted after the loop, so
            // counting the target alone would miss them.
            if (PseudoTranslateSettings.AppendToUnit == AppendToUnitType.Paragraph)
            {
                if (PseudoTranslateSettings.AppendStart)
                {
                    charCount += GetAppendStartStringLength();
                }
                if (PseudoTranslateSettings.AppendEnd)
                {
                    charCount += GetAppendEndStringLength();
                }
            }

            return charCount;
        }

        /// <summary>
        /// Pulls the maxlength contexts from a paragraph in a file
        /// </summary>
        /// <param name="paragraphUnit"></param>
        /// <returns></returns>
        private int GetMaxAllowedParagraphLength(IParagraphUnit paragraphUnit)
        {
            int length = -1;

            #region ValidatesLength

            if (paragraphUnit.Properties.Contexts == null)
            {
                return length;
            }
            // Any context that is not a character-based length context cancels the limit for the
            // whole paragraph, even if another context carried one.
            foreach (IContextInfo context in paragraphUnit.Properties.Contexts.Contexts)
            {
                //if the context is not of our type we do not want to process
                if (context.ContextType != "x-tm-length-info")
                {
                    return -1;
                }
                if (context.GetMetaData("length_type") != "chars")
                {
                    return -1;
                }

                var maxLengthMetaData = context.GetMetaData("length_max_value");
                // A missing max value keeps the last parsed length; an unparsable one resets it to
                // -1.
                if (maxLengthMetaData != null && !int.TryParse(maxLengthMetaData, out length))
                {
                    length = -1;
                }
            }
            #endregion

            if (length == -1)
            {
                return length;
            }

            #region MaxLengthSettingsValidation

            // Paragraph markers are deducted up front since they are inserted after all segments
            // are filled.
            if (PseudoTranslateSettings.AppendToUnit == AppendToUnitType.Paragraph)
            {
                if (PseudoTranslateSettings.AppendStart)
                {
                    length -= GetAppendStartStringLength();
                }
                if (PseudoTranslateSettings.AppendEnd)
                {
                    length -= GetAppendEndStringLength();
                }
            }

            #endregion

            return length;
        }

        /// <summary>
        /// Handles file completion.
        /// </summary>
        public override void FileComplete()
        {
            DebugDisplay("FileComplete");
            base.FileComplete();
        }

        /// <summary>
        /// Handles file information updates.
        /// </summary>
        /// <param name="fileInfo">File information to set.</param>
        public override void SetFileProperties(IFileProperties fileInfo)
        {
            DebugDisplay("SetFileProperties");
            base.SetFileProperties(fileInfo);

            // The factory is rebuilt only when the target language changes, so files of the same
            // language share one.
            if (_factory == null || _factory.Lcid != Lcid)
            {
                _factory = new LanguageFactory(Lcid);
            }
        }

        /// <summary>
        /// Handles document information updates.
        /// </summary>
        /// <param name="documentInfo">Information to set.</param>
        public override void Initialize(IDocumentProperties documentInfo)
        {
            DebugDisplay("Initialize");
            base.Initialize(documentInfo);
        }

        /// <summary>
        /// Copies the <paramref name="segment"/> contents
        /// from the source to the target.
        /// Having to replace each object class with their own methods came out
        /// to be more code than I liked, so I have the version here so that it only
        /// replaces texts with new texts and keeps the rest of the structures
        /// untouched.
        /// </summary>
        /// <param name="segment"></param>
        private void PseudoTranslate(ISegment segment)
        {
            VisitChildren(segment);
        }

        /// <summary>
        /// Visits all children from the given container.
        /// </summary>
        /// <param name="container"></param>
        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (IAbstractMarkupData data in container)
            {
                data.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Returns the parent for the given <paramref name="text"/> element,
        /// but looks in <see cref="_processedSegment"/> instead; this is not necessary
        /// for any other markup types but text.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private IAbstractMarkupDataContainer GetParent(IText text)
        {
            IAbstractMarkupDataContainer result = null;
            List<int> indexPath = new List<int>();

            // Walks up from the text to the segment, recording each container's index so the same
            // path can be followed in _processedSegment.
            IAbstractMarkupData node = text.Parent as IAbstractMarkupData;
            while (!(node is ISegment))
            {
                indexPath.Insert(0, node.IndexInParent);
                if (node.Parent is ISegment)
                {
                    break;
                }
                node = node.Parent as IAbstractMarkupData;
            }

            // A text nested one level deep resolves in a single lookup; a text directly in the
            // segment leaves the path empty and the loop returns the clone itself.
            if (indexPath.Count == 1)
            {
                return _processedSegment[indexPath[0]] as IAbstractMarkupDataContainer;
            }

            result = _processedSegment;
            for (int i = 0; i < indexPath.Count; i++)
            {
                result = result[indexPath[i]] as IAbstractMarkupDataContainer;
            }
            return result;
        }
        #endregion


        #region IMarkupDataVisitor Members (9)
        /// <summary>
        /// Performs the pseudotranslation processing for comment marker data elements.
        /// </summary>
        /// <param name="commentMarker">Data element to process.</param>
        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        /// <summary>
        /// Performs the pseudotranslation processing for location marker data elements.
        /// </summary>
        /// <param name="location">Data element to process.</param>
        public void VisitLocationMarker(ILocationMarker location)
        {
            // No relevant location markers
        }

        /// <summary>
        /// Performs the pseudotranslation processing for locked content data elements.
        /// </summary>
        /// <param name="lockedContent">Data element to process.</param>
        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // Locked content should stay the same in Pseudotranslations
        }

        /// <summary>
        /// Performs the pseudotranslation processing for other marker data elements.
        /// </summary>
        /// <param name="marker">Data element to process.</param>
        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        /// <summary>
        /// Performs the pseudotranslation processing for placeholder tag data elements.
        /// </summary>
        /// <param name="tag">Data element to process.</param>
        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            // placeholder tags stay the same in pseudotranslations
        }

        /// <summary>
        /// Performs the pseudotranslation processing for revision marker data elements.
        /// </summary>
        /// <param name="revisionMarker">Data element to process.</param>
        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            VisitChildren(revisionMarker);
        }

        /// <summary>
        /// Copies the <paramref name="segment"/> contents
        /// from the source to the target.
        /// </summary>
        /// <param name="segment"></param>
        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        /// <summary>
        /// Performs the pseudotranslation processing for tag pair data elements.
        /// </summary>
        /// <param name="tagPair">Data element to process.</param>
        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        /// <summary>
        /// Replaces <paramref name="text"/> in the processed copy of the segment
        /// with generated pseudotranslated text.
        /// </summary>
        public void VisitText(IText text)
        {
            // The index is taken from the source text; it is valid in the clone because earlier
            // replacements keep one item per slot.
            int i = text.IndexInParent;

            IAbstractMarkupDataContainer parent = GetParent(text);

            bool isFirstWordOfSentence = false;
            if (_isFirstWord)
            {
                // Only the first text run of a segment is tested; an empty text here would make
                // First throw.
                char firstChar = text.Properties.Text.ToCharArray().First();
                UnicodeCategory firstCharCat = Char.GetUnicodeCategory(firstChar);
                if (firstCharCat == UnicodeCategory.UppercaseLetter)
                {
                    isFirstWordOfSentence = true;
                }

                _isFirstWord = false;
            }

            #region GeneratePseudo

            string generatedPseudo = "";

            if (PseudoTranslateSettings.UseDictionary == true)
            {
                // _maximumSegmentLength is passed as -1 when no limit applies.
                generatedPseudo = _factory.GetPseudoText(_lastChar, text.Properties.Text, PseudoTranslateSettings.ExpansionLimit, isFirstWordOfSentence, PseudoTranslateSettings.DeterministicPseudoTranslation,
                    _maximumSegmentLength);
            }
            else
            {
                generatedPseudo = _factory.GetPseudoDolar(_lastChar, text.Properties.Text, PseudoTranslateSettings.ExpansionLimit, _maximumSegmentLength);
            }

            // The last generated character feeds the next call so punctuation and spacing can
            // follow on from it.
            if (!string.IsNullOrEmpty(generatedPseudo))
            {
                char[] stringPseudo = generatedPseudo.ToCharArray();
                _lastChar = stringPseudo[stringPseudo.Length - 1].ToString();
            }

            IText processedText = ItemFactory.CreateText(
                    PropertiesFactory.CreateTextProperties(generatedPseudo));

            #endregion

            #region ValidateStringReplace

            //Check if the pseudo is different than the source and only replace then
            if (processedText.ToString() != text.Properties.Text)
            {
                // Insert before removing so the index i still points at the original item, which
                // then sits at i + 1.
                parent.Insert(i, processedText);
                parent.RemoveAt(i + 1);
            }

            #endregion
        }
        #endregion
    }
}
