/*
 * Picks the placeholder service for the field being processed by looking at the last entry in the
 * container's list of field contents.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory
{
    internal class FieldPlaceholderFactory
    {
        private readonly Container _container;

        public FieldPlaceholderFactory(Container container)
        {
            _container = container;
        }

        public FieldPlaceholderService CurrentService
        {
            get
            {
                IList<IFieldContent> fieldContents = _container.Resolve<IList<IFieldContent>>();
                // Only a trailing SimpleFieldContent selects the simple service; an empty list or
                // any other last entry yields the complex service.
                if (fieldContents.LastOrDefault() is SimpleFieldContent)
                {
                    return _container.Resolve<SimpleFieldPlaceholderService>();
                }
                return _container.Resolve<ComplexFieldPlaceholderService>();
            }
        }
    }
}
