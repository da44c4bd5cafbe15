using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// The paragraphs of a table are collected while it is read and given out when the outermost
    /// table is closed. A table whose runs are all left out of translation (in a non-translatable
    /// style) gets a structure unit at the end of its properties, where the writer marks it to be
    /// laid out as it was (see TableStructureParagraphUnitRoute).
    /// </summary>
    internal class TableParserService
    {
        private readonly TableParserContext _tableParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly Func<IBilingualContentHandler> _contentHandler;

        public TableParserService(TableParserContext tableParserContext, GarletorFrameworkService garletorFrameworkService,
            Func<IBilingualContentHandler> contentHandler)
        {
            _tableParserContext = tableParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _contentHandler = contentHandler;
        }

        public virtual void CreateStructureParagraphUnitForNonTranslatableTable()
        {
            var runs = _tableParserContext.TableNonTranslatableRuns;
            if (runs.Count == 0 || runs.Any(isNonTranslatable => !isNonTranslatable) || _tableParserContext.TablePropertiesEntityEndAt <= 0)
            {
                return;
            }

            var structureParagraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
            var position = _tableParserContext.TablePropertiesEntityEndAt.ToString(System.Globalization.CultureInfo.InvariantCulture);
            structureParagraphUnit.SetDefaultContextMetadata(TableConstants.IsNonTranslatableTableMetadaKey, bool.TrueString);
            structureParagraphUnit.SetDefaultContextMetadata("StartsAt", position);
            structureParagraphUnit.SetDefaultContextMetadata("EndsAt", position);
            _tableParserContext.ParagraphUnits.Add(structureParagraphUnit);
        }

        public virtual void OutputParagraphUnitsFromTableParserContext()
        {
            foreach (var paragraphUnit in _tableParserContext.ParagraphUnits.ToList())
            {
                _contentHandler().ProcessParagraphUnit(paragraphUnit);
            }

            _tableParserContext.ParagraphUnits.Clear();
        }
    }
}
