/*
 * Recognises a Frame collection and registers routes for what a frame can hold: its own leaf
 * values, text lines, text rectangles, nested frames, math objects and object attributes. Most of
 * these kinds get a plain route followed by a dispatch route. Handle forwards the tag type to the
 * active-routes provider. On the end tag it then pops the frame from the shared frame stack, so
 * nested frames unwind in reverse order.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class FrameDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
		private readonly FrameParsingContext _frameParsingContext;

		public FrameDispatchRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_diContainer = diContainer;
			_entityScopeContext = diContainer.Resolve<EntityScopeContext>();
			_activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
			_frameParsingContext = diContainer.Resolve<FrameParsingContext>();
		}

		protected override bool CanHandle(MifEntity message)
		{
			var isFrameStartTag = message.Type == EntityType.CollectionStartTag && message.Name == "Frame";
			// An end tag matches only while the current scope is Frame, so end tags of nested
			// collections are not matched here.
			var isFrameEndTag = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "Frame";

			return isFrameStartTag || isFrameEndTag;
		}

		protected override void Handle(MifEntity message)
		{
			var entityType = message.Type;
			_activeRoutesConfigurationProvider.Process(entityType, this);

			if (entityType == EntityType.CollectionEndTag)
			{
				// The frame is popped after Process, so CurrentFrame still points to the closing
				// frame while Process runs. Afterwards the enclosing frame, if there is one,
				// becomes current.
				_frameParsingContext.ExitCurrentFrame();
			}
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<FrameInnerEntitiesRoute>());
			this.AddRoute(_diContainer.Resolve<TextLineInFrameRoute>());
			this.AddRoute(_diContainer.Resolve<TextLineDispatchRoute>());
			this.AddRoute(_diContainer.Resolve<TextRectangleAsFrameChildRoute>());
			this.AddRoute(_diContainer.Resolve<TextRectangleDispatchRoute>());
			// With FrameInFrameRoute, a Frame tag inside a frame is attached to the frame that is
			// current at that moment.
			this.AddRoute(_diContainer.Resolve<FrameInFrameRoute>());
			this.AddRoute(_diContainer.Resolve<MathInFrameRoute>());
			this.AddRoute(_diContainer.Resolve<MathDispatchRoute>());
			this.AddRoute(_diContainer.Resolve<ObjectAttributeRoute>());
			this.AddRoute(_diContainer.Resolve<ObjectAttributeDispatchRoute>());
		}
	}
}
