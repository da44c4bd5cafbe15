/*
 * Prepares the per-paragraph writer contexts before a paragraph unit is written back into an XLIFF
 * document. InitializeContexts uses the paragraph's FileId and UnitId metadata to find the file
 * and the unit. It hands that unit and its notes to the unit builder and unit notes contexts, then
 * initializes the cloned tag pair and custom id contexts from the paragraph. Last, it seeds the
 * note ids the paragraph originally referenced. File-level notes are prepared separately through
 * InitializeNotesContext, and RemoveNoLongerReferencedNotes delegates cleanup to the unit notes
 * context.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal class ContextInitializerService : IContextInitializerService
    {
        private readonly ICustomIdWriterContext _customIdWriterContext;
        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IUnitNotesContext _unitNotesContext;
        private readonly IClonedTagPairsContext _clonedTagPairsContext;
        private readonly IFileNotesContext _fileNotesContext;
        /// <summary>
        /// Shared with the private helpers and replaced on each InitializeContexts call, so those
        /// helpers only work after it is set.
        /// </summary>
        private IParagraphUnit _paragraphUnit;

        public ContextInitializerService(ICustomIdWriterContext customIdWriterContext,IUnitBuilderContext unitBuilderContext,IUnitNotesContext unitNotesContext, IClonedTagPairsContext clonedTagPairsContext, IFileNotesContext fileNotesContext)
        {
            _customIdWriterContext = customIdWriterContext;
            _unitBuilderContext = unitBuilderContext;
            _unitNotesContext = unitNotesContext;
            _clonedTagPairsContext = clonedTagPairsContext;
            _fileNotesContext = fileNotesContext;
        }

        public void InitializeNotesContext(IList<File> files)
        {
            _fileNotesContext.PrepareNotes(files);
        }

        public void InitializeContexts(IParagraphUnit paragraphUnit, XliffDocument xliffDocument)
        {
            // Must be assigned first because PrepareUnitAndNotes and
            // InitializeOriginalReferencedNotesIds read this field.
            _paragraphUnit = paragraphUnit;

            PrepareUnitAndNotes(xliffDocument);

            _clonedTagPairsContext.InitializeClonedTagPairs(paragraphUnit);

            _customIdWriterContext.InitializeCustomIndexes(paragraphUnit);

            InitializeOriginalReferencedNotesIds();
        }

        public void RemoveNoLongerReferencedNotes()
        {
            _unitNotesContext.RemoveNoLongerReferencedNotes();
        }

        private void PrepareUnitAndNotes(XliffDocument xliffDocument)
        {
            var file = GetFile(xliffDocument);

            var unitId = _paragraphUnit.GetDefaultContextMetadata("UnitId");

            var unit = GetUnit(file.Containers, unitId);

            _unitBuilderContext.PrepareUnit(unit);

            _unitNotesContext.PrepareNotes(unit.Notes);
        }

        private File GetFile(XliffDocument xliffDocument)
        {
            var fileId = _paragraphUnit.GetDefaultContextMetadata("FileId");

            // First throws InvalidOperationException when no file has the recorded id.
            return xliffDocument.Files.First(f => f.Id == fileId);
        }

        /// <summary>
        /// Searches depth-first in document order, recursing into groups, and returns the first
        /// unit with a matching id, or null if none matches. For example, with containers [u1,
        /// g1{u2}], asking for "u2" checks u1, then recurses into g1 and returns u2.
        /// </summary>
        private Unit GetUnit(IEnumerable<TranslationContainer> container, string unitId)
        {
            foreach (var translationContainer in container)
            {
                if (translationContainer is Unit unit && unit.Id == unitId)
                {
                    return unit;
                }

                if (translationContainer is Group group)
                {
                    // A null result from the nested search means the loop moves on to the next
                    // sibling instead of stopping.
                    unit = GetUnit(group.Containers, unitId);

                    if (unit != null)
                    {
                        return unit;
                    }
                }
            }

            return null;
        }

        private void InitializeOriginalReferencedNotesIds()
        {
            // The raw metadata string is passed on unparsed, and the notes context interprets it.
            var referencedNotesIds = _paragraphUnit.GetDefaultContextMetadata("ReferencedNotesIds");

            _unitNotesContext.InitializeOriginalReferencedNotesIds(referencedNotesIds);
        }
    }
}
