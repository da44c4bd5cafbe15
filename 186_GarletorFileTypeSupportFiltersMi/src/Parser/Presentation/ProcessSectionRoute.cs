/*
 * Emits a section's name as its own paragraph unit for every PreProcessSection. It wraps the name
 * in a text object and builds a custom paragraph unit under the context info that is current at
 * that moment. It then applies structure information, tags the unit with the section id as
 * metadata and passes it to the bilingual content handler.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class ProcessSectionRoute : IRoute<PreProcessSection>
    {
        private readonly ContextInfoContext _contextInfoContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly Func<IBilingualContentHandler> _contentHandler;

        public ProcessSectionRoute(ContextInfoContext contextInfoContext,
            GarletorFrameworkService garletorFrameworkService,
            Func<IBilingualContentHandler> contentHandler)
        {
            _contextInfoContext = contextInfoContext;
            _garletorFrameworkService = garletorFrameworkService;
            _contentHandler = contentHandler;
        }

        public bool CanHandle(PreProcessSection preProcessSection)
        {
            // Always true: every section's name is output, whatever its slides or the settings.
            return true;
        }

        public void Handle(PreProcessSection preProcessSection)
        {
            OutputSectionName(preProcessSection.Section);
        }

        private void OutputSectionName(Section section)
        {
            IText sectionName = _garletorFrameworkService.CreateText(section.Name);
            IContextInfo contextInfo = _contextInfoContext.CurrentContext();
            var metricsParagraphUnit = _garletorFrameworkService.CreateCustomParagraphUnit(contextInfo);
            metricsParagraphUnit.Source.Add(sectionName);
            _contextInfoContext.SetStructureInformationFor(metricsParagraphUnit);
            // Stores section.Id under SectionIdMetaKey in the unit's default context metadata, so
            // the emitted unit carries the id of the section it came from.
            metricsParagraphUnit.SetDefaultContextMetadata(PresentationConstants.SectionIdMetaKey, section.Id);
            // The handler is obtained through the factory at this call, not when the route was
            // constructed.
            _contentHandler().ProcessParagraphUnit(metricsParagraphUnit);
        }
    }
}
