/*
 * Thin wrapper that creates and emits structure paragraph units. OutputStructureParagraphUnit asks
 * GarletorFrameworkService for a new structure unit and hands it to ParagraphUnitOutputService
 * with no sub units and with location details metadata turned on. DirectOutput and ParagraphUnits
 * pass straight through to the same output service.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class StructureParagraphUnitService
    {
        private readonly GarletorFrameworkService _framework;
        private readonly ParagraphUnitOutputService _output;

        public StructureParagraphUnitService(GarletorFrameworkService framework,
            ParagraphUnitOutputService output)
        {
            _framework = framework;
            _output = output;
        }

        public virtual void OutputStructureParagraphUnit()
        {
            var structureParagraphUnit = CreateStructureParagraphUnit();
            OutputStructureParagraphUnitAndSubParagraphsUnits(structureParagraphUnit);
        }

        public IParagraphUnit CreateStructureParagraphUnit()
        {
            return _framework.CreateStructureParagraphUnit();
        }

        /// <summary>
        /// With the defaults there are no sub units and location details metadata is added; the
        /// only caller here relies on both.
        /// </summary>
        private void OutputStructureParagraphUnitAndSubParagraphsUnits(IParagraphUnit structureParagraphUnit,
            IEnumerable<IParagraphUnit> subParagraphUnits = null,
            bool addLocationDetailsMetaData = true)
        {
            _output.OutputStructureParagraphUnitAndSubParagraphsUnits(structureParagraphUnit, subParagraphUnits, addLocationDetailsMetaData);
        }

        public virtual void DirectOutput(IParagraphUnit paragraphUnit)
        {
            _output.DirectOutput(paragraphUnit);
        }

        /// <summary>
        /// Returns the output service's content handler list as that service gives it, rather than
        /// a list of this class's own.
        /// </summary>
        public virtual List<IParagraphUnit> ParagraphUnits => _output.ContentHandlerParagraphUnits;
    }
}
