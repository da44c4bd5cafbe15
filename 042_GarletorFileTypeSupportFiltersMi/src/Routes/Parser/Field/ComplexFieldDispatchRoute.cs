/*
 * Handles field-character entities, and any entity once the current complex field holds a run with
 * a field end. Each such entity goes to the begin and end consumers first. The dispatch
 * configuration service then processes the same entity.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Extensions;
	using Word.Consumers.Parser.Field;
	using Word.Context.Field;
	using Word.Services.Field.Configuration;

	internal class ComplexFieldDispatchRoute : IRoute<Entity>
	{
		private readonly ComplexFieldParserContext _complexFieldParserContext;
		private readonly ComplexFieldBeginConsumer _complexFieldBeginConsumer;
		private readonly ComplexFieldEndConsumer _complexFieldEndConsumer;
		private readonly ComplexFieldDispatchConfigurationService _complexFieldDispatchConfigurationService;

		public ComplexFieldDispatchRoute(ComplexFieldParserContext complexFieldParserContext, ComplexFieldBeginConsumer complexFieldBeginConsumer, ComplexFieldEndConsumer complexFieldEndConsumer, ComplexFieldDispatchConfigurationService complexFieldDispatchConfigurationService)
		{
			_complexFieldParserContext = complexFieldParserContext;
			_complexFieldBeginConsumer = complexFieldBeginConsumer;
			_complexFieldEndConsumer = complexFieldEndConsumer;
			_complexFieldDispatchConfigurationService = complexFieldDispatchConfigurationService;
		}

		public bool CanHandle(Entity entity)
		{
			// The double negation means Name == "w:fldChar". For example, a w:r entity passes only
			// if the current field already contains a run with a field end. CurrentField is read
			// for every other entity name, so the context must hold a field object at that point.
			return !(entity.Name != "w:fldChar") || _complexFieldParserContext.CurrentField.ContainsRunWithFieldEnd();
		}

		public void Handle(Entity entity)
		{
			// The configuration service runs last, after both consumers have already processed the
			// entity.
			_complexFieldBeginConsumer.Consume(entity);
			_complexFieldEndConsumer.Consume(entity);
			_complexFieldDispatchConfigurationService.ProcessComplexFieldDispatchConfiguration(entity);
		}
	}
}
