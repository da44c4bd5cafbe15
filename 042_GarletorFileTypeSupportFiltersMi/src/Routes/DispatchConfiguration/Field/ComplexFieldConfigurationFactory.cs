using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;
using Container = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
    /// <summary>
    /// Picks the route list for the complex field being read: the basic one for its instruction
    /// text; after its separator the complete one, which reads its result as text to translate,
    /// or the reduced one when the result is kept as it is.
    /// </summary>
    internal class ComplexFieldConfigurationFactory : IConfigurationFactory
    {
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly FieldProcessingService _fieldProcessingService;
        private readonly Container _container;

        public ComplexFieldConfigurationFactory(ComplexFieldParserContext complexFieldParserContext, FieldProcessingService fieldProcessingService, Container container)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _fieldProcessingService = fieldProcessingService;
            _container = container;
        }

        public IDispatchRoutesConfiguration Current
        {
            get
            {
                if (!_complexFieldParserContext.CurrentField.IsTypeSectionOver)
                {
                    return _container.Resolve<ComplexFieldBasicConfiguration>();
                }

                if (_fieldProcessingService.ShouldNotAddInnerContentToField())
                {
                    return _container.Resolve<ComplexFieldReducedConfiguration>();
                }

                return _container.Resolve<ComplexFieldCompleteConfiguration>();
            }
        }
    }
}
