namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Configuration
{
	using Context.Field;
	using Core.Infrastructure.MarkupReader;
	using Core.Services;
	using Extensions;
	using Routes.DispatchConfiguration;
	using Routes.DispatchConfiguration.Field;

	/// <summary>
	/// The begin of a complex field starts the route list for its instruction text. When the run
	/// with its end closes, the field's route list ends and the field's parser context is dropped;
	/// for a field that is not nested, the run list of the run its begin was in ends too, since the
	/// field's runs are read as one run from that begin to this end.
	/// </summary>
	internal class ComplexFieldDispatchConfigurationService
	{
		private readonly ComplexFieldParserContext _complexFieldParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly ComplexFieldBasicConfiguration _complexFieldBasicConfiguration;
		private readonly TextRunDispatchConfiguration _textRunDispatchConfiguration;

		public ComplexFieldDispatchConfigurationService(ComplexFieldParserContext complexFieldParserContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			ComplexFieldBasicConfiguration complexFieldBasicConfiguration,
			TextRunDispatchConfiguration textRunDispatchConfiguration)
		{
			_complexFieldParserContext = complexFieldParserContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_complexFieldBasicConfiguration = complexFieldBasicConfiguration;
			_textRunDispatchConfiguration = textRunDispatchConfiguration;
		}

		public virtual void ProcessComplexFieldDispatchConfiguration(Entity entity)
		{
			if (entity.IsComplexFieldStart())
			{
				_activeDispatchRoutesService.Process(EntityType.StartTag, _complexFieldBasicConfiguration);
				return;
			}

			if (entity.Name != "w:r" || !_complexFieldParserContext.CurrentField.ContainsRunWithFieldEnd())
			{
				return;
			}

			var isRootField = !_complexFieldParserContext.CurrentField.HasParent;
			var fieldConfiguration = _activeDispatchRoutesService.Configuration;
			if (fieldConfiguration is ComplexFieldBasicConfiguration || fieldConfiguration is ComplexFieldCompleteConfiguration ||
			    fieldConfiguration is ComplexFieldReducedConfiguration)
			{
				_activeDispatchRoutesService.Process(EntityType.EndTag, fieldConfiguration);
			}

			_complexFieldParserContext.RemoveCurrentFieldContext();

			if (isRootField && _activeDispatchRoutesService.Configuration is TextRunDispatchConfiguration)
			{
				_activeDispatchRoutesService.Process(EntityType.EndTag, _textRunDispatchConfiguration);
			}
		}
	}
}
