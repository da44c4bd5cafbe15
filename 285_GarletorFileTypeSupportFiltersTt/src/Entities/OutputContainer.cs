/*
 * Holds the paragraph unit being built and, for each side, a stack of open containers: the
 * paragraph's source or target at the bottom, with open tag pairs above it. Tags and tag pairs go
 * on top of both stacks, the source getting the item and the target a clone; segments come as a
 * ready-made pair, one for each side. A unit is created lazily on the first add and passed to the
 * content handler when written, which also empties both stacks.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
    /// <summary>
    /// Builds paragraph units for the content handler: markup outside segments goes into the
    /// source paragraph and a copy into the target, segments into their own side.
    /// </summary>
    public class OutputContainer : IOutputContainer
    {
        private readonly IDocumentItemFactory _documentItemFactory;
        private readonly IPropertiesFactory _propertiesFactory;
        private readonly IBilingualContentHandler _outputContentHandler;
        private readonly IParserSettings _parserSettings;
        /// <summary>
        /// The two stacks are pushed, popped and cleared together, so the top of the target stack
        /// is always the counterpart of the top of the source stack.
        /// </summary>
        private readonly Stack<IAbstractMarkupDataContainer> _sourceContainers = new Stack<IAbstractMarkupDataContainer>();
        private readonly Stack<IAbstractMarkupDataContainer> _targetContainers = new Stack<IAbstractMarkupDataContainer>();
        private IParagraphUnit _currentParagraphUnit;
        /// <summary>
        /// The last tag added and its target clone, kept so that UpdateFormattingForCurrentText can
        /// wrap both.
        /// </summary>
        private IAbstractMarkupData _lastSourceItem;
        private IAbstractMarkupData _lastTargetItem;

        public OutputContainer(IDocumentItemFactory documentItemFactory, IPropertiesFactory propertiesFactory, IBilingualContentHandler outputContentHandler, IParserSettings parserSettings)
        {
            _documentItemFactory = documentItemFactory;
            _propertiesFactory = propertiesFactory;
            _outputContentHandler = outputContentHandler;
            _parserSettings = parserSettings;
        }

        public IContextProperties CurrentContextProps { get; set; }

        public void AddTagToCurrentContainer(IAbstractMarkupData tagToBeAdded)
        {
            EnsureParagraphUnit();
            _lastSourceItem = tagToBeAdded;
            // The target gets its own clone, so the source and the target each hold a separate
            // item.
            _lastTargetItem = (IAbstractMarkupData)tagToBeAdded.Clone();
            _sourceContainers.Peek().Add(_lastSourceItem);
            _targetContainers.Peek().Add(_lastTargetItem);
        }

        public void AddTagPairToCurrentContainer(ITagPair tagPair)
        {
            EnsureParagraphUnit();
            var targetTagPair = (ITagPair)tagPair.Clone();
            _sourceContainers.Peek().Add(tagPair);
            _targetContainers.Peek().Add(targetTagPair);
            // Pushing the pair makes the following items go inside it until
            // AddEndTagPropertiesToCurrentContainer pops it off both stacks.
            _sourceContainers.Push(tagPair);
            _targetContainers.Push(targetTagPair);
        }

        /// <summary>
        /// Closes the innermost open tag pair; an end with no open pair is dropped.
        /// </summary>
        public void AddEndTagPropertiesToCurrentContainer(IEndTagProperties endTagProperties)
        {
            // The count check keeps the paragraph's own source and target at the bottom from ever
            // being popped.
            if (_sourceContainers.Count > 1 && _sourceContainers.Peek() is ITagPair)
            {
                ((ITagPair)_sourceContainers.Pop()).EndTagProperties = endTagProperties;
                ((ITagPair)_targetContainers.Pop()).EndTagProperties = (IEndTagProperties)endTagProperties.Clone();
            }
        }

        public void OutputParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _outputContentHandler.ProcessParagraphUnit(paragraphUnit);
        }

        public void WriteSourceAndTarget(ISegment sourceSegmet, ISegment targetSegment, IFormattingGroup actualFormatting)
        {
            EnsureParagraphUnit();
            _sourceContainers.Peek().Add(sourceSegmet);
            _targetContainers.Peek().Add(targetSegment);
        }

        public void WriteCurrentParagraphIfNotEmptyAndCreateNewOne()
        {
            WriteLastParagraphUnitIfNotEmpty();
            EnsureParagraphUnit();
        }

        public void WriteLastParagraphUnitIfNotEmpty()
        {
            // A unit with an empty source is dropped without being output. In either case the unit
            // and both stacks are reset, so the next add starts a new paragraph unit.
            if (_currentParagraphUnit != null && _currentParagraphUnit.Source.Count > 0)
            {
                SwitchUntranslatedToTranslatedIfNecessary();
                OutputParagraphUnit(_currentParagraphUnit);
            }
            _currentParagraphUnit = null;
            _sourceContainers.Clear();
            _targetContainers.Clear();
        }

        /// <summary>
        /// Text under df formatting is put inside a tag pair that carries the formatting; the copy of the item this
        /// container added to the target gets one too.
        /// </summary>
        public void UpdateFormattingForCurrentText(IAbstractMarkupData tagToBeAdded, IFormattingGroup actualFormatting)
        {
            if (actualFormatting == null || actualFormatting.Count == 0 || tagToBeAdded.Parent == null)
            {
                return;
            }

            WrapInFormattingTagPair(tagToBeAdded, actualFormatting);
            // The target copy is wrapped only when the item is the last tag this container added,
            // and it gets a cloned formatting group; other items have no tracked target copy.
            if (ReferenceEquals(tagToBeAdded, _lastSourceItem) && _lastTargetItem.Parent != null)
            {
                WrapInFormattingTagPair(_lastTargetItem, (IFormattingGroup)actualFormatting.Clone());
            }
        }

        private void WrapInFormattingTagPair(IAbstractMarkupData tagToBeAdded, IFormattingGroup actualFormatting)
        {
            var parent = tagToBeAdded.Parent;

            // The item is taken out and a new cf tag pair holding it is put in its place. For
            // example, an item at index 2 of its parent leaves index 2 holding the pair, with the
            // item inside it.
            var startTagProperties = _propertiesFactory.CreateStartTagProperties("<cf>");
            startTagProperties.Formatting = actualFormatting;
            startTagProperties.CanHide = true;
            var tagPair = _documentItemFactory.CreateTagPair(startTagProperties, _propertiesFactory.CreateEndTagProperties("</cf>"));
            // The index must be read before RemoveFromParent, because once removed the item has no
            // place in the parent.
            var index = tagToBeAdded.IndexInParent;
            tagToBeAdded.RemoveFromParent();
            tagPair.Add(tagToBeAdded);
            parent.Insert(index, tagPair);
        }

        /// <summary>
        /// Draft translations in the paragraph count as translated where the settings confirm
        /// translations below 100%.
        /// </summary>
        public void SwitchUntranslatedToTranslatedIfNecessary()
        {
            if (_currentParagraphUnit == null || !_parserSettings.ConfirmTranslatedBelow100)
            {
                return;
            }
            // Segment pairs with an empty target are skipped, and only the Draft level is raised;
            // all other levels stay as they are.
            foreach (var segmentPair in _currentParagraphUnit.SegmentPairs.Where(p => p.Target.Count > 0))
            {
                if (segmentPair.Properties.ConfirmationLevel == ConfirmationLevel.Draft)
                {
                    segmentPair.Properties.ConfirmationLevel = ConfirmationLevel.Translated;
                }
            }
        }

        private void EnsureParagraphUnit()
        {
            if (_currentParagraphUnit != null)
            {
                return;
            }
            // Contexts are set only when the settings ask for them and CurrentContextProps is set;
            // a later change to CurrentContextProps does not reach a unit that already exists.
            _currentParagraphUnit = _documentItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            if (_parserSettings.GenerateContexts && CurrentContextProps != null)
            {
                _currentParagraphUnit.Properties.Contexts = CurrentContextProps;
            }
            _sourceContainers.Push(_currentParagraphUnit.Source);
            _targetContainers.Push(_currentParagraphUnit.Target);
        }
    }
}
