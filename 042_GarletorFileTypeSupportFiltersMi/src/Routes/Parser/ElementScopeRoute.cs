/*
 * Matches every entity and keeps ElementScopeContext in step with the field, content-control and
 * shape elements the parser is currently inside. For each entity, Handle first checks whether it
 * opens one of these scopes and adds the matching scope type. It then checks whether the entity
 * closes one and removes that type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ElementScopeRoute : IRoute<Entity>
	{
		private readonly ElementScopeContext _elementScopeContext;

		public ElementScopeRoute(ElementScopeContext elementScopeContext)
		{
			_elementScopeContext = elementScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			// The route accepts everything so that no opening or closing entity is missed and the
			// scope context stays balanced.
			return true;
		}

		public void Handle(Entity entity)
		{
			// EnterScope runs before ExitScope, and each entity is tested against all three scope
			// kinds.
			EnterScope(entity);
			ExitScope(entity);
		}

		private void EnterScope(Entity entity)
		{
			// Complex-field detection uses the IsComplexFieldStart and IsComplexFieldEnd
			// extensions rather than a tag-name check.
			if (entity.IsComplexFieldStart())
			{
				_elementScopeContext.Add(ElementTypeEnum.Field);
			}

			if (IsContentControlStart(entity))
			{
				_elementScopeContext.Add(ElementTypeEnum.ContentControl);
			}

			if (IsShapeStart(entity))
			{
				_elementScopeContext.Add(ElementTypeEnum.Shape);
			}
		}

		private void ExitScope(Entity entity)
		{
			if (entity.IsComplexFieldEnd())
			{
				_elementScopeContext.Remove(ElementTypeEnum.Field);
			}

			if (IsContentControlEnd(entity))
			{
				_elementScopeContext.Remove(ElementTypeEnum.ContentControl);
			}

			if (IsShapeEnd(entity))
			{
				_elementScopeContext.Remove(ElementTypeEnum.Shape);
			}
		}

		private bool IsContentControlEnd(Entity entity)
		{
			return entity.Name == "w:sdt" &&
				   entity.EntityType == EntityType.EndTag;
		}

		private bool IsContentControlStart(Entity entity)
		{
			return entity.Name == "w:sdt" &&
				   entity.EntityType == EntityType.StartTag;
		}

		private bool IsShapeStart(Entity entity)
		{
			return IsShape(entity) && (entity.EntityType == EntityType.StartTag);
		}

		private bool IsShapeEnd(Entity entity)
		{
			return IsShape(entity) && (entity.EntityType == EntityType.EndTag);
		}

		/// <summary>
		/// Several names count as a shape, and they can nest. For example, a w:drawing start inside
		/// an mc:AlternateContent start calls Add(Shape) twice, and each of the two end tags later
		/// calls Remove(Shape) once.
		/// </summary>
		private bool IsShape(Entity entity)
		{
			return entity.Name == "mc:AlternateContent" ||
				   entity.Name == "w:drawing" ||
				   entity.Name == "w:object" ||
				   entity.Name == "w:pict" ||
				   entity.Name == "v:shape" ||
				   entity.Name == "dgm:pt";
		}
	}
}
