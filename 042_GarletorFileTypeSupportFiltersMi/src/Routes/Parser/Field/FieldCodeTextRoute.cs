/*
 * Appends text and whitespace values verbatim to the current field's instruction text. This
 * happens only inside instruction text scope and only while the field's type section is still
 * open.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using Core.Context;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Context.Field;
	using Extensions;

	internal class FieldCodeTextRoute : IRoute<Entity>
	{
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ComplexFieldParserContext _complexFieldParserContext;

		public FieldCodeTextRoute(EntityScopeContext entityScopeContext, ComplexFieldParserContext complexFieldParserContext)
		{
			_entityScopeContext = entityScopeContext;
			_complexFieldParserContext = complexFieldParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			// All three conditions must hold. Text outside the instruction scope, or text after
			// the type section has ended, is left to other routes.
			return !_complexFieldParserContext.CurrentField.IsTypeSectionOver
			       && entity.IsTextOrWhitespace()
			       && _entityScopeContext.IsInstructionTextScope();
		}

		public void Handle(Entity entity)
		{
			// The entity is not marked as handled here, so later processing of the same entity is
			// not blocked by this route.
			_complexFieldParserContext.CurrentInstructionTextFeatures.AppendInstructionText(entity.Value);
		}
	}
}
