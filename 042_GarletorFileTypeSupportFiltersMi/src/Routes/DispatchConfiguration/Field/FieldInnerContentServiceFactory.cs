/*
 * Picks which inner-content service field handling should use: it asks FieldProcessingService
 * whether inner content is to be left out and resolves the matching service from the Container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
    internal class FieldInnerContentServiceFactory
    {
        private readonly FieldProcessingService _fieldProcessingService;
        private readonly Container _container;

        public FieldInnerContentServiceFactory(FieldProcessingService fieldProcessingService, Container container)
        {
            _fieldProcessingService = fieldProcessingService;
            _container = container;
        }

        /// <summary>
        /// Evaluated anew on every read, so the result follows the processing service's state at
        /// that moment; a reference a caller keeps stays the one chosen at that read.
        /// </summary>
        public IFieldInnerContentService Current
        {
            get 
            {
                if (_fieldProcessingService.ShouldNotAddInnerContentToField())
                {
                    return _container.Resolve<NullableFieldInnerContentService>();
                }

                return _container.Resolve<FieldInnerContentService>();
            }
        }
    }
}
