/*
 * Collects the illustrations of one drawing while its markup is read, using a stack of builders so
 * that shapes nested in groups end up inside their group. Open methods push a builder, and the Set
 * and Store methods write to whichever builder is on top. CloseIllustration pops that builder,
 * builds its result and attaches it to the enclosing group, to an open user-shapes collection, or
 * to the shape tree. OpenUserShapes and CloseUserShapes save and restore the builder stack and
 * shape tree, so user shapes are collected apart from the surrounding drawing.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.Builders;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
	internal class DrawingContext
	{
		/// <summary>
		/// The top entry is the illustration being read and lower entries are its enclosing
		/// builders; PushState and PopState replace the whole stack, so it is not readonly.
		/// </summary>
		private Stack<IllustrationBuilder> _illustrationBuilders;
		/// <summary>
		/// Non-null only between OpenUserShapes and CloseUserShapes; while it is set, outermost
		/// illustrations go here instead of into ShapeTree.
		/// </summary>
		private UserShapesBuilder _userShapesBuilder;
		/// <summary>
		/// Holds one saved builder stack and shape tree per open user-shapes section; each entry is
		/// a DrawingContext used only as a holder for those two values.
		/// </summary>
		private readonly Stack<DrawingContext> _states;

		/// <summary>
		/// Null until PrepareNewShapeTree runs, and it must be set before a top-level illustration
		/// is closed outside user shapes.
		/// </summary>
		public ShapeTree ShapeTree { get; private set; }
		/// <summary>
		/// Stack.Peek throws InvalidOperationException when no illustration is open, so every Set
		/// and Store call needs an earlier Open call.
		/// </summary>
		private IllustrationBuilder CurrentIllustrationBuilder => _illustrationBuilders.Peek();

		public DrawingContext()
		{
			_states = new Stack<DrawingContext>();
			_illustrationBuilders = new Stack<IllustrationBuilder>();
		}

		public void PrepareNewShapeTree() => ShapeTree = new ShapeTree();

		public void SetId(string id) => CurrentIllustrationBuilder.WithId(id);

		public void SetName(string name) => CurrentIllustrationBuilder.WithName(name);

		public void SetPlaceholderShapeType(PlaceholderShapeType placeholderShapeType) => 
			CurrentIllustrationBuilder.OfPlaceholderShapeType(placeholderShapeType);

		public void SetPlaceholderShapeIndex(uint placeholderShapeIndex) => CurrentIllustrationBuilder.WithPlaceholderShapeIndex(placeholderShapeIndex);

		public void SetHidden(bool isHidden) => CurrentIllustrationBuilder.AsHidden(isHidden);

		public void SetAlternativeTextTitle(string altTextTitle) => CurrentIllustrationBuilder.WithAlternativeTextTitle(altTextTitle);

		public void SetAlternativeTextPosition(int entityPosition) => CurrentIllustrationBuilder.WithAlternativeTextPosition(entityPosition);

		public void SetAlternativeTextDescription(string altTextDescription) => CurrentIllustrationBuilder.WithAlternativeTextDescription(altTextDescription);

		public void SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink) => CurrentIllustrationBuilder.SetHyperlinkOverIllustration(hyperlink);

		public void AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink) => CurrentIllustrationBuilder.AddHyperlinkInsideTextBody(hyperlink);

		public void SetType(IllustrationType type) => CurrentIllustrationBuilder.OfType(type);

		public virtual void SetXOffset(long xOffset) => CurrentIllustrationBuilder.WithXOffset(xOffset);

		public void SetYOffset(long yOffset) => CurrentIllustrationBuilder.WithYOffset(yOffset);

		public void SetWidth(long width) => CurrentIllustrationBuilder.WithWidth(width);

		public void SetHeight(long height) => CurrentIllustrationBuilder.WithHeight(height);

		public void SetDiagram(Diagram diagram)
		{
			// Builders other than GraphicFrameBuilder silently ignore the diagram; SetTable,
			// SetChart and SetEmbeddedObject follow the same rule.
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.WithDiagram(diagram);
			}
		}

		public void SetTable(Table table)
		{
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.WithTable(table);
			}
		}

		public void SetChart(Chart chart)
		{
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.WithChart(chart);
			}
		}

		public void SetEmbeddedObject(EmbeddedObject embeddedObject)
		{
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.WithEmbeddedObject(embeddedObject);
			}
		}

		public void OpenIllustrationWithTextBox() => SetCurrentIllustrationBuilder(new IllustrationWithTextBoxBuilder());

		public void OpenIllustrationWithoutTextBox() => SetCurrentIllustrationBuilder(new IllustrationWithoutTextBoxBuilder());

		public void OpenGroup() => SetCurrentIllustrationBuilder(new GroupBuilder());

		public void OpenGraphicFrame() => SetCurrentIllustrationBuilder(new GraphicFrameBuilder());

		/// <summary>
		/// A group closes like any other illustration, because its children were already attached
		/// to its GroupBuilder as each of them closed.
		/// </summary>
		public void CloseGroup() => CloseIllustration();

		public void StoreFontReferenceEntity(Entity entity) => CurrentIllustrationBuilder.AddFontReferenceEntity(entity);

		public void StoreTextBoxBodyEntity(Entity entity)
		{
			// Only text-box builders keep body entities; for any other builder the entity is
			// dropped.
			if (CurrentIllustrationBuilder is IllustrationWithTextBoxBuilder illustrationWithTextBoxBuilder)
			{
				illustrationWithTextBoxBuilder.AddTextBoxBodyEntity(entity);
			}
		}

		public void StoreTableEntity(Entity entity)
		{
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.AddTableEntity(entity);
			}
		}

		/// <summary>
		/// The builder is popped before attaching, so AddToParent sees the enclosing builder on
		/// top. Example: for a shape in a group, the stack [group, shape] becomes [group] and the
		/// shape goes to the group; closing the group leaves [] and the group goes to the shape
		/// tree.
		/// </summary>
		public PowerPointIllustration CloseIllustration()
		{
			IllustrationBuilder builder = ExitCurrentIllustrationBuilder();
			PowerPointIllustration illustration = builder.Build();
			AddToParent(illustration);
			return illustration;
		}

		public void OpenUserShapes(string drawingFileRelativePath)
		{
			// BuildUserShapes must run before CloseUserShapes, because CloseUserShapes clears this
			// builder.
			_userShapesBuilder = new UserShapesBuilder().At(drawingFileRelativePath);
			PushState();
		}

		public void CloseUserShapes()
		{
			_userShapesBuilder = null;
			PopState();
		}

		public UserShapesCollection BuildUserShapes() => _userShapesBuilder.Build();

		private void SetCurrentIllustrationBuilder(IllustrationBuilder builder)
		{
			_illustrationBuilders.Push(builder);
		}

		private IllustrationBuilder ExitCurrentIllustrationBuilder()
		{
			return _illustrationBuilders.Pop();
		}

		private void AddToParent(PowerPointIllustration illustration)
		{
			// If the enclosing builder is not a group, the built illustration is attached nowhere
			// and reaches only the caller, through CloseIllustration's return value.
			bool isOutermostIllustration = !_illustrationBuilders.Any();
			if (isOutermostIllustration)
			{
				if (_userShapesBuilder != null)
				{
					_userShapesBuilder.AddIllustration(illustration);
				}
				else
				{
					ShapeTree.AddTopLevelIllustration(illustration);	
				}
			}
			else if (CurrentIllustrationBuilder is GroupBuilder groupBuilder)
			{
				groupBuilder.AddIllustration(illustration);
			}
		}

		private void PushState()
		{
			// Inside the same class the holder's private builder stack can be set directly; the
			// fresh stacks its constructor made are discarded.
			var drawingContext = new DrawingContext
			{
				_illustrationBuilders = _illustrationBuilders, 
				ShapeTree = ShapeTree
			};
			_states.Push(drawingContext);

			// A new empty stack and shape tree mean illustrations inside user shapes never attach
			// to builders opened before OpenUserShapes.
			_illustrationBuilders = new Stack<IllustrationBuilder>();
			PrepareNewShapeTree();
		}

		private void PopState()
		{
			// Pop on an empty stack throws, so each CloseUserShapes needs a matching
			// OpenUserShapes.
			DrawingContext currentContext = _states.Pop();
			_illustrationBuilders = currentContext._illustrationBuilders;
			ShapeTree = currentContext.ShapeTree;
		}
	}
}
