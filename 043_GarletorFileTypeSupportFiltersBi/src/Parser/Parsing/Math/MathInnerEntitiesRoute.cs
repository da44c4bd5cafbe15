/*
 * Handles leaf tags inside a Math scope and acts only on MathOrigin, whose value and the
 * document's units set the top and left offsets of the math container in progress. Every other
 * leaf tag in the scope is accepted but has no effect.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math
{
	internal class MathInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		private readonly EntityScopeContext _entityScopeContext;
		private readonly MifObjectModelContext _mifObjectModelContext;
		private readonly MathParsingContext _mathParsingContext;

		public MathInnerEntitiesRoute( EntityScopeContext entityScopeContext,
			MifObjectModelContext mifObjectModelContext, MathParsingContext mathParsingContext)
		{
			_entityScopeContext = entityScopeContext;
			_mifObjectModelContext = mifObjectModelContext;
			_mathParsingContext = mathParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.LeafTag && _entityScopeContext.CurrentScope.Name == "Math";
		}

		protected override void Handle(MifEntity message)
		{
			if (message.Name == "MathOrigin")
			{
				// Units are read from MifObjectModelContext when MathOrigin arrives, so the
				// offsets use whatever units are set at that point.
				_mathParsingContext.MathContainerInProgress.SetTopAndLeftOffset(message.Value, _mifObjectModelContext.Units);
			}
		}
	}
}
