using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The state of one Word document write: the settings and languages, the paragraph units of
    /// the main document part in the order they came, the one being written (which an inner
    /// paragraph, such as a text box's, can stand in for a while), the run formatting groups of
    /// the tag pairs being written, innermost on top, and the bidi markup opened in the text.
    /// </summary>
    internal class DocxWriterContext : ISequencedFilesWriterContext, ILanguageProvider
    {
        /// <summary>
        /// Ids given to the revision markers the writer adds start here, well above those a
        /// document normally uses.
        /// </summary>
        private const int FirstRevisionMarkerId = 100000;

        private readonly List<IParagraphUnit> _paragraphUnits = new List<IParagraphUnit>();
        private readonly Stack<IParagraphUnit> _switchedParagraphUnits = new Stack<IParagraphUnit>();
        private readonly Stack<List<string>> _formattingGroups = new Stack<List<string>>();
        private readonly Stack<BidiFormatting> _bidiFormattings = new Stack<BidiFormatting>();
        private int _nextRevisionMarkerId = FirstRevisionMarkerId;

        public DocxWriterContext()
        {
            CommonSettings = new CommonSettings();
        }

        public virtual CommonSettings CommonSettings { get; set; }

        public Language SourceLanguage { get; set; }

        public Language TargetLanguage { get; set; }

        public LanguageType? SourceLanguageType => SourceLanguage != null ? LanguageCulture.GetLanguageType(SourceLanguage) : null;

        public LanguageType? TargetLanguageType => TargetLanguage != null ? LanguageCulture.GetLanguageType(TargetLanguage) : null;

        /// <summary>
        /// The package part being written, relative to the package root.
        /// </summary>
        public virtual string CurrentFilePath { get; set; }

        public virtual string CurrentSegementId { get; set; }

        /// <summary>
        /// Set by a route that wrote or dropped the entity being read, so the fallback route does
        /// not write it again.
        /// </summary>
        public virtual bool EntityWasAlreadyHandled { get; set; }

        /// <summary>
        /// Text written now goes into deleted revision markup (w:delText).
        /// </summary>
        public virtual bool IsTextInsideDeletedRevision { get; set; }

        /// <summary>
        /// The position of the last entity read from the part being written.
        /// </summary>
        public virtual int LastReadPosition { get; set; }

        /// <summary>
        /// A new revision marker id each time it is read.
        /// </summary>
        public virtual int GetNextRevisionMarkerId => _nextRevisionMarkerId++;

        public IEnumerable<IParagraphUnit> ParagraphUnits => _paragraphUnits;

        public string CurrentProcessedFile { get; private set; }

        public IParagraphUnit CurrentParagraphUnit { get; private set; }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public void SetCurrentProcessedFile(string file)
        {
            CurrentProcessedFile = file;
        }

        public void SetCurrentProcessedParagraphUnit(IParagraphUnit paragraphUnit)
        {
            CurrentParagraphUnit = paragraphUnit;
        }

        public virtual void SwitchCurrentParagraphUnitWith(IParagraphUnit paragraphUnit)
        {
            _switchedParagraphUnits.Push(CurrentParagraphUnit);
            CurrentParagraphUnit = paragraphUnit;
        }

        public virtual void SwitchBackCurrentParagraphUnit()
        {
            if (_switchedParagraphUnits.Count > 0)
            {
                CurrentParagraphUnit = _switchedParagraphUnits.Pop();
            }
        }

        #region Formatting groups

        public virtual int FormattingGroupCount => _formattingGroups.Count;

        public virtual void PushFormattingGroup(List<string> formattingGroup)
        {
            _formattingGroups.Push(formattingGroup);
        }

        /// <summary>
        /// The innermost group; empty when no group is open.
        /// </summary>
        public virtual List<string> PeekFormattingGroup()
        {
            return _formattingGroups.Count == 0 ? new List<string>() : _formattingGroups.Peek();
        }

        public virtual void PopFormattingGroup()
        {
            if (_formattingGroups.Count > 0)
            {
                _formattingGroups.Pop();
            }
        }

        #endregion

        #region Bidi formattings

        public virtual int BidiFormattingsCount => _bidiFormattings.Count;

        public virtual void AddBidiFormatting(char bidiCharacter, bool hasLtrDirection)
        {
            _bidiFormattings.Push(new BidiFormatting(bidiCharacter, hasLtrDirection));
        }

        public virtual BidiFormatting PopBidiFormatting()
        {
            return _bidiFormattings.Pop();
        }

        public virtual char GetCurrentBidiCharacter()
        {
            return _bidiFormattings.Peek().BidiCharacter;
        }

        /// <summary>
        /// False when no bidi markup is open.
        /// </summary>
        public virtual bool CurrentBidiFormattingHasLtrDirrection()
        {
            return _bidiFormattings.Count > 0 && _bidiFormattings.Peek().HasLtrDirection;
        }

        #endregion
    }
}
