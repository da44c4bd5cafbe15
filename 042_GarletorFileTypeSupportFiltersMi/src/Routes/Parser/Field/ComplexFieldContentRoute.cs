/*
 * Sends every entity it is offered through two field consumers in a fixed order. CanHandle accepts
 * everything, so any filtering has to happen inside the consumers.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Word.Consumers.Parser.Field;

	internal class ComplexFieldContentRoute : IRoute<Entity>
	{
		private readonly ComplexFieldContentConsumer _complexFieldContentConsumer;
		private readonly ComplexFieldSeparateConsumer _complexFieldSeparateConsumer;

		public ComplexFieldContentRoute(ComplexFieldContentConsumer complexFieldContentConsumer, ComplexFieldSeparateConsumer complexFieldSeparateConsumer)
		{
			_complexFieldContentConsumer = complexFieldContentConsumer;
			_complexFieldSeparateConsumer = complexFieldSeparateConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			// The content consumer sees each entity before the separate consumer, and both receive
			// the same entity instance.
			_complexFieldContentConsumer.Consume(entity);
			_complexFieldSeparateConsumer.Consume(entity);
		}
	}
}
