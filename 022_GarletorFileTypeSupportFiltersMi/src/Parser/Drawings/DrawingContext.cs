/*
 * Holds the mutable state for building worksheet drawings while drawing markup is read. A
 * WorksheetDrawingBuilder collects the anchor's cell corners. A stack of illustration builders
 * follows the nesting of open shapes, groups and frames: the Open methods push a builder, the
 * setters write to the top one, and CloseIllustration pops it and attaches the result to its
 * parent. A user-shapes block saves the current builders on _states, works with empty ones, and
 * restores the saved builders when it closes. PrepareNewWorksheetDrawing must run before any
 * illustration is opened.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings.Builders;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingContext
	{
		private WorksheetDrawingBuilder _worksheetDrawingBuilder;
		private UserShapesBuilder _userShapesBuilder;
		/// <summary>
		/// The innermost open illustration is on top. The stack is null until
		/// PrepareNewWorksheetDrawing runs, and until then the Open methods and setters throw.
		/// </summary>
		private Stack<IllustrationBuilder> _illustrationBuilders;
		/// <summary>
		/// Snapshots saved by PushState keep only the builders and DrawingFilePath. They do not
		/// keep LegacyShapeId, InChoiceTag, CurrentSheetRelationType or _userShapesBuilder.
		/// </summary>
		private readonly Stack<DrawingContext> _states;
		public string LegacyShapeId { get; set; }
		public bool InChoiceTag { get; set; }
		public string DrawingFilePath { get; set; }
		public string CurrentSheetRelationType { get; set; }

		/// <summary>
		/// Path.GetFileName returns null for a null path, which is the case inside a user-shapes
		/// block, where PushState clears DrawingFilePath.
		/// </summary>
		private string DrawingFileName => Path.GetFileName(DrawingFilePath);

		/// <summary>
		/// Peek throws InvalidOperationException on an empty stack, so every setter that goes
		/// through this property needs an open illustration.
		/// </summary>
		private IllustrationBuilder CurrentIllustrationBuilder => _illustrationBuilders.Peek();

		public DrawingContext()
		{
			_states = new Stack<DrawingContext>();
		}

		public void PrepareNewWorksheetDrawing()
		{
			_worksheetDrawingBuilder = new WorksheetDrawingBuilder();
			_illustrationBuilders = new Stack<IllustrationBuilder>();
		}

		public bool IsInEquation => InChoiceTag && string.IsNullOrEmpty(LegacyShapeId);

		public void SetDrawingHiddenState(bool isHidden) => CurrentIllustrationBuilder.WithHiddenState(isHidden);

		public void SetDrawingTopLeftColumn(int column) => _worksheetDrawingBuilder.AtColumn(column);

		public void SetDrawingTopLeftRow(int row) => _worksheetDrawingBuilder.AtRow(row);

		public void SetDrawingBottomRightColumn(int column) => _worksheetDrawingBuilder.EndsAtColumn(column);

		public void SetDrawingBottomRightRow(int row) => _worksheetDrawingBuilder.EndsAtRow(row);

		public void SetId(string id) => CurrentIllustrationBuilder.WithId(id);

		public void SetType(IllustrationType type) => CurrentIllustrationBuilder.OfType(type);

		public void SetName(string name) => CurrentIllustrationBuilder.WithName(name);

		public virtual void SetXOffset(long xOffset) => CurrentIllustrationBuilder.WithXOffset(xOffset);

		public void SetYOffset(long yOffset) => CurrentIllustrationBuilder.WithYOffset(yOffset);

		public void SetWidth(long width) => CurrentIllustrationBuilder.WithWidth(width);

		public void SetHeight(long height) => CurrentIllustrationBuilder.WithHeight(height);

		public void SetAlternativeTextTitle(string alternativeTextTitle) => CurrentIllustrationBuilder.WithAlternativeTextTitle(alternativeTextTitle);

		public void SetAlternativeTextDescription(string alternativeTextDescription) => CurrentIllustrationBuilder.WithAlternativeTextDescription(alternativeTextDescription);

		public void SetHyperlink(IllustrationHyperlink illustrationHyperlink) => CurrentIllustrationBuilder.WithHyperlink(illustrationHyperlink);

		public void OpenIllustrationWithTextBox()
		{
			// A child starts hidden when its enclosing illustration is hidden. The parent is built
			// only to read IsHidden, and with no parent the child starts visible. The other Open
			// methods follow the same rule.
			var isHidden = _illustrationBuilders.Any() && CurrentIllustrationBuilder.Build().IsHidden;

			SetCurrentIllustrationBuilder(new IllustrationWithTextBoxBuilder(isHidden));
		}

		public void OpenIllustrationWithoutTextBox()
		{
			var isHidden = _illustrationBuilders.Any() && CurrentIllustrationBuilder.Build().IsHidden;

			SetCurrentIllustrationBuilder(new IllustrationWithoutTextBoxBuilder(isHidden));
		}

		public void StoreTextBoxBodyEntity(Entity entity)
		{
			// Body entities are dropped when the top builder has no text box.
			if (CurrentIllustrationBuilder is IllustrationWithTextBoxBuilder illuststrationWithTextBoxBuilder)
			{
				illuststrationWithTextBoxBuilder.AddTextBoxBodyEntity(entity);
			}
		}

		public void SetChart(Chart chart)
		{
			// The chart, diagram, timeline and slicer setters act only when a graphic frame is
			// innermost; otherwise the value is dropped.
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.WithChart(chart);
			}
		}

		public void SetDiagram(Diagram diagram)
		{
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.WithDiagram(diagram);
			}
		}

		public void SetTimeline(Timeline timeline)
		{
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.WithTimeline(timeline);
			}
		}

		public void SetSlicer(TableSlicer slicer)
		{
			if (CurrentIllustrationBuilder is GraphicFrameBuilder graphicFrameBuilder)
			{
				graphicFrameBuilder.WithSlicer(slicer);
			}
		}

		public void OpenGroup()
		{
			var isHidden = _illustrationBuilders.Any() && CurrentIllustrationBuilder.Build().IsHidden;

			SetCurrentIllustrationBuilder(new GroupBuilder(isHidden));
		}

		public void CloseGroup() => CloseIllustration();

		public void OpenGraphicFrame()
		{
			var isHidden = _illustrationBuilders.Any() && CurrentIllustrationBuilder.Build().IsHidden;

			SetCurrentIllustrationBuilder(new GraphicFrameBuilder(isHidden));
		}

		public void CloseGraphicFrame() => CloseIllustration();

		public void OpenUserShapes()
		{
			// The user-shapes builder is set before PushState and is not part of the snapshot, so
			// AddToParent can see it for the whole block.
			_userShapesBuilder = new UserShapesBuilder();
			PushState();
		}

		public void CloseUserShapes()
		{
			// The builder is cleared before the pop, so BuildUserShapes must be called before
			// CloseUserShapes.
			_userShapesBuilder = null;
			PopState();
		}

		public Illustration CloseIllustration()
		{
			// The builder is popped first, so the parent, not the closed builder, is on top when
			// AddToParent looks.
			var builder = ExitCurrentIllustrationBuilder();
			var illustration = builder.Build();
			AddToParent(illustration);
			return illustration;
		}

		private void PushState()
		{
			// The snapshot holds references to the existing stack and builder, so the outer
			// drawing resumes exactly where it left off.
			var drawingContext = new DrawingContext
			{
				_illustrationBuilders = _illustrationBuilders,
				_worksheetDrawingBuilder = _worksheetDrawingBuilder,
				DrawingFilePath = DrawingFilePath
			};

			_states.Push(drawingContext);

			_illustrationBuilders = new Stack<IllustrationBuilder>();
			_worksheetDrawingBuilder = new WorksheetDrawingBuilder();
			DrawingFilePath = null;
		}

		private void PopState()
		{
			// Pop throws InvalidOperationException when no state was pushed, so each
			// CloseUserShapes must pair with an earlier OpenUserShapes.
			var previousDrawingContext = _states.Pop();
			_illustrationBuilders = previousDrawingContext._illustrationBuilders;
			_worksheetDrawingBuilder = previousDrawingContext._worksheetDrawingBuilder;
			DrawingFilePath = previousDrawingContext.DrawingFilePath;
		}

		public UserShapesCollection BuildUserShapes() => _userShapesBuilder.Build();

		public WorksheetDrawing BuildDrawing() => _worksheetDrawingBuilder.Build();

		private void SetCurrentIllustrationBuilder(IllustrationBuilder builder)
		{
			// Every illustration opened here is stamped with the current drawing file name.
			builder.WithFileName(DrawingFileName);
			_illustrationBuilders.Push(builder);
		}

		private IllustrationBuilder ExitCurrentIllustrationBuilder() => _illustrationBuilders.Pop();

		private void AddToParent(Illustration illustration)
		{
			// When an enclosing builder exists, only a group takes the child, so a shape closed
			// inside a graphic frame is returned but attached nowhere. At top level the
			// illustration goes to an open user-shapes block, or else to the worksheet drawing.
			if (_illustrationBuilders.Any())
			{
				if (CurrentIllustrationBuilder is GroupBuilder groupBuilder)
				{
					groupBuilder.AddIllustration(illustration); //Adds illustrations to a Group containers
				}
			}
			else
			{
				if (_userShapesBuilder != null)
				{
					_userShapesBuilder.AddIllustration(illustration);
				}
				else
				{
					_worksheetDrawingBuilder.WithIllustration(illustration); //Adds illustrations directly to drawings
				}
			}
		}
	}
}
