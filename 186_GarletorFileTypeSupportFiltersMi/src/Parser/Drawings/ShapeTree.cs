/*
 * Collects a slide's top-level illustrations and publishes the visible ones. ShapeTree is a plain
 * list kept in insertion order. On the spTree start tag, ShapeTreeRoute asks the drawing context
 * to prepare a new tree. On the end tag, it reads the context's current ShapeTree and stores each
 * non-hidden top-level illustration in the slide content.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
	internal class ShapeTree
	{
		private readonly List<PowerPointIllustration> _topLevelIllustrations;

		public IEnumerable<PowerPointIllustration> TopLevelIllustrations
		{
			get { return _topLevelIllustrations; }
		}

		public ShapeTree()
		{
			_topLevelIllustrations = new List<PowerPointIllustration>();
		}

		public void AddTopLevelIllustration(PowerPointIllustration illustration)
		{
			_topLevelIllustrations.Add(illustration);
		}
	}

	internal class ShapeTreeRoute : IRoute<Entity>
	{
		private readonly DrawingContext _drawingContext;
		private readonly SlideContentLocation.SlideContentLocator _slideContentLocator;

		public ShapeTreeRoute(DrawingContext drawingContext, SlideContentLocation.SlideContentLocator slideContentLocator)
		{
            _drawingContext = drawingContext;
			_slideContentLocator = slideContentLocator;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("spTree"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			if (entity.IsStartTag())
			{
				_drawingContext.PrepareNewShapeTree();
			}
			else if (entity.IsEndTag())
			{
				var shapeTree = _drawingContext.ShapeTree;
                // Where is lazy, so IsHidden is read during the loop below, for each illustration
                // in the order it was added.
                var topLevelIllustrations = shapeTree.TopLevelIllustrations.Where(i => !i.IsHidden);

				foreach (var illustration in topLevelIllustrations)
					_slideContentLocator.StoreInSlideContent(illustration);
			}
		}
	}
}
