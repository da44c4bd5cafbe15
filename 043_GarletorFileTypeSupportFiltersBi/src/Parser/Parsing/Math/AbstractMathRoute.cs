/*
 * Creates a MathContainer at each collection start tag seen while the current scope is Math, makes
 * it the container in progress and lets a subclass attach it to its parent; the matching end tag
 * clears it. MathFullFormRoute and MathInnerEntitiesRoute then fill the container through the
 * shared MathParsingContext.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math
{
	internal abstract class AbstractMathRoute : FilterRoute<MifEntity>
	{
		private readonly MathParsingContext _mathParsingContext;
		private readonly EntityScopeContext _entityScopeContext;

		protected abstract void AddToContext(MathContainer mathContainer);

		protected AbstractMathRoute(MathParsingContext mathParsingContext, EntityScopeContext entityScopeContext)
		{
			_mathParsingContext = mathParsingContext;
			_entityScopeContext = entityScopeContext;
		}

		protected sealed override bool CanHandle(MifEntity message)
		{
			// Both tag kinds are matched by scope name, not message name, so the scope must
			// already read Math when the start tag arrives.
			return (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag)
			       && _entityScopeContext.CurrentScope.Name == "Math";
		}

		protected sealed override void Handle(MifEntity message)
		{
			if (message.Type == EntityType.CollectionStartTag)
			{
				var mathContainer = new MathContainer();
				// Made current before the subclass attaches it, so the container in progress is
				// already set while it is added.
				_mathParsingContext.MathContainerInProgress = mathContainer;
				AddToContext(mathContainer);
			}
			else
			{
				_mathParsingContext.MathContainerInProgress = null;
			}
		}
	}
}
