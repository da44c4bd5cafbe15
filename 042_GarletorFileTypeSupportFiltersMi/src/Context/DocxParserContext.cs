using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The state of one Word document parse: the settings, the entities read since the last
    /// paragraph unit was output, and the content of the paragraph being read. That content is
    /// built in a stack of containers whose bottom is the paragraph itself; tag pairs (content
    /// formatting, hyperlinks, fields, …) are entered to receive what follows and exited at their
    /// end. A paragraph inside a paragraph (a text box) saves the outer one's state and gets it
    /// back at its end.
    /// </summary>
    internal class DocxParserContext : DispatchContext, ISourceLanguageProvider
    {
        private const string ContentFormattingTagPairTypeKey = "ContentFormattingTagPairTypeKey";

        private readonly Stack<ParserState> _formattingStates = new Stack<ParserState>();
        private readonly Stack<ParserState> _states = new Stack<ParserState>();
        private ParserState _state;

        public DocxParserContext()
        {
            CommonSettings = new CommonSettings();
            UserSettingsNonTranslatableStyles = new UserSettingsNonTranslatableStyles();
            Entities = new List<Entity>();
            _state = new ParserState();
        }

        public virtual CommonSettings CommonSettings { get; set; }

        public virtual UserSettingsNonTranslatableStyles UserSettingsNonTranslatableStyles { get; set; }

        public Language SourceLanguage { get; set; }

        /// <summary>
        /// The entities read since the last paragraph unit was output.
        /// </summary>
        public virtual List<Entity> Entities { get; private set; }

        /// <summary>
        /// The markup of the paragraph's properties (w:pPr), written back before its content.
        /// </summary>
        public virtual StringBuilder ParagraphProperties
        {
            get { return _state.ParagraphProperties; }
            set { _state.ParagraphProperties = value; }
        }

        public virtual IFormattingGroup ParagraphFormatting
        {
            get { return _state.ParagraphFormatting; }
            set { _state.ParagraphFormatting = value; }
        }

        public virtual string ParagraphStyleId
        {
            get { return _state.ParagraphStyleId; }
            set { _state.ParagraphStyleId = value; }
        }

        public virtual bool HasRightToLeftAlignment
        {
            get { return _state.HasRightToLeftAlignment; }
            set { _state.HasRightToLeftAlignment = value; }
        }

        public virtual bool IsInsideParagraphPropertiesChange { get; set; }

        /// <summary>
        /// True between paragraphs, when no paragraph has been entered.
        /// </summary>
        public virtual bool IsOutsideParagaph => !_state.IsParagraph;

        public virtual List<IParagraphUnit> SubparagraphUnits => _state.SubparagraphUnits;

        /// <summary>
        /// The highest relationship id (rIdN) of the main document part.
        /// </summary>
        public virtual int DocumentRelationshipHighestId { get; private set; }

        /// <summary>
        /// The metadata key that marks the paragraphs of the main document part; empty while
        /// another part is read.
        /// </summary>
        public virtual string DocumentFileMeta { get; private set; }

        /// <summary>
        /// The metadata (key and part path) that marks the paragraphs of the header or footer
        /// being read.
        /// </summary>
        public virtual KeyValuePair<string, string> HeaderOrFooterFileMeta { get; private set; }

        public virtual IAbstractMarkupDataContainer CurrentContainer => _state.Containers.Count == 0 ? null : _state.Containers[_state.Containers.Count - 1];

        /// <summary>
        /// The containers entered above the paragraph.
        /// </summary>
        public virtual int ContainersCount => _state.Containers.Count - 1;

        public virtual int CurrentContainerElementsCount => CurrentContainer?.Count ?? 0;

        public virtual void SetDocumentRelationshipId(int relationshipId)
        {
            DocumentRelationshipHighestId = Math.Max(DocumentRelationshipHighestId, relationshipId);
        }

        public virtual void SetDocumentFileMeta(string documentFileMeta)
        {
            DocumentFileMeta = documentFileMeta;
        }

        public virtual void SetHeaderOrFooterFileMeta(string key, string filePath)
        {
            HeaderOrFooterFileMeta = new KeyValuePair<string, string>(key, filePath);
        }

        public virtual void ResetHeaderOrFooterFileMeta()
        {
            HeaderOrFooterFileMeta = new KeyValuePair<string, string>();
        }

        public virtual bool ShouldExtractCoreProperties()
        {
            return CommonSettings.MustExtractSummaryProperties();
        }

        #region Non-translatable styles

        /// <summary>
        /// Whether the style is one of the non-translatable styles, of either kind.
        /// </summary>
        public virtual bool StyleIsNonTranslatable(string styleName)
        {
            return StyleIsNonTranslatable(styleName, TagProperty.Inline) || StyleIsNonTranslatable(styleName, TagProperty.Structure);
        }

        public virtual bool StyleIsNonTranslatable(string styleName, TagProperty styleType)
        {
            return !string.IsNullOrEmpty(styleName) && UserSettingsNonTranslatableStyles.FindStyle(styleName, styleType) != null;
        }

        #endregion

        #region Paragraph metadata

        public virtual void AddMetaDataToParagraph(string key, string value)
        {
            _state.ParagraphMetaData[key] = value;
        }

        /// <summary>
        /// Null when the paragraph has no such metadata.
        /// </summary>
        public virtual string GetMetaDataFromParagraph(string key)
        {
            _state.ParagraphMetaData.TryGetValue(key, out var value);
            return value;
        }

        public virtual void RemoveMetaDataFromParagraph(string key)
        {
            _state.ParagraphMetaData.Remove(key);
        }

        public virtual IEnumerable<string> GetAllParagraphMetaData()
        {
            return _state.ParagraphMetaData.Keys.ToList();
        }

        public virtual void ClearParagraphMetaData()
        {
            _state.ParagraphMetaData.Clear();
        }

        #endregion

        #region Sub-paragraph units

        public virtual void AddSubparagraphUnit(IParagraphUnit paragraphUnit)
        {
            _state.SubparagraphUnits.Add(paragraphUnit);
        }

        public virtual void AddSubparagraphUnits(IEnumerable<IParagraphUnit> paragraphUnits)
        {
            _state.SubparagraphUnits.AddRange(paragraphUnits);
        }

        #endregion

        #region Containers

        /// <summary>
        /// Starts a paragraph: an empty paragraph container becomes the bottom of the stack.
        /// </summary>
        public virtual void SetParagraphWithChildrenAsCurrentContainer()
        {
            _state.Containers.Clear();
            _state.Containers.Add(new MarkupDataContainer());
            _state.IsParagraph = true;
        }

        /// <summary>
        /// Leaves the paragraph: its content is dropped with the stack.
        /// </summary>
        public virtual void ExitParagraphCurrentContainer()
        {
            _state.Containers.Clear();
            _state.Containers.Add(new MarkupDataContainer());
            _state.IsParagraph = false;
        }

        public virtual void AddElementInCurrentContainer(IAbstractMarkupData item)
        {
            CurrentContainer.Add(item);
        }

        /// <summary>
        /// Adds the container to the current one and makes it the current one.
        /// </summary>
        public virtual void AddContainerAndSetAsCurrentContainer(IAbstractMarkupDataContainer container)
        {
            if (container is IAbstractMarkupData item)
            {
                CurrentContainer.Add(item);
            }

            EnterCurrentContainer(container);
        }

        /// <summary>
        /// Makes the container the current one without adding it anywhere.
        /// </summary>
        public virtual void EnterCurrentContainer(IAbstractMarkupDataContainer container)
        {
            _state.Containers.Add(container);
        }

        /// <summary>
        /// The paragraph container itself is never exited.
        /// </summary>
        public virtual void ExitCurrentContainer()
        {
            if (_state.Containers.Count > 1)
            {
                _state.Containers.RemoveAt(_state.Containers.Count - 1);
            }
        }

        /// <summary>
        /// The container entered last; null when only the paragraph is open.
        /// </summary>
        public virtual IAbstractMarkupDataContainer GetLastContainer()
        {
            return ContainersCount > 0 ? CurrentContainer : null;
        }

        public virtual bool ParagraphHasMarkup()
        {
            return _state.Containers.Count > 0 && _state.Containers[0].Count > 0;
        }

        public virtual void MoveAllItemsFromParagraph(IAbstractMarkupDataContainer destination)
        {
            _state.Containers[0].MoveAllItemsTo(destination);
        }

        /// <summary>
        /// Empties the paragraph and closes every container entered in it.
        /// </summary>
        public virtual void ClearParagraph()
        {
            var paragraph = _state.Containers[0];
            paragraph.Clear();
            _state.Containers.Clear();
            _state.Containers.Add(paragraph);
        }

        /// <summary>
        /// Leaves the content formatting tag pairs the reader is in; an empty one is removed. With
        /// switchOff every nested one is left, else only the innermost.
        /// </summary>
        public virtual void ExitContentFormatting(bool switchOff)
        {
            do
            {
                if (!(CurrentContainer is ITagPair tagPair) || !IsContentFormatting(tagPair))
                {
                    return;
                }

                ExitCurrentContainer();
                if (tagPair.Count == 0)
                {
                    tagPair.RemoveFromParent();
                }
            }
            while (switchOff);
        }

        /// <summary>
        /// Leaves and removes the empty content formatting tag pairs opened last.
        /// </summary>
        public virtual void RemoveAnyEmptyOpenedContentFormattingTagPairs()
        {
            while (CurrentContainer is ITagPair tagPair && IsContentFormatting(tagPair) && tagPair.Count == 0 && ContainersCount > 0)
            {
                ExitCurrentContainer();
                tagPair.RemoveFromParent();
            }
        }

        #endregion

        #region Entities

        /// <summary>
        /// Drops the entities read before the given one.
        /// </summary>
        public virtual void RemoveEntitiesBeforeFoundItem(Entity entity)
        {
            var index = Entities.IndexOf(entity);
            if (index > 0)
            {
                Entities.RemoveRange(0, index);
            }
        }

        #endregion

        #region States

        /// <summary>
        /// Saves the paragraph being read (a paragraph is about to start inside it) and starts
        /// from an empty state.
        /// </summary>
        public virtual void PushFormattingState()
        {
            _formattingStates.Push(_state);
            _state = new ParserState();
        }

        public virtual void PopFormattingState()
        {
            if (_formattingStates.Count > 0)
            {
                _state = _formattingStates.Pop();
            }
        }

        /// <summary>
        /// Saves the whole state, with the entities read, before content read inside the paragraph
        /// (a table in a field, another part of the package); PopState gives it back.
        /// </summary>
        public virtual void PushState()
        {
            _state.Entities = Entities;
            _states.Push(_state);
            _state = new ParserState();
            Entities = new List<Entity>();
        }

        public virtual void PopState()
        {
            if (_states.Count == 0)
            {
                return;
            }

            _state = _states.Pop();
            Entities = _state.Entities;
        }

        #endregion

        private static bool IsContentFormatting(ITagPair tagPair)
        {
            return tagPair.StartTagProperties.MetaDataContainsKey(ContentFormattingTagPairTypeKey);
        }

        /// <summary>
        /// What a paragraph being read consists of.
        /// </summary>
        private sealed class ParserState
        {
            public ParserState()
            {
                Containers = new List<IAbstractMarkupDataContainer> { new MarkupDataContainer() };
                ParagraphProperties = new StringBuilder();
                ParagraphMetaData = new Dictionary<string, string>();
                SubparagraphUnits = new List<IParagraphUnit>();
            }

            public List<IAbstractMarkupDataContainer> Containers { get; }

            public bool IsParagraph { get; set; }

            public StringBuilder ParagraphProperties { get; set; }

            public IFormattingGroup ParagraphFormatting { get; set; }

            public string ParagraphStyleId { get; set; }

            public bool HasRightToLeftAlignment { get; set; }

            public Dictionary<string, string> ParagraphMetaData { get; }

            public List<IParagraphUnit> SubparagraphUnits { get; }

            public List<Entity> Entities { get; set; }
        }
    }
}
